/*
 * Shows a modal prompt for a numeric security code. For some actions it only verifies the code
 * against an access level; for clearing the device or resetting cumulative totals it also writes a
 * control register after the user confirms. The button and the Enter key both run CheckPassword,
 * which first reads the UNIT_ID register, then initializes Security and checks the code. The
 * window closes only when that returns true, or on Escape. Callers read SuccedCheck and
 * systemIsCleared after the window closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dynacom.Security
{
    public partial class SecurityCodeCheckForm : Window
    {

        /// <summary>
        /// Requested action or access level; it picks the branch in CheckPassword.
        /// </summary>
        SecurityTypes _securityCodeType;
        AppConfig _appConfig;
        Security _security;

        /// <summary>
        /// Set only after a successful SYSTEM_CLEAR write, and exposed through systemIsCleared.
        /// </summary>
        bool _systemIsCleared = false;
        /// <summary>
        /// Result of the last CheckPassword call that got past the UNIT_ID read. It stays false if
        /// the window is closed with Escape or if that read fails.
        /// </summary>
        public bool SuccedCheck
        {
            get;
            set;
        }

        public SecurityCodeCheckForm(ref AppConfig appConfig, SecurityTypes securityCodeType)
        {  
            InitializeComponent();
            // Security is built on this field, so it shares the caller's configuration object.
            _appConfig = appConfig;
            _security = new Security(ref _appConfig);
            _securityCodeType = securityCodeType;
            // Escape anywhere in the window closes it without any check.
            this.KeyDown += new KeyEventHandler(Esc_KeyDown);
            // Focus and selection let the user type the code at once.
            passwordBoxSecurityCodes.Focus();
            passwordBoxSecurityCodes.SelectAll();
        }


        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        public bool systemIsCleared
        {
            get
            {
                return _systemIsCleared;
            }
        }

        #region Event Handling

        private void myButton_Click(object sender, RoutedEventArgs e)
        {
            if (CheckPassword())
            {
                Close();
            }
        }
        #endregion


        #region Methods

        private bool CheckPassword()
        {
            int ScuCode = 0;

            bool succ = false;

            // If the UNIT_ID read fails, the error is shown and false is returned without
            // initializing Security or touching SuccedCheck.
            if(_appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.UNIT_ID.ToString()))
            {
                // Security is initialized on every attempt, after the register read and before any
                // code is compared.
                _security.initializeSecurity();
                // Non-numeric or empty input fails here and is reported as an invalid code.
                if (int.TryParse(passwordBoxSecurityCodes.Password, out ScuCode))
                {
                    switch(_securityCodeType)
                    {
                        case SecurityTypes.CLEAR_SYSTEM:

                            // Answering No leaves succ false with no message, so the window stays
                            // open.
                            if(MessageBox.Show("The Device will be cleared.\nAre you sure?", "QUESTION", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                // Both device-changing actions require the MASTER code rather than
                                // a code of their own type.
                                if (_security.CheckSecurityCode(ScuCode, SecurityTypes.MASTER))
                                {
                                    // The element is set to 1 and then written; only the result of
                                    // the write decides success.
                                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SYSTEM_CLEAR.ToString(), 1);
                                    succ = _appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.SYSTEM_CLEAR.ToString());
                                    if (succ)
                                    {
                                        _appConfig.modbusTableFunctions.modbus.modbusParameter.systemClearDefault();
                                        // Blocks the calling thread for 5000 ms before the success
                                        // message appears.
                                        System.Threading.Thread.Sleep(5000);
                                        MessageBox.Show("Device was cleared", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Information);
                                        _systemIsCleared = true;
                                    }
                                    else
                                    {
                                        MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                                    }
                                }
                                else
                                {
                                    // succ is still false here, so this branch always shows the
                                    // invalid-code message.
                                    invalidCode(succ);
                                }
                            }
                            
                          break;
                        
                        case SecurityTypes.RESET_CUM_TOTAL:

                            if (MessageBox.Show("Cumulative Totals will be reset.\nAre you sure?", "QUESTION", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                if (_security.CheckSecurityCode(ScuCode, SecurityTypes.MASTER))
                                {
                                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.COUNTER_RESET.ToString(), 1);
                                    succ = _appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.COUNTER_RESET.ToString());
                                    if (succ)
                                    {
                                        
                                        MessageBox.Show("Totals were cleared.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Information);
                                       
                                    }
                                    else
                                    {
                                        MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                                    }
                                }
                                else
                                {
                                    invalidCode(succ);
                                }
                            }
                            break;
                        // These are verify-only levels: the result is stored, a failure is
                        // reported as an invalid code, and nothing is written to the device.
                        case SecurityTypes.MASTER:
                            succ = _security.CheckSecurityCode(ScuCode, SecurityTypes.MASTER);
                            invalidCode(succ);
                            break;
                        case SecurityTypes.CONFIGURATION:
                            succ = _security.CheckSecurityCode(ScuCode, SecurityTypes.CONFIGURATION);
                            invalidCode(succ);
                            break;
                        case SecurityTypes.OVERRIDE:
                            succ = _security.CheckSecurityCode(ScuCode, SecurityTypes.OVERRIDE);
                            invalidCode(succ);
                            break;
                        case SecurityTypes.CALIBRATION:
                            succ = _security.CheckSecurityCode(ScuCode, SecurityTypes.CALIBRATION);
                            invalidCode(succ);
                            break;
                        case SecurityTypes.DOWNLOAD:
                            succ = _security.CheckSecurityCode(ScuCode, SecurityTypes.DOWNLOAD);
                            invalidCode(succ);
                            break;
                    }
                }
                else
                {
                    invalidCode(succ);
                }
            }
            else
            {
                MessageBox.Show(_appConfig.modbusTableFunctions.modbus.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            

            // Records the outcome for the caller before it also decides whether the window closes.
            SuccedCheck = succ;
            

            return succ;
        }
        #endregion


        /// <summary>
        /// Does nothing on success. On failure it keeps the window open with the code selected for
        /// retyping.
        /// </summary>
        void invalidCode(bool succ)
        {
            if (!succ)
            {
                MessageBox.Show("Invalid Code", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                passwordBoxSecurityCodes.Focus();
                passwordBoxSecurityCodes.SelectAll();
            }
        }

        private void passwordBoxSecurityCodes_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same check as the button.
            if (e.Key == Key.Return)
            {
                if (CheckPassword())
                {
                    Close();
                }
            }
        }

  

       
    }
}
