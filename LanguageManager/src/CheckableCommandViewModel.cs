namespace PRIVORA.Dynacom.Common
{
    using System.ComponentModel;
    using System.Windows.Input;

    /// <summary>
    /// One checkable menu line: its text, its check mark and the command it runs.
    /// </summary>
    public class CheckableCommandViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Whether the line is checked.
        /// </summary>
        private bool isChecked;

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckableCommandViewModel"/> class.
        /// </summary>
        /// <param name="isSeparator">true for a separator line; nothing draws separators, so it is not kept.</param>
        /// <param name="isChecked">the initial check mark.</param>
        /// <param name="displayName">the line's text, also the command's parameter.</param>
        /// <param name="command">the command the line runs.</param>
        public CheckableCommandViewModel(bool isSeparator, bool isChecked, string displayName, ICommand command)
        {
            this.isChecked = isChecked;
            this.DisplayName = displayName;
            this.Command = command;
        }

        /// <summary>
        /// Raised when the check mark changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the line's text.
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Gets the command the line runs.
        /// </summary>
        public ICommand Command { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the line is checked.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }

            set
            {
                this.isChecked = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
                }
            }
        }
    }
}
