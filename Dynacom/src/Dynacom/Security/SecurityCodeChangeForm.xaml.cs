/*
 * A dialog window for entering a new numeric security code of the type given to its constructor,
 * typed twice. Both entries go to a Security object built over the shared AppConfig, which
 * performs the change. The OK button, or Return in the new-code box, runs CheckPasswords and
 * closes the window only when it succeeds. Escape and Cancel close it without a change, Return in
 * the old-code box moves focus to the new-code box, and F1 opens the security codes help page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dynacom.Security
{
    public partial class SecurityCodeChangeForm : Window
    {
        private SecurityTypes _securityCodeType;
        private AppConfig _appConfig;
        private Security _security;

        public SecurityCodeChangeForm(ref AppConfig appConfig, SecurityTypes securityCodeType)
        {
            InitializeComponent();
            _appConfig = appConfig;
            _security = new Security(ref _appConfig);
            _securityCodeType = securityCodeType;

            // The handler is attached to the window, so Escape closes it from whichever box has
            // focus.
            this.KeyDown += new KeyEventHandler(Esc_KeyDown);
            addHelp();

            passwordBoxNewSecurityCode.Focus();
            passwordBoxNewSecurityCode.SelectAll();
        }

        private void addHelp()
        {
            RoutedUICommand helpCommand = new RoutedUICommand();
            // The command has no name or text and exists only to bind F1. CanExecute is always
            // true, so help is available at any time.
            this.CommandBindings.Add(new CommandBinding(helpCommand, new ExecutedRoutedEventHandler(commandHelpExecuted), new CanExecuteRoutedEventHandler(commandHelpCanExecute)));
            this.InputBindings.Add(new KeyBinding(helpCommand, Key.F1, ModifierKeys.None));
        }

        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The window's Owner is passed on, so the help is shown relative to the window that
            // opened this dialog.
            Help.ShowHelp(ref _appConfig, "Security Codes.htm", this.Owner);
        }

        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }

        private void myButtonOK_Click(object sender, RoutedEventArgs e)
        {            
            if (CheckPasswords())
                Close();
        }

        private void passwordBoxNewSecurityCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Return here validates at once, even if the confirm box has not been filled yet; a
            // failed check only moves focus and leaves the window open.
            if (e.Key == Key.Return)
            {
                if (CheckPasswords())
                    Close();
            }
        }

        private void passwordBoxOldSecurityCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                passwordBoxNewSecurityCode.Focus();
                passwordBoxNewSecurityCode.SelectAll();
            }
        }

        private void myButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The method returns true only when both entries parse as Int32 and ChangeSecurityCode
        /// reports success. Otherwise it shows an error and refocuses the offending box. For
        /// example, a new code of "1234" with a confirmation of "12a4" fails the second parse:
        /// "Invalid characters!" is shown, the confirm box is selected, and false is returned.
        /// </summary>
        private bool CheckPasswords()
        {
            int newSecurityCode = 0;
            int confirmNewSecurityCode = 0;
            bool success = false;

            // TryParse also fails on numbers beyond Int32 range, such as "99999999999", and these
            // give the same "Invalid characters!" message.
            if (Int32.TryParse(passwordBoxNewSecurityCode.Password, out newSecurityCode))
            {
                if (Int32.TryParse(passwordBoxConfirmNewSecurityCode.Password, out confirmNewSecurityCode))
                {
                    // The assignment inside the condition keeps ChangeSecurityCode's result as the
                    // return value. A false result is reported as a mismatch, with focus on the
                    // confirm box.
                    if (!(success = _security.ChangeSecurityCode(newSecurityCode,confirmNewSecurityCode,_securityCodeType)))
                    {
                        MessageBox.Show("The confirmation code does not match with the first code!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                        passwordBoxConfirmNewSecurityCode.Focus();
                        passwordBoxConfirmNewSecurityCode.SelectAll();
                    }
                }
                else
                {
                    MessageBox.Show("Invalid characters!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    passwordBoxConfirmNewSecurityCode.Focus();
                    passwordBoxConfirmNewSecurityCode.SelectAll();
                }
            }
            else
            {
                MessageBox.Show("Invalid characters!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                passwordBoxNewSecurityCode.Focus();
                passwordBoxNewSecurityCode.SelectAll();
            }

            return success;
        }
    }
}
