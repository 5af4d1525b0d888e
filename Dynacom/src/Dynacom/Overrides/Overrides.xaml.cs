/*
 * Edits one override or configuration value on the device, chosen by the OverrideType passed to
 * the constructor. Three parallel switches on that type drive the window. setForm picks the
 * caption and whether Reset is visible, initTextBox reads the matching register and binds its
 * table element to textBoxFCNewValue, and setOverride writes the edited value back to that
 * register through downloadToRegister. Reset instead writes 0 through downloadReset, to two
 * registers for TEMPERATURE and PRESSURE. For M3_BSW the register is the one passed to the second
 * constructor. The window closes only when a write succeeds; failures are logged, shown and leave
 * it open.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ProgramVariablesParser;


namespace Dynacom.Overrides
{
    /// <summary>
    /// Interaction logic for Overrides.xaml
    /// </summary>
    public partial class Overrides : Window
    {

        /// <summary>
        /// Fixed for the life of the window; every switch below keys on it to choose the caption,
        /// the register and the reset behaviour.
        /// </summary>
        OverrideType _overrideType;

        /// <summary>
        /// Shared configuration taken by ref; its modbusTableFunctions holds the register table and
        /// performs every read and write made here.
        /// </summary>
        AppConfig _appConfig;

        /// <summary>
        /// Set only by the second constructor and read only in the M3_BSW cases; with the first
        /// constructor it stays at default(RegisterNamesFC).
        /// </summary>
        RegisterNamesFC _overrideRegister;

        /// <summary>
        /// setForm, initTextBox and addHelp all touch controls, so they must follow
        /// InitializeComponent. initTextBox already reads the device here, so a failed read shows
        /// its message box before the window is shown.
        /// </summary>
        public Overrides(ref AppConfig appConfig, OverrideType overrideType)
        {
            InitializeComponent();
            _appConfig = appConfig;
            _overrideType = overrideType;

            setForm();
            initTextBox();
            addHelp();

            this.KeyDown += new KeyEventHandler(Esc_KeyDown);
        }

        /// <summary>
        /// Same steps as the first constructor, plus storing the register that M3_BSW reads, writes
        /// and resets; a window for OverrideType.M3_BSW needs this overload to have a register to
        /// work on.
        /// </summary>
        public Overrides(ref AppConfig appConfig, OverrideType overrideType, RegisterNamesFC overrideRegister)
        {
            InitializeComponent();
            _appConfig = appConfig;
            _overrideType = overrideType;
            _overrideRegister = overrideRegister;

            setForm();
            initTextBox();
            addHelp();

            this.KeyDown += new KeyEventHandler(Esc_KeyDown);
        }

        /// <summary>
        /// Escape closes the window without writing anything to the device.
        /// </summary>
        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key==Key.Escape)
            {
                Close();
            }
        }

        private void addHelp()
        {
            // The command has no text of its own; it only gives the F1 binding below something to
            // route to commandHelpExecuted, and commandHelpCanExecute always allows it.
            RoutedUICommand cmd = new RoutedUICommand();

            // Specify the key gesture that activates the command  
            this.CommandBindings.Add(new CommandBinding(cmd, commandHelpExecuted, commandHelpCanExecute));
            this.InputBindings.Add(new KeyBinding(cmd, Key.F1, ModifierKeys.None));

        }

        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Help.ShowHelp(ref _appConfig,  "Overrides.htm",Owner);
        }
        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void setForm()
        {
            // Reset and the unit label start hidden and are shown only by the cases that set them.
            // An OverrideType with no case here leaves unit empty, so the prompt reads "Enter new
            // value." and the title "Override ".
            string unit="";

            myButtonReset.Visibility = Visibility.Hidden;

            labelUnit.Visibility = Visibility.Hidden;
        
            // Reset is made visible for exactly the types that resetOverride writes for: the plain
            // and multivariable temperature and pressure, BSW, the M1 to M4 pressures and
            // temperatures, M3_BSW and the analog output. The other types cannot be reset from
            // this window.
            switch (_overrideType)
            {
                case OverrideType.TEMPERATURE:
                    unit = "Temperature";
                    myButtonReset.Visibility = Visibility.Visible;
                    break;
                case OverrideType.PRESSURE:
                    unit = "Pressure";
                    myButtonReset.Visibility = Visibility.Visible;
                    break;
                case OverrideType.DP:
                    unit = "DP";
                    break;
                case OverrideType.MULTIVARIABLE_DP:
                    unit = "Multivariable DP";
                    break;
                case OverrideType.MULTIVARIABLE_TEMPERATURE:
                    unit = "Temperature";            
                    myButtonReset.Visibility = Visibility.Visible;
                    break;
                case OverrideType.MULTIVARIABLE_PRESSURE:
                    unit = "Pressure";         
                    myButtonReset.Visibility = Visibility.Visible;
                    break;
                case OverrideType.ORIFICE_ID:
                    unit = "Orifice Inside Diameter";
                    break;
                case OverrideType.HEATING_VALUE:
                    unit = "Heating Value";
                    break;
                case OverrideType.BASE_DENSITY:
                    unit = "Base Density";
                    break;
                case OverrideType.FLOWING_DENSITY:
                    unit = "Flowing Density";
                    break;
                case OverrideType.FPV:
                    unit = "FPV";
                    break;
                case OverrideType.WATER_FACTOR:
                    unit = "Water Factor";
                    break;
                case OverrideType.BSW:
                    unit = "BSW";                
                    myButtonReset.Visibility = Visibility.Visible;
                    break;
                case OverrideType.ROUGHNESS_FACTOR:
                    unit = "Roughness Factor";
                    break;
                case OverrideType.AGE_FACTOR:
                    unit = "Age Factor";
                    break;
                case OverrideType.PID_OUTPUT:
                    unit = "PID output";
                    break;
                case OverrideType.PID_FLOW_SET_POINT:
                    unit = "PID Flow Set Point";
                    break;
                case OverrideType.PID_PRESSURE_SET_POINT:
                    unit = "PID Pressure Set Point";
                    break;
                case OverrideType.K_FACTOR:
                    unit = "K Factor";
                    break;
                case OverrideType.M1_PRESSURE:
                    myButtonReset.Visibility = Visibility.Visible;
                    unit = "Gas Pressure";
                    break;
                case OverrideType.M2_PRESSURE:
                    unit = "Gas 2 Pressure";              
                    myButtonReset.Visibility = Visibility.Visible;
                    break;
                case OverrideType.M3_PRESSURE:
                    unit = "Oil Pressure";          
                    myButtonReset.Visibility = Visibility.Visible;
                    break;
                case OverrideType.M4_PRESSURE:
                    unit = "Water Pressure";         
                    myButtonReset.Visibility = Visibility.Visible;
                    break;
                case OverrideType.M1_TEMPERATURE:
                    unit = "Gas Temperature";
                    myButtonReset.Visibility = Visibility.Visible;
                    break;
                case OverrideType.M2_TEMPERATURE:
                    unit = "Gas 2 Temperature";             
                    myButtonReset.Visibility = Visibility.Visible;
                    break;
                case OverrideType.M3_TEMPERATURE:
                    unit = "Oil Temperature";              
                    myButtonReset.Visibility = Visibility.Visible;
                    break;
                case OverrideType.M4_TEMPERATURE:
                    unit = "Water Temperature";               
                    myButtonReset.Visibility = Visibility.Visible;
                    break;
                case OverrideType.M3_BSW:
                    unit = "Oil BS&W";  
                    myButtonReset.Visibility = Visibility.Visible;
                    break;
                case OverrideType.ANALOG_OUT_REMOTE_CONTROL:
                    unit = "Analog Output - Remote Control";
                    myButtonReset.Visibility = Visibility.Visible;
                    // The unit label is shown for the analog output type only.
                    labelUnit.Visibility = Visibility.Visible;
                    break;
            }

            // For example, M3_BSW gives the prompt "Enter new Oil BS&W value." and the title
            // "Override Oil BS&W".
            myLabelEnterNewValue.Content = "Enter new " + unit + " value.";
            Title = "Override " + unit;

        }

        private void myButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Must map each type to the same register as initTextBox. The text box edits the element
        /// bound there, and downloadToRegister stores the typed value into that element before
        /// writing the register named here. If the two switches disagree, the register written is
        /// not the one whose table value was edited.
        /// </summary>
        private void setOverride()
        {
            bool status = false;
            switch (_overrideType)
            {
                case OverrideType.TEMPERATURE:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_2_TEMPERATURE);
                    break;
                case OverrideType.PRESSURE:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_2_PRESSURE);
                    break;
                case OverrideType.DP:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_2_DP);
                    break;
                case OverrideType.MULTIVARIABLE_DP:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_MULTIVARIABLE_DP);
                    break;
                case OverrideType.MULTIVARIABLE_TEMPERATURE:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_TEMPERATURE);
                    break;
                case OverrideType.MULTIVARIABLE_PRESSURE:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_PRESSURE);
                    break;
                case OverrideType.ORIFICE_ID:
                    status = downloadToRegister(RegisterNamesFC.ORIFICE_ID);
                    break;
                case OverrideType.HEATING_VALUE:
                    status = downloadToRegister(RegisterNamesFC.HEAT_VALUE);
                    break;
                case OverrideType.BASE_DENSITY:
                    status = downloadToRegister(RegisterNamesFC.BASE_DENSITY);
                    break;
                case OverrideType.FLOWING_DENSITY:
                    status = downloadToRegister(RegisterNamesFC.FLOWING_DENSITY);
                    break;
                case OverrideType.FPV:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_FPV);
                    break;
                case OverrideType.WATER_FACTOR:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_3_WATER_FACTOR);
                    break;
                case OverrideType.BSW:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_2_BSW);
                    break;
                case OverrideType.ROUGHNESS_FACTOR:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_2_ISO_KW);
                    break;
                case OverrideType.AGE_FACTOR:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_2_ISO_KR);
                    break;
                case OverrideType.PID_OUTPUT:
                    status = downloadToRegister(RegisterNamesFC.CFG_7_PID_OUTPUT);
                    break;
                case OverrideType.PID_FLOW_SET_POINT:
                    status = downloadToRegister(RegisterNamesFC.CFG_7_PID_FLOW_SET_POINT);
                    break;
                case OverrideType.PID_PRESSURE_SET_POINT:
                    status = downloadToRegister(RegisterNamesFC.CFG_7_PID_PRESSURE_SET_POINT);
                    break;
                case OverrideType.K_FACTOR:
                    status = downloadToRegister(RegisterNamesFC.K_FACTOR);
                    break;
                case OverrideType.M1_PRESSURE:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_M1_PF);
                    break;
                case OverrideType.M2_PRESSURE:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_M2_PF);
                    break;
                case OverrideType.M3_PRESSURE:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_M3_PF);
                    break;
                case OverrideType.M4_PRESSURE:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_M4_PF);
                    break;
                case OverrideType.M1_TEMPERATURE:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_M1_TF);
                    break;
                case OverrideType.M2_TEMPERATURE:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_M2_TF);
                    break;
                case OverrideType.M3_TEMPERATURE:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_M3_TF);
                    break;
                case OverrideType.M4_TEMPERATURE:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_M4_TF);
                    break;
                case OverrideType.M3_BSW:
                    // M3_BSW is the one type whose register comes from the caller, through
                    // _overrideRegister, instead of from a fixed name.
                    status = downloadToRegister(_overrideRegister);
                    break;
                case OverrideType.ANALOG_OUT_REMOTE_CONTROL:
                    status = downloadToRegister(RegisterNamesFC.AO_REMOTE_OVERRIDE);
                    break;
                // An unlisted type falls back to OVERRIDE_2_TEMPERATURE, the same fallback that
                // initTextBox uses.
                default:
                    status = downloadToRegister(RegisterNamesFC.OVERRIDE_2_TEMPERATURE);
                    break;
            }

            // A rejected entry or a failed write leaves status false and the window open with the
            // typed value, so the user can correct it and try again.
            if (status==true)
            {
                Close();
            }

        }
        /// <summary>
        /// The OK button and the Return key in the text box both end up here.
        /// </summary>
        private void myButtonOK_Click(object sender, RoutedEventArgs e)
        {
            setOverride();
        }


        /// <summary>
        /// Picks the register for the current type, reads it from the device and binds its element
        /// to the text box; this mapping has to stay in step with setOverride.
        /// </summary>
        private void initTextBox()
        {
            switch (_overrideType)
            {
                case OverrideType.TEMPERATURE:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_2_TEMPERATURE);
                    break;
                case OverrideType.PRESSURE:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_2_PRESSURE);
                    break;
                case OverrideType.DP:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_2_DP);
                    break;
                case OverrideType.MULTIVARIABLE_DP:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_MULTIVARIABLE_DP);
                    break;
                case OverrideType.MULTIVARIABLE_TEMPERATURE:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_TEMPERATURE);
                    break;
                case OverrideType.MULTIVARIABLE_PRESSURE:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_PRESSURE);
                    break;
                case OverrideType.ORIFICE_ID:
                    setTextBoxValue(RegisterNamesFC.ORIFICE_ID);
                    break;
                case OverrideType.HEATING_VALUE:
                    setTextBoxValue(RegisterNamesFC.HEAT_VALUE);
                    break;
                case OverrideType.BASE_DENSITY:
                    setTextBoxValue(RegisterNamesFC.BASE_DENSITY);
                    break;
                case OverrideType.FLOWING_DENSITY:
                    setTextBoxValue(RegisterNamesFC.FLOWING_DENSITY);
                    break;
                case OverrideType.FPV:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_FPV);
                    break;
                case OverrideType.WATER_FACTOR:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_3_WATER_FACTOR);
                    break;
                case OverrideType.BSW:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_2_BSW);
                    break;
                case OverrideType.ROUGHNESS_FACTOR:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_2_ISO_KW);
                    break;
                case OverrideType.AGE_FACTOR:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_2_ISO_KR);
                    break;
                case OverrideType.PID_OUTPUT:
                    setTextBoxValue(RegisterNamesFC.CFG_7_PID_OUTPUT);
                    break;
                case OverrideType.PID_FLOW_SET_POINT:
                    setTextBoxValue(RegisterNamesFC.CFG_7_PID_FLOW_SET_POINT);
                    break;
                case OverrideType.PID_PRESSURE_SET_POINT:
                    setTextBoxValue(RegisterNamesFC.CFG_7_PID_PRESSURE_SET_POINT);
                    break;
                case OverrideType.K_FACTOR:
                    setTextBoxValue(RegisterNamesFC.K_FACTOR);
                    break;
                case OverrideType.M1_PRESSURE:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_M1_PF);
                    break;
                case OverrideType.M2_PRESSURE:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_M2_PF);
                    break;
                case OverrideType.M3_PRESSURE:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_M3_PF);
                    break;
                case OverrideType.M4_PRESSURE:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_M4_PF);
                    break;
                case OverrideType.M1_TEMPERATURE:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_M1_TF);
                    break;
                case OverrideType.M2_TEMPERATURE:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_M2_TF);
                    break;
                case OverrideType.M3_TEMPERATURE:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_M3_TF);
                    break;
                case OverrideType.M4_TEMPERATURE:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_M4_TF);
                    break;
                case OverrideType.M3_BSW:
                    setTextBoxValue(_overrideRegister);
                    break;
                case OverrideType.ANALOG_OUT_REMOTE_CONTROL:
                    setTextBoxValue(RegisterNamesFC.AO_REMOTE_OVERRIDE);
                    break;
                default:
                    setTextBoxValue(RegisterNamesFC.OVERRIDE_2_TEMPERATURE);
                    break;
            }

            // Focus and select-all let the user type over the current value straight away.
            textBoxFCNewValue.setFocus();
            textBoxFCNewValue.textBoxFC.SelectAll();
        }

        /// <summary>
        /// Reads with liveReading off; on success it hands the table element itself to the text
        /// box, which shows its value and later receives the edit. On a failed read the error is
        /// logged and shown and no element is bound, but the window still opens.
        /// </summary>
        private void setTextBoxValue(RegisterNamesFC register)
        {
            _appConfig.modbusTableFunctions.liveReading = false;
            if (!_appConfig.modbusTableFunctions.readRegister(register.ToString()))
            {
                Logger.Logger.Error("Override type: " + _overrideType.ToString() + "  ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Override window");
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                textBoxFCNewValue.element = _appConfig.modbusTableFunctions.getElement(register.ToString());
            }
        }

        /// <summary>
        /// Validation is done by the text box control through checkMyValue. On failure the
        /// control's own message is shown and the text is reselected for correction, and false
        /// stops downloadToRegister before anything is sent.
        /// </summary>
        private bool checkTextBox()
        {
            if (!textBoxFCNewValue.checkMyValue())
            {
                MessageBox.Show(textBoxFCNewValue.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                textBoxFCNewValue.setFocus();
                textBoxFCNewValue.textBoxFC.SelectAll();
                return false;
            }

            return true;

        }

        /// <summary>
        /// Returns false without writing when the entry fails checkTextBox. Otherwise the order
        /// matters: the typed text is logged, setMyValue stores it into the bound table element,
        /// and only then does writeRegister send that register's table value to the device.
        /// </summary>
        private bool downloadToRegister(RegisterNamesFC register)
        {
            bool status = false;

            if (checkTextBox() == true)
            {
                // Live reading is kept off for the write, as it is for the read in
                // setTextBoxValue.
                _appConfig.modbusTableFunctions.liveReading = false;

                Logger.Logger.Info("Override type: " + _overrideType.ToString() + "  register name: " + register.ToString() + "   value: " + textBoxFCNewValue.myText, "Override window");

                textBoxFCNewValue.setMyValue();

                // writeRegister takes only the register name and sends what the table element
                // holds, which is why setMyValue has to run first.
                status = _appConfig.modbusTableFunctions.writeRegister(register.ToString());

                // A failed write is logged and shown here, so callers only need the returned flag.
                if (!status)
                {
                    Logger.Logger.Error("Override type: " + _overrideType.ToString() + "  ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Override window");
                    MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }

            return status;
        }

        /// <summary>
        /// Return in the text box acts like OK and runs the same validation and write.
        /// </summary>
        private void textBoxFCNewValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key==Key.Return)
            {
                setOverride();
            }
        }

        private void myButtonReset_Click(object sender, RoutedEventArgs e)
        {
            resetOverride();
        }

        /// <summary>
        /// Writes 0 to the register or registers behind the current type through downloadReset, and
        /// closes the window on success.
        /// </summary>
        private void resetOverride()
        {
            bool status = false;
            switch (_overrideType)
            {
                // status is overwritten by the second call, so only the second write decides
                // whether the window closes; if the first write fails, its error is still logged
                // and shown.
                case OverrideType.TEMPERATURE:
                    status = downloadReset(RegisterNamesFC.OVERRIDE_2_TEMPERATURE);
                    status = downloadReset(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_TEMPERATURE);
                    break;
                case OverrideType.PRESSURE:
                    status = downloadReset(RegisterNamesFC.OVERRIDE_2_PRESSURE);
                    status = downloadReset(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_PRESSURE);
                    break;
                case OverrideType.MULTIVARIABLE_TEMPERATURE:
                    status = downloadReset(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_TEMPERATURE);
                    break;
                case OverrideType.MULTIVARIABLE_PRESSURE:
                    status = downloadReset(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_PRESSURE);
                    break;
                case OverrideType.BSW:
                    status = downloadReset(RegisterNamesFC.OVERRIDE_2_BSW);
                    break;
                case OverrideType.M1_TEMPERATURE:
                    status = downloadReset(RegisterNamesFC.OVERRIDE_M1_TF);
                    break;
                case OverrideType.M2_TEMPERATURE:
                    status = downloadReset(RegisterNamesFC.OVERRIDE_M2_TF);
                    break;
                case OverrideType.M3_TEMPERATURE:
                    status = downloadReset(RegisterNamesFC.OVERRIDE_M3_TF);
                    break;
                case OverrideType.M4_TEMPERATURE:
                    status = downloadReset(RegisterNamesFC.OVERRIDE_M4_TF);
                    break;
                case OverrideType.M1_PRESSURE:
                    status = downloadReset(RegisterNamesFC.OVERRIDE_M1_PF);
                    break;
                case OverrideType.M2_PRESSURE:
                    status = downloadReset(RegisterNamesFC.OVERRIDE_M2_PF);
                    break;
                case OverrideType.M3_PRESSURE:
                    status = downloadReset(RegisterNamesFC.OVERRIDE_M3_PF);
                    break;
                case OverrideType.M4_PRESSURE:
                    status = downloadReset(RegisterNamesFC.OVERRIDE_M4_PF);
                    break;
                case OverrideType.M3_BSW:
                    status = downloadReset(_overrideRegister);
                    break;
                case OverrideType.ANALOG_OUT_REMOTE_CONTROL:
                    status = downloadReset(RegisterNamesFC.AO_REMOTE_OVERRIDE);
                    break;
                // These types, and any type without a case, write nothing and leave status false,
                // so the window stays open; setForm hides Reset for all of them.
                case OverrideType.ROUGHNESS_FACTOR:
                    break;
                case OverrideType.AGE_FACTOR:
                    break;
                case OverrideType.PID_OUTPUT:
                    break;
                case OverrideType.PID_FLOW_SET_POINT:
                    break;
                case OverrideType.PID_PRESSURE_SET_POINT:
                    break;
                case OverrideType.K_FACTOR:
                    break;
            }

            if (status == true)
            {
                Close();
            }
        }
        /// <summary>
        /// Stages 0 in the table element and writes it, bypassing the text box, which keeps showing
        /// the old value if the window stays open. Returns false after logging and showing the
        /// error when the write fails.
        /// </summary>
        private bool downloadReset(RegisterNamesFC register)
        {
            _appConfig.modbusTableFunctions.liveReading = false;
            _appConfig.modbusTableFunctions.setElementValue(register.ToString(), 0);
            if (!_appConfig.modbusTableFunctions.writeRegister(register.ToString()))
            {
                Logger.Logger.Error("Reset: Override type: " + _overrideType.ToString() + "  ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "Override window");
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }

            return true;
        }
    }
}
