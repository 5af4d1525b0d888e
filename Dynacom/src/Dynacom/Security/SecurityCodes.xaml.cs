/*
 * Dialog that shows whether each security area is logged in, and lets the user log in, log off or
 * change the code for the area picked in the combo box. The combo items carry keys 0 to 4, and
 * each button handler maps the selected key to a SecurityTypes value before calling the Security
 * helper. setForm then redraws the labels and buttons from appConfig.securityArea. Escape closes
 * the window and F1 opens the help page.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dynacom.Security
{
    public partial class SecurityCodes : Window
    {
        private AppConfig _appConfig;
        private Security _security;

        public SecurityCodes(ref AppConfig appConfig)
        {
            InitializeComponent();
            _appConfig = appConfig;
            initForm();

            _security = new Security(ref _appConfig);
            // setLabels indexes its text array by SelectedIndex, and setButtons casts
            // SelectedValue to int. Both therefore need an item selected; an index of -1 or a null
            // value would throw.
            myComboBoxSecurityArea.SelectedIndex = 0;

            addHelp();

            this.KeyDown += new KeyEventHandler(Esc_KeyDown);
            // Clearing focus and then setting both keyboard and logical focus makes the combo box
            // take keyboard input first.
            Keyboard.ClearFocus();
            Keyboard.Focus(myComboBoxSecurityArea);
            FocusManager.SetFocusedElement(this, myComboBoxSecurityArea);
        }

        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        private void addHelp()
        {
            // The command has no name or text and is reached only through the F1 key binding. Its
            // CanExecute handler always allows it.
            RoutedUICommand helpCommand = new RoutedUICommand();
            CommandBindings.Add(new CommandBinding(helpCommand, commandHelpExecuted, commandHelpCanExecute));
            InputBindings.Add(new KeyBinding(helpCommand, new KeyGesture(Key.F1)));
        }

        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Passes this window's Owner, not the dialog itself, along with the help page name.
            Help.ShowHelp(ref _appConfig, "Security Codes.htm", this.Owner);
        }

        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void myComboBoxSecurityArea_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            setForm();
        }

        private void setForm()
        {
            setLabels();
            setButtons();
        }

        private void initForm()
        {
            myComboBoxSecurityArea.ItemsSource = ComboboxDataSecurityCodes();
            myComboBoxSecurityArea.DisplayMemberPath = "MyText";
            myComboBoxSecurityArea.SelectedValuePath = "MyKey";
        }

        private void setLabels()
        {
            // The order of this array must match the order of the combo items, because it is
            // indexed by SelectedIndex and not by MyKey. For example, picking Calibration (index
            // 2) shows "Allows users to calibrate the device."
            string[] s = { "Allows users to set configuration parameters to the device.",
                           "Allows users to override input values.",
                           "Allows users to calibrate the device.",  
                           "Allows users to download an image files to the device.",   
                           "Allows users complete access to the device. Overrides all other security codes." };

            myLabelSecurityAreaExplain.Content = s[myComboBoxSecurityArea.SelectedIndex];

            // Every status label is set on each redraw, whichever area is selected, so all five
            // always show the current flags.
            if (_appConfig.securityArea.ConfigurationLogged == true)
            {
                myLabelConfiguration.Content = "GRANTED";
            }
            else
            {
                myLabelConfiguration.Content = "DENIED";
            }

            if (_appConfig.securityArea.OverrideLogged == true)
            {
                myLabelOverride.Content = "GRANTED";
            }
            else
            {
                myLabelOverride.Content = "DENIED";
            }

            if (_appConfig.securityArea.CalibrationLogged == true)
            {
                myLabelCalibration.Content = "GRANTED";
            }
            else
            {
                myLabelCalibration.Content = "DENIED";
            }

            if (_appConfig.securityArea.DownloadLogged == true)
            {
                myLabelDownload.Content = "GRANTED";
            }
            else
            {
                myLabelDownload.Content = "DENIED";
            }

            if (_appConfig.securityArea.MasterLogged == true)
            {
                myLabelMaster.Content = "GRANTED";
            }
            else
            {
                myLabelMaster.Content = "DENIED";
            }
        }

        private void setButtons()
        {
            // SelectedValue is the selected item's MyKey because of SelectedValuePath. A key
            // outside 0 to 4 leaves the buttons as they were.
            switch ((int)myComboBoxSecurityArea.SelectedValue)
            {
                case 0: enableButtons(_appConfig.securityArea.ConfigurationLogged); break;
                case 1: enableButtons(_appConfig.securityArea.OverrideLogged); break;
                case 2: enableButtons(_appConfig.securityArea.CalibrationLogged); break;
                case 3: enableButtons(_appConfig.securityArea.DownloadLogged); break;
                case 4: enableButtons(_appConfig.securityArea.MasterLogged); break;
            }
        }

        /// <summary>
        /// Log In is enabled only while the area is logged off; Log Off and Change Code only while
        /// it is logged in. For example, CalibrationLogged true disables Log In and enables the
        /// other two.
        /// </summary>
        private void enableButtons(bool enable)
        {
            myButtonLogIn.IsEnabled = !enable;
            myButtonLogOff.IsEnabled = enable;
            myButtonChangeSecurityCode.IsEnabled = enable;
        }

        private void myButtonLogIn_Click(object sender, RoutedEventArgs e)
        {
            switch ((int)myComboBoxSecurityArea.SelectedValue)
            {
                case 0: _security.LogIn(SecurityTypes.CONFIGURATION, false); break;
                case 1: _security.LogIn(SecurityTypes.OVERRIDE, false); break;
                case 2: _security.LogIn(SecurityTypes.CALIBRATION, false); break;
                case 3: _security.LogIn(SecurityTypes.DOWNLOAD, false); break;
                case 4: _security.LogIn(SecurityTypes.MASTER, false); break;
            }

            // setForm rereads appConfig.securityArea, so the labels and buttons show the state
            // after the call.
            setForm();
        }

        private void myButtonLogOff_Click(object sender, RoutedEventArgs e)
        {
            switch ((int)myComboBoxSecurityArea.SelectedValue)
            {
                case 0: _security.LogOff(SecurityTypes.CONFIGURATION); break;
                case 1: _security.LogOff(SecurityTypes.OVERRIDE); break;
                case 2: _security.LogOff(SecurityTypes.CALIBRATION); break;
                case 3: _security.LogOff(SecurityTypes.DOWNLOAD); break;
                case 4: _security.LogOff(SecurityTypes.MASTER); break;
            }
            // This redraw does the same after a log-off.
            setForm();
        }

        private void myButtonChangeSecurityCode_Click(object sender, RoutedEventArgs e)
        {
            switch ((int)myComboBoxSecurityArea.SelectedValue)
            {
                case 0: _security.EnterNewSecurityCode(SecurityTypes.CONFIGURATION); break;
                case 1: _security.EnterNewSecurityCode(SecurityTypes.OVERRIDE); break;
                case 2: _security.EnterNewSecurityCode(SecurityTypes.CALIBRATION); break;
                case 3: _security.EnterNewSecurityCode(SecurityTypes.DOWNLOAD); break;
                case 4: _security.EnterNewSecurityCode(SecurityTypes.MASTER); break;
            }
        }

        public List<ComboboxObject> ComboboxDataSecurityCodes()
        {
            // EPLUS_TS gets the TS list and every other flow computer gets the common list. At
            // present both lists hold the same five items with the same keys.
            FlowComputer currentFC = _appConfig.flowComputerID;
            switch (currentFC)
            {
                case FlowComputer.EPLUS_TS:
                    {
                        return ComboboxDataSecurityCodesTS();
                    }
                default:
                    {
                        return ComboboxDataSecurityCodesCommon();
                    }
            }
        }

        public List<ComboboxObject> ComboboxDataSecurityCodesCommon()
        {
            List<ComboboxObject> data = new List<ComboboxObject>();
            data.Clear();
            // These keys must stay in step with the cases in the switch statements and with the
            // order of the text array in setLabels.
            data.Add(new ComboboxObject() { MyText = "Configuration", MyKey = 0 });
            data.Add(new ComboboxObject() { MyText = "Overrides", MyKey = 1 });
            data.Add(new ComboboxObject() { MyText = "Calibration", MyKey = 2 });
            data.Add(new ComboboxObject() { MyText = "Image Files Download", MyKey = 3 });
            data.Add(new ComboboxObject() { MyText = "Master", MyKey = 4 });
            return data;
        }

        public List<ComboboxObject> ComboboxDataSecurityCodesTS()
        {
            List<ComboboxObject> data = new List<ComboboxObject>();
            data.Clear();
            // Any change to this list must keep the same key order that the handlers and setLabels
            // depend on.
            data.Add(new ComboboxObject() { MyText = "Configuration", MyKey = 0 });
            data.Add(new ComboboxObject() { MyText = "Overrides", MyKey = 1 });
            data.Add(new ComboboxObject() { MyText = "Calibration", MyKey = 2 });
            data.Add(new ComboboxObject() { MyText = "Image Files Download", MyKey = 3 });
            data.Add(new ComboboxObject() { MyText = "Master", MyKey = 4 });
            return data;
        }
    }
}
