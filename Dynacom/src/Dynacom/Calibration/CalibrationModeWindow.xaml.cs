/*
 * Dialog that edits two calibration settings: an on/off flag and an exit-calibration delay of 1 to
 * 9 hours. The constructor copies the caller's starting values twice, once as working state and
 * once as a snapshot. The Enable/Disable buttons and the combo box change only the working state.
 * After the window closes, the caller reads the isEnabled, exitCalibrationIn and isCanceled
 * properties. Cancel and Escape restore the snapshot and set isCanceled. OK keeps the edits. F1
 * opens the shared help window at this dialog's topic.
 */
using Dynacom.MyControls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Dynacom.Calibration
{
    /// <summary>
    /// Interaction logic for CalibrationModeWindow.xaml
    /// </summary>
    public partial class CalibrationModeWindow : Window
    {
        /// <summary>
        /// Working state, changed by the buttons and the combo box and read back by the caller
        /// through the public properties.
        /// </summary>
        bool _isEnabled;
        bool _isCanceled;
        ushort _exitCalibrationIn = 1;
        AppConfig _appConfig;

        /// <summary>
        /// Snapshot of the constructor arguments, used only by canceling to undo edits.
        /// </summary>
        bool _initIsEnabled;
        ushort _initExitCalibration;

        public CalibrationModeWindow(bool enabled, ushort exitCalibration, ref AppConfig appConfig, Window owner)
        {
            InitializeComponent();
            this.Owner = owner;
            this._appConfig = appConfig;

            _isEnabled = enabled;
            _initIsEnabled = enabled;
            _exitCalibrationIn = exitCalibration;
            _initExitCalibration = exitCalibration;
            // Sets the enabled state of the two buttons from the starting flag before the window
            // is shown.
            refreshButtons();

            myComboBoxExitCalibrationMode.ItemsSource = ExitCalibrationMode();
            myComboBoxExitCalibrationMode.DisplayMemberPath = "MyText";
            myComboBoxExitCalibrationMode.SelectedValuePath = "MyKey";

            // If the passed value matches none of the 1 to 9 keys, SelectedValue stays null. The
            // fallback below then selects 1 and makes the working value agree with it. The
            // snapshot still holds the original value, so cancelling returns it unchanged.
            myComboBoxExitCalibrationMode.SelectedValue = _exitCalibrationIn;
            if (myComboBoxExitCalibrationMode.SelectedValue == null)
            {
                myComboBoxExitCalibrationMode.SelectedValue = 1;
                _exitCalibrationIn = 1;
            }

            //event ESC
            this.KeyDown += new KeyEventHandler(Esc_KeyDown);

            // F1 handling is added in code rather than in XAML, through a command created for this
            // window.
            addHelp();
        }

        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                canceling();
            }
        }

        private void addHelp()
        {
            // The command has no text or gesture of its own. The KeyBinding below attaches it to a
            // plain F1, and commandHelpCanExecute keeps it enabled at all times.
            RoutedUICommand helpCmd = new RoutedUICommand();
            this.CommandBindings.Add(new CommandBinding(helpCmd, this.commandHelpExecuted, this.commandHelpCanExecute));
            this.InputBindings.Add(new KeyBinding(helpCmd, Key.F1, ModifierKeys.None));
        }
        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Help.ShowHelp opens one help window at a time, so a second F1 only moves the already
            // open window to this topic.
            Help.ShowHelp(ref _appConfig, "Calibration Mode.htm", this.Owner);
        }

        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        public bool isEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public ushort exitCalibrationIn
        {
            get { return _exitCalibrationIn; }
            set { _exitCalibrationIn = value; }
        }

        /// <summary>
        /// Set true only by canceling; closing through OK leaves it false.
        /// </summary>
        public bool isCanceled
        {
            get { return _isCanceled; }
            set { _isCanceled = value; }
        }

        private void toggleButtons()
        {
            _isEnabled = !_isEnabled;
            refreshButtons();
        }
        /// <summary>
        /// Only the button that would change the state is clickable. When the flag is true, Enable
        /// is greyed out and Disable is active, so each click flips the flag and swaps the two
        /// buttons.
        /// </summary>
        private void refreshButtons()
        {
            myButtonEnabled.IsEnabled = !_isEnabled;
            myButtonDisabled.IsEnabled = _isEnabled;
        }

        private void myButtonEnabled_Click(object sender, RoutedEventArgs e)
        {
            toggleButtons();
        }

        private void myButtonDisabled_Click(object sender, RoutedEventArgs e)
        {
            toggleButtons();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            canceling();
        }

        /// <summary>
        /// Shared by the Cancel button and the Escape key. It puts back the constructor values
        /// before closing, so a caller that reads the properties after a cancel gets its own inputs
        /// back.
        /// </summary>
        private void canceling()
        {
            _isEnabled = _initIsEnabled;
            _exitCalibrationIn = _initExitCalibration;
            _isCanceled = true;
            Close();
        }

        /// <summary>
        /// Closes with the current working values and isCanceled left false, so the edits count as
        /// accepted.
        /// </summary>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void myComboBoxExitCalibrationMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectedValue is null while nothing is selected, and the working value is then kept.
            // The double cast unboxes the key as an int and narrows it, so key 4 becomes the
            // ushort 4.
            if (myComboBoxExitCalibrationMode.SelectedValue != null)
            {
                _exitCalibrationIn = (ushort)(int)myComboBoxExitCalibrationMode.SelectedValue;
            }
        }
    
        /// <summary>
        /// Builds a new list on each call, with keys 1 to 9 matching the hour counts in the display
        /// text. The constructor binds MyText for display and MyKey as the value.
        /// </summary>
        public List<ComboboxObject> ExitCalibrationMode()
        {
            List<ComboboxObject> response = new List<ComboboxObject>();
            response.Clear();
            response.Add(new ComboboxObject { MyText = "1  - Hour", MyKey = 1 });
            response.Add(new ComboboxObject { MyText = "2  - Hours", MyKey = 2 });
            response.Add(new ComboboxObject { MyText = "3  - Hours", MyKey = 3 });
            response.Add(new ComboboxObject { MyText = "4  - Hours", MyKey = 4 });
            response.Add(new ComboboxObject { MyText = "5  - Hours", MyKey = 5 });
            response.Add(new ComboboxObject { MyText = "6  - Hours", MyKey = 6 });
            response.Add(new ComboboxObject { MyText = "7  - Hours", MyKey = 7 });
            response.Add(new ComboboxObject { MyText = "8  - Hours", MyKey = 8 });
            response.Add(new ComboboxObject { MyText = "9  - Hours", MyKey = 9 });
            return response;
        }
    }
}
