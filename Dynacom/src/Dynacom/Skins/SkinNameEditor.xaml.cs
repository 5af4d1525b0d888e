/*
 * Modal editor for a skin name. The box starts with the given name selected. OK or Return accepts
 * any non-empty name other than "untiled", stores it and closes. Escape and Cancel close and leave
 * skinname as it was passed in.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dynacom.Skins
{
    /// <summary>
    /// Interaction logic for SkinNameEditor.xaml
    /// </summary>
    public partial class SkinNameEditor : Window
    {
        /// <summary>
        /// Holds the name passed in until a valid new name is accepted.
        /// </summary>
        string _name;

        public SkinNameEditor(string name)
        {
            InitializeComponent();

            _name = name;
            textBoxNewName.Text = name;
            // Focus plus SelectAll lets typing replace the whole old name at once.
            textBoxNewName.Focus();
            textBoxNewName.SelectAll();
            this.KeyDown += new KeyEventHandler(Esc_Enter_KeyDown);
        }
        void Esc_Enter_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
            if (e.Key == Key.Return)
                OK_Button_Clicked();

        }
        #region Properties
        public string skinname { get { return _name; } }
        #endregion

        private void buttonNewNameOK_Click(object sender, RoutedEventArgs e)
        {
            OK_Button_Clicked();
        }
        void OK_Button_Clicked()
        {
            // The checks are exact and case-sensitive, so a name made only of spaces, or
            // "Untiled", is accepted.
            if (textBoxNewName.Text != "")
            {
                if (textBoxNewName.Text != "untiled")
                {
                    _name = textBoxNewName.Text;
                    Close();
                }
                else
                {
                    // The window stays open and the text is selected again for correction.
                    MessageBox.Show("Please rename your skin, 'untiled' is a reserved word!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    textBoxNewName.Focus();
                    textBoxNewName.SelectAll();
                }
            }
            else
            {
                MessageBox.Show("Please give a name to your skin!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                textBoxNewName.Focus();
                textBoxNewName.SelectAll();
            }
        }

        private void buttonNewNameCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
