/*
 * Prepares the assignment window's per-channel input and output forms (analog inputs 4 to 6, RTD,
 * frequency, analog output, the multivariable temperature, pressure and DP factors, switch outputs
 * and status) for whichever flow computer `_appConfig.flowComputerID` names. Each initialize
 * method picks a wiring drawing and, when `fill` is true, gives its combo boxes their item
 * sources. It then passes each control and its register name to `setElement`, and some methods
 * write fixed values straight into `_appConfig.modbusTableFunctions`. Event handlers react to user
 * choices by relabelling fields, asking for confirmation when outputs conflict, writing registers,
 * and recording changed registers through `addAdditionalRegister`. All of them read and write the
 * one shared `_appConfig`.
 */
using Dynacom.BasicClasses;
using System;
using System.Windows;
using System.Windows.Controls;
using ModBusDriver;
using Dynacom.MyControls;

using PRIVORA.Dynacom.LanguageManager;
using Dynacom.Configure_Device.AdditionalOptions;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// Interaction logic for AssignmentsWindow.xaml
    /// </summary>
    public partial class AssignmentsWindow : WindowBase
    {
        #region Initialize form for Analog Input 4
        /// <summary>
        /// Sets up the Analog Input 4 form. Registers are bound only for ELITE_EXP and FLOW_PRO.
        /// ECHART_PLUS gets a drawing, and its combos are filled when `fill` is true, but no
        /// `setElement` calls are made for it. Any other flow computer gets neither a drawing nor
        /// bound registers.
        /// </summary>
        private void initializeFormAnalog4(bool fill)
        {
            // The coefficient panel starts hidden. It is shown again only for FLOW_PRO.
            stackPanelTFCoeffA4.Visibility = Visibility.Hidden;
            // The drawing index depends on the model. ECHART_PLUS and FLOW_PRO share drawing 8,
            // and ELITE_EXP uses 9.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    LoadDrawingImage(8);
                    break;
                case FlowComputer.ELITE_EXP:
                    LoadDrawingImage(9);
                    break;
            }
            // Item sources are assigned only when `fill` is true. On a call with `fill` false the
            // combos keep the sources from an earlier call, which the `setElement` calls below
            // then work with.
            if (fill)
            {
                comboBoxA4FailCode.ItemsSource = ComboboxDataFailCode();
                comboBoxA4FailCode.DisplayMemberPath = "MyText";
                comboBoxA4FailCode.SelectedValuePath = "MyKey";

                comboBoxA4InputType.ItemsSource = ComboboxDataInputType();
                comboBoxA4InputType.DisplayMemberPath = "MyText";
                comboBoxA4InputType.SelectedValuePath = "MyKey";
            }
            switch (_appConfig.flowComputerID)
            {
                case Dynacom.FlowComputer.ELITE_EXP:
                case Dynacom.FlowComputer.FLOW_PRO:
                    setElement(comboBoxA4FailCode, RegisterNamesFC.ANALOG_IN4_FAIL_CODE);
                    setElement(textBoxFCA4Tag, RegisterNamesFC.ANALOG_IN4_TAG);
                    setElement(textBoxFCA4Valu4MA, RegisterNamesFC.ANALOG_IN4_4MA);
                    setElement(textBoxFCA4Valu20MA, RegisterNamesFC.ANALOG_IN4_20MA);
                    setElement(textBoxFCA4LowLimit, RegisterNamesFC.ANALOG_IN4_LO);
                    setElement(textBoxFCA4HighLimit, RegisterNamesFC.ANALOG_IN4_HI);
                    setElement(textBoxFCA4ValuMaintenance, RegisterNamesFC.ANALOG_IN4_MAINTAINS);
                    // On FLOW_PRO the input type is fixed. The combo is disabled and forced to the
                    // item whose key is 0, and the temperature coefficient panel hidden at the top
                    // is shown again along with its register.
                    if (_appConfig.flowComputerID == Dynacom.FlowComputer.FLOW_PRO)
                    {
                        comboBoxA4InputType.IsEnabled = false;
                        // Setting `SelectedValue` can raise
                        // `comboBoxA4InputType_SelectionChanged`, so the field labels may be
                        // rewritten as a side effect of this line.
                        comboBoxA4InputType.SelectedValue = 0;
                        stackPanelTFCoeffA4.Visibility = Visibility.Visible;
                        setElement(textBoxFCTemperatureCoeffA4, RegisterNamesFC.ANALOG4_TF_COEFF);
                    }
                    // Only on ELITE_EXP may the user choose the input type. Its selection comes
                    // from the ANALOG_IN4_MODE register rather than a fixed value.
                    if (_appConfig.flowComputerID == Dynacom.FlowComputer.ELITE_EXP)
                    {
                        comboBoxA4InputType.IsEnabled = true;
                        setElement(comboBoxA4InputType, RegisterNamesFC.ANALOG_IN4_MODE);
                    }
                    break;
                default: break;
            }
        }
        /// <summary>
        /// Relabels the two range fields and the coefficient caption for the chosen input type. It
        /// uses the position of the item, not its key. Index 0 gives voltage captions (1 V and 5
        /// V), and any other index gives current captions (4 mA and 20 mA). The same two text boxes
        /// hold either pair of endpoint values.
        /// </summary>
        private void comboBoxA4InputType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (comboBoxA4InputType.SelectedIndex == 0)
            {
                labelValueA4At1.Content = "Value at 1V";
                labelValueA4At2.Content = "Value at 5V";
                myLabelTemperatureCoefficientA4.Content = "Temperature coefficient [V]";
            }
            else
            {
                labelValueA4At1.Content = "Value at 4mA";
                labelValueA4At2.Content = "Value at 20mA";
                myLabelTemperatureCoefficientA4.Content = "Temperature coefficient [mA]";
            }
        }
        #endregion
        #region Initialize form for Analog Input 5
        /// <summary>
        /// Sets up Analog Input 5, which is handled only for ELITE_EXP. For any other model nothing
        /// is drawn or bound, though `fill` still populates the combos.
        /// </summary>
        private void initializeFormAnalog5(bool fill)
        {
            switch (_appConfig.flowComputerID)
            {
                case Dynacom.FlowComputer.ELITE_EXP:
                    LoadDrawingImage(10);
                    break;
            }
            if (fill)
            {
                comboBoxA5FailCode.ItemsSource = ComboboxDataFailCode();
                comboBoxA5FailCode.DisplayMemberPath = "MyText";
                comboBoxA5FailCode.SelectedValuePath = "MyKey";
                // The input type list is cleared before its single entry is added. Without the
                // clear, each call with `fill` true would append another copy of the entry.
                comboBoxA5InputType.Items.Clear();
                comboBoxA5InputType.Items.Add("1 to 30 Volts");
            }

            switch (_appConfig.flowComputerID)
            {
                case Dynacom.FlowComputer.ELITE_EXP:
                    // The input type is locked to its only entry at index 0.
                    comboBoxA5InputType.IsEnabled = false;
                    comboBoxA5InputType.SelectedIndex = 0;
                    setElement(comboBoxA5FailCode, RegisterNamesFC.ANALOG_IN5_FAIL_CODE);
                    setElement(textBoxFCA5Tag, RegisterNamesFC.ANALOG_IN5_TAG);
                    setElement(textBoxFCA5Valu4MA, RegisterNamesFC.ANALOG_IN5_4MA);
                    setElement(textBoxFCA5Valu20MA, RegisterNamesFC.ANALOG_IN5_20MA);
                    setElement(textBoxFCA5LowLimit, RegisterNamesFC.ANALOG_IN5_LO);
                    setElement(textBoxFCA5HighLimit, RegisterNamesFC.ANALOG_IN5_HI);
                    setElement(textBoxFCA5ValuMaintenance, RegisterNamesFC.ANALOG_IN5_MAINTAINS);
                    // Each initialization with ELITE_EXP writes 0 into ANALOG_IN5_MODE, whatever
                    // the register held before. `initializeFormStatus` later reads this same
                    // register to tick `myCheckBoxAss2`, checking for the value 2.
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN5_MODE.ToString(), 0);
                    break;
            }
        }
        #endregion
        #region Initialize form for Analog Input 6
        /// <summary>
        /// Sets up Analog Input 6 exactly as Analog Input 5, with the 6-numbered controls and
        /// registers. It uses the same drawing index 10.
        /// </summary>
        private void initializeFormAnalog6(bool fill)
        {
            switch (_appConfig.flowComputerID)
            {
                case Dynacom.FlowComputer.ELITE_EXP:
                    LoadDrawingImage(10);
                    break;
            }

            if (fill)
            {
                comboBoxA6FailCode.ItemsSource = ComboboxDataFailCode();
                comboBoxA6FailCode.DisplayMemberPath = "MyText";
                comboBoxA6FailCode.SelectedValuePath = "MyKey";
                // The list is cleared first, so repeated calls with `fill` true leave exactly one
                // entry.
                comboBoxA6InputType.Items.Clear();
                comboBoxA6InputType.Items.Add("1 to 30 Volts");
            }

            
            switch (_appConfig.flowComputerID)
            {
                case Dynacom.FlowComputer.ELITE_EXP:
                    comboBoxA6InputType.IsEnabled = false;
                    comboBoxA6InputType.SelectedIndex = 0;
                    setElement(comboBoxA6FailCode, RegisterNamesFC.ANALOG_IN6_FAIL_CODE);
                    setElement(textBoxFCA6Tag, RegisterNamesFC.ANALOG_IN6_TAG);
                    setElement(textBoxFCA6Valu4MA, RegisterNamesFC.ANALOG_IN6_4MA);
                    setElement(textBoxFCA6Valu20MA, RegisterNamesFC.ANALOG_IN6_20MA);
                    setElement(textBoxFCA6LowLimit, RegisterNamesFC.ANALOG_IN6_LO);
                    setElement(textBoxFCA6HighLimit, RegisterNamesFC.ANALOG_IN6_HI);
                    setElement(textBoxFCA6ValuMaintenance, RegisterNamesFC.ANALOG_IN6_MAINTAINS);
                    // Each initialization with ELITE_EXP forces ANALOG_IN6_MODE to 0.
                    // `initializeFormStatus` reads this register back to set `myCheckBoxAss3`.
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN6_MODE.ToString(), 0);
                    break;
            }
        }
        #endregion
        #region Initialize form for Analog RTD
        /// <summary>
        /// Sets up the RTD input form. Unlike the other analog forms, the fail code, tag, limit and
        /// maintenance registers are bound for every model. The temperature coefficient is bound
        /// only for FLOW_PRO.
        /// </summary>
        private void initializeFormAnalogRTD(bool fill)
        {
            // The coefficient panel is shown only for FLOW_PRO, matching the conditional
            // `setElement` for RTD_TF_COEFF further down.
            if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                stackPanelTFCoeffRTD.Visibility = Visibility.Visible;
            }
            else
            {
                stackPanelTFCoeffRTD.Visibility = Visibility.Hidden;
            }
            // Drawing per model: 9 for ECHART_PLUS and FLOW_PRO, 4 for ELITE, 11 for ELITE_EXP.
            // Other models load no drawing here.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    LoadDrawingImage(9);
                    break;
                case FlowComputer.ELITE:
                    LoadDrawingImage(4);
                    break;
                case FlowComputer.ELITE_EXP:
                    LoadDrawingImage(11);
                    break;
            }

            if (fill)
            {
                comboBoxRTDFailCode.ItemsSource = ComboboxDataFailCode();
                comboBoxRTDFailCode.DisplayMemberPath = "MyText";
                comboBoxRTDFailCode.SelectedValuePath = "MyKey";
            }
            setElement(comboBoxRTDFailCode, RegisterNamesFC.ANALOG_RTD_FAIL_CODE);
            setElement(textBoxFCRTDTag, RegisterNamesFC.ANALOG_RTD_TAG);
            setElement(textBoxFCRTDLowLimit, RegisterNamesFC.ANALOG_RTD_LO);
            setElement(textBoxFCRTDHighLimit, RegisterNamesFC.ANALOG_RTD_HI);
            setElement(textBoxFCRTDValuMaintenance, RegisterNamesFC.ANALOG_RTD_MAINTAINS);
            if (_appConfig.flowComputerID == Dynacom.FlowComputer.FLOW_PRO)
            {
                setElement(textBoxFCTemperatureCoeffRTD, RegisterNamesFC.RTD_TF_COEFF);
            }
            // RTD_OR_ANALOG_IN is written on every call, not only when `fill` is true. ELITE_EXP
            // gets 0 and every other model gets 1, so opening this form changes the stored
            // configuration by itself.
            if (_appConfig.flowComputerID == Dynacom.FlowComputer.ELITE_EXP)
            {
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.RTD_OR_ANALOG_IN.ToString(), 0);
            }
            else
            {
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.RTD_OR_ANALOG_IN.ToString(), 1);
            }
        }
        #endregion
        #region Initialize form for Frequency
        /// <summary>
        /// Only chooses the wiring drawing for the frequency form. It is 7 for ECHART, ECHART_PLUS
        /// and FLOW_PRO, and 8 for ELITE_EXP. No registers are bound here.
        /// </summary>
        private void initializeFormFrequency()
        {
            switch (_appConfig.flowComputerID)
            {
                case Dynacom.FlowComputer.ECHART:
                case Dynacom.FlowComputer.ECHART_PLUS:
                case Dynacom.FlowComputer.FLOW_PRO:
                    LoadDrawingImage(7);
                    break;
                case Dynacom.FlowComputer.ELITE_EXP:
                    LoadDrawingImage(8);
                    break;
            }
        }
        #endregion
        #region Initialize form for Analog out
        /// <summary>
        /// Sets up the analog output form. The order matters: the tag and both range registers are
        /// bound first, and the EPLUS_TS rescaling then overwrites the two range text boxes.
        /// `checkIfPID` runs last to decide whether the PID button is shown.
        /// </summary>
        private void initializeFormAnalogOut()
        {
            switch (_appConfig.flowComputerID)
            {
                case Dynacom.FlowComputer.EPLUS_TS:
                case Dynacom.FlowComputer.ECHART:
                case Dynacom.FlowComputer.ECHART_PLUS:
                case Dynacom.FlowComputer.ELITE_EXP:
                case Dynacom.FlowComputer.FLOW_PRO:
                    LoadDrawingImage(4);
                    break;
            }

            setElement(textBoxTag, RegisterNamesFC.ANALOG_OUT_TAG);
            setElement(textBox4mA, RegisterNamesFC.ANALOG_OUT_MA4);
            setElement(textBox20mA, RegisterNamesFC.ANALOG_OUT_MA20);

            // On EPLUS_TS the stored range values are scaled integers. Calling with `true`
            // converts them into display values after `setElement` has filled the boxes.
            if (_appConfig.flowComputerID == Dynacom.FlowComputer.EPLUS_TS)
            {
                changeElementTypeEPlusTS(true);
            }
            // On ELITE_EXP, showing the analog output form writes 0 to both AO_1_MODE and
            // SWITCH2_ASSIGN. The analog output and switch output 2 share the output, and
            // AO_1_MODE is the register the switch form reads to tick `myCheckBoxSWEnable`.
            if (_appConfig.flowComputerID == Dynacom.FlowComputer.ELITE_EXP)
            {
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AO_1_MODE.ToString(), 0);
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SWITCH2_ASSIGN.ToString(), 0);
            }
            checkIfPID();
        }
        /// <summary>
        /// Converts the EPLUS_TS analog output range between stored register values and the values
        /// shown in `textBox4mA` and `textBox20mA`. The scale factor comes from the current
        /// ANALOG_OUT_ASSIGN value. With `upload` true, stored values are divided by the factor
        /// into the boxes. With `upload` false, box text is multiplied by the factor and written
        /// back. Non-numeric box text makes `Convert.ToDecimal` throw.
        /// </summary>
        private void changeElementTypeEPlusTS(bool upload)
        {
            UInt16 assignment = _appConfig.getUInt16(RegisterNamesFC.ANALOG_OUT_ASSIGN);
            decimal multiplyF = new decimal(1);
            // Assignments 0 to 3 use 10000; 11, 21 and 22 use 1000; 13 uses 100; 12, 23 and 24 use
            // 10. Any other assignment, for example 5, uses 1, so its values pass through
            // unchanged.
            switch (assignment)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    multiplyF = 10000;
                    break;
                case 11:
                case 21:
                case 22:
                    multiplyF = 1000;
                    break;
                case 13:
                    multiplyF = 100;
                    break;
                case 12:
                case 23:
                case 24:
                    multiplyF = 10;
                    break;
                default:
                    multiplyF = 1;
                    break;
            }

            // Example with assignment 11 (factor 1000): a stored 20 mA value of 12500 is shown as
            // 12.5, and saving the text "12.5" writes 12500 back. Both directions must use the
            // same assignment, or the values will be mis-scaled.
            if (upload)
            {
                textBox20mA.myText = (Convert.ToDecimal(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_OUT_MA20.ToString()).valueCFG) / multiplyF).ToString();
                textBox4mA.myText = (Convert.ToDecimal(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_OUT_MA4.ToString()).valueCFG) / multiplyF).ToString();
            }
            else
            {
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_OUT_MA20.ToString(), Convert.ToDecimal(textBox20mA.myText) * multiplyF);
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_OUT_MA4.ToString(), Convert.ToDecimal(textBox4mA.myText) * multiplyF);
            }
        }
        /// <summary>
        /// Shows `buttonConfigurePID` only when the selected assignment key is 1 and the model is
        /// ECHART_PLUS, ECHART or ELITE_EXP. The button is hidden first, so it stays hidden when
        /// the combo is null or has no selection (index -1).
        /// </summary>
        private void checkIfPID()
        {
            buttonConfigurePID.Visibility = Visibility.Hidden;
            if (myComboBoxAssignments != null && myComboBoxAssignments.SelectedIndex > -1)
            {
                if (Convert.ToUInt16(myComboBoxAssignments.SelectedValue) == 1)
                {
                    if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.ECHART || _appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        buttonConfigurePID.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        buttonConfigurePID.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    buttonConfigurePID.Visibility = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Opens the PID dialog modally. It passes the shared configuration by reference and the
        /// analog output tag from `textBoxTag`, and uses this window's owner as the dialog's owner.
        /// </summary>
        private void buttonConfigurePID_Click(object sender, RoutedEventArgs e)
        {
            PIDControl pId = new PIDControl(ref _appConfig, textBoxTag.myText, this.Owner);
            pId.ShowDialog();
        }
        #endregion
        #region Initialize form for Analog Multivariable Temperature Factor
        /// <summary>
        /// Sets up the multivariable temperature factor form. Unlike the per-model forms, it always
        /// loads drawing 0 from the common wiring path, for every model. It binds the fail code,
        /// tag, limits and maintenance value unconditionally.
        /// </summary>
        private void initializeFormAnalogMultivariableTF(bool fill)
        {
            loadDrawingImageFromPath(_appConfig.appParameters.wiringPaths.Common, 0);
            if (fill)
            {
                myComboBoxFailCodeTemperature.ItemsSource = ComboboxDataFailCode();
                myComboBoxFailCodeTemperature.DisplayMemberPath = "MyText";
                myComboBoxFailCodeTemperature.SelectedValuePath = "MyKey";
            }
            setElement(myComboBoxFailCodeTemperature, RegisterNamesFC.MV_TF_FC);
            setElement(textBoxTAGTemperature, RegisterNamesFC.MV_TF_TAG);
            setElement(textBoxLowLimitTemperature, RegisterNamesFC.MULTIVAR_TF_LO);
            setElement(textBoxHighLimitTemperature, RegisterNamesFC.MULTIVAR_TF_HI);
            setElement(textBoxMaintenanceTemperature, RegisterNamesFC.MULTIVAR_TF_MAINT);
           
        }
        #endregion
        #region Initialize form for Analog Multivariable Pressure Factor
        /// <summary>
        /// Sets up the multivariable pressure factor form in the same way as the temperature form:
        /// common drawing 0, combo filled only when `fill` is true, and the five MV_PF and
        /// MULTIVAR_PF registers bound for every model.
        /// </summary>
        private void initializeFormAnalogMultivariablePF(bool fill)
        {
            loadDrawingImageFromPath(_appConfig.appParameters.wiringPaths.Common, 0);
            if (fill)
            {
                myComboBoxFailCodePressure.ItemsSource = ComboboxDataFailCode();
                myComboBoxFailCodePressure.DisplayMemberPath = "MyText";
                myComboBoxFailCodePressure.SelectedValuePath = "MyKey";
            }
            setElement(myComboBoxFailCodePressure, RegisterNamesFC.MV_PF_FC);
            setElement(textBoxTAGPressure, RegisterNamesFC.MV_PF_TAG);
            setElement(textBoxLowLimitPressure, RegisterNamesFC.MULTIVAR_PF_LO);
            setElement(textBoxHighLimitPressure, RegisterNamesFC.MULTIVAR_PF_HI);
            setElement(textBoxMaintenancePressure, RegisterNamesFC.MULTIVAR_PF_MAINT);
           
        }
        #endregion
        #region Initialize form for Analog multivariable Density (DP) factor
        /// <summary>
        /// Sets up the multivariable DP factor form. It follows the same pattern with the MV_DP and
        /// MULTIVAR_DP registers and the common drawing 0.
        /// </summary>
        private void initializeFormAnalogMultivariableDP(bool fill)
        {
            loadDrawingImageFromPath(_appConfig.appParameters.wiringPaths.Common, 0);
            if (fill)
            {
                myComboBoxFailCodeDP.ItemsSource = ComboboxDataFailCode();
                myComboBoxFailCodeDP.DisplayMemberPath = "MyText";
                myComboBoxFailCodeDP.SelectedValuePath = "MyKey";
            }
            setElement(myComboBoxFailCodeDP, RegisterNamesFC.MV_DP_FC);
            setElement(textBoxTAGDP, RegisterNamesFC.MV_DP_TAG);
            setElement(textBoxLowLimitDP, RegisterNamesFC.MULTIVAR_DP_LO);
            setElement(textBoxHighLimitDP, RegisterNamesFC.MULTIVAR_DP_HI);
            setElement(textBoxMaintenanceDP, RegisterNamesFC.MULTIVAR_DP_MAINT);
           
        }
        #endregion

        #region Initialize form for Switch outputs
        /// <summary>
        /// Sets up the switch output form. Both assignment combos, both pulse values and the pulse
        /// width are bound for every model. ELITE_EXP also gets the enable check box, read from
        /// AO_1_MODE. The sinking/sourcing choice is bound only for models other than ECHART and
        /// ELITE.
        /// </summary>
        private void initializeFormSwitch(bool fill)
        {
            switch (_appConfig.flowComputerID)
            {
                case Dynacom.FlowComputer.EPLUS_TS:
                case Dynacom.FlowComputer.ECHART:
                case Dynacom.FlowComputer.ECHART_PLUS:
                case Dynacom.FlowComputer.ELITE_EXP:
                case Dynacom.FlowComputer.FLOW_PRO:
                    LoadDrawingImage(6);
                    break;
            }

            if (fill)
            {
                // The two combos get different lists, built by `ComboboxDataSwitch` with arguments
                // 0 and 1.
                comboBoxSW1Ass.ItemsSource = ComboboxDataSwitch(0);
                comboBoxSW1Ass.DisplayMemberPath = "MyText";
                comboBoxSW1Ass.SelectedValuePath = "MyKey";
                comboBoxSW2Ass.ItemsSource = ComboboxDataSwitch(1);
                comboBoxSW2Ass.DisplayMemberPath = "MyText";
                comboBoxSW2Ass.SelectedValuePath = "MyKey";
            }
            setElement(comboBoxSW1Ass, RegisterNamesFC.SWITCH1_ASSIGN);
            setElement(comboBoxSW2Ass, RegisterNamesFC.SWITCH2_ASSIGN);
            setElement(textBoxFCPulse1, RegisterNamesFC.CFG_7_PULSE_1);
            setElement(textBoxFCPulse2, RegisterNamesFC.CFG_7_PULSE_2);
            setElement(textBoxFCPulseWitdh, RegisterNamesFC.PULSE_WIDTH);

            
            if (_appConfig.flowComputerID == Dynacom.FlowComputer.ELITE_EXP)
            {
                // The check box mirrors AO_1_MODE: a value of 1 ticks it, and any other value
                // clears it. `Convert.ToUInt16` throws if the stored string is not a number in the
                // 0 to 65535 range.
                UInt16 tmpWord = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.AO_1_MODE.ToString()).valueStringCFG);
                if (tmpWord == 1)
                {
                    myCheckBoxSWEnable.IsChecked = true;
                }
                else
                {
                    myCheckBoxSWEnable.IsChecked = false;
                }
            }
            if (_appConfig.flowComputerID != FlowComputer.ECHART && _appConfig.flowComputerID != FlowComputer.ELITE)
            {
                // Only the sinking button is bound to SW_WIRING, and sourcing is set to its
                // opposite. If the sinking state is null, negating it also gives null.
                setElement(myRadioButtonSinking, RegisterNamesFC.SW_WIRING);
                myRadioButtonSourcing.IsChecked = !myRadioButtonSinking.IsChecked;
            }
            else
            {
                // ECHART and ELITE have no wiring choice, so the whole grid is hidden instead of
                // bound.
                this.swWiringGrid.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        /// <summary>
        /// Runs on every change of switch 1's assignment, including changes made by this handler
        /// itself. It refreshes the pulse width captions first, even when nothing is selected. On
        /// ECHART_PLUS and FLOW_PRO it then blocks or confirms an assignment that would clash with
        /// a meter using this switch as a frequency input. Key 55 is the one assignment that passes
        /// both checks.
        /// </summary>
        private void comboBoxSW1Ass_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            setPulseWidthlook();
            if (comboBoxSW1Ass.SelectedValue != null)
            {
                if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                {
                    // This case applies when FLOW_EQ_TYPE is 2 and AGA7_FREQ_IO is 1. The main
                    // meter then owns this input, so any key other than 55 is refused without a
                    // choice. The selection is reset to index 36, and setting it raises this
                    // handler again.
                    if (_appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) == 2 && _appConfig.getUInt16(RegisterNamesFC.AGA7_FREQ_IO) == 1 && Convert.ToInt32(comboBoxSW1Ass.SelectedValue) != 55)
                    {
                        MessageBox.Show("Your Main Meter is assigned as Frequency Input 2.\r\nYou cannot assign this meter to something else.\r\nIf you want to change the assignment, you need to change Main Meter Settings!",
                                               "WARNING",
                                               MessageBoxButton.OK,
                                               MessageBoxImage.Exclamation);
                        comboBoxSW1Ass.SelectedIndex = 36;

                    }
                    else if (_appConfig.getInt16(RegisterNamesFC.AUX1_FREQ_IO) == 2 || _appConfig.getInt16(RegisterNamesFC.AUX2_FREQ_IO) == 2)
                    {
                        
                        if (Convert.ToInt32(comboBoxSW1Ass.SelectedValue) != 55)
                        {
                            if (MessageBox.Show("Auxiliary meter is assigned as Frequency Input!\r\nIf you continue Auxiliary meter will be assigned as \"None\"\r\nDo you want to continue?",
                                               "WARNING",
                                               MessageBoxButton.YesNoCancel,
                                               MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                            {
                                // Each auxiliary register is checked on its own, so if both hold 2
                                // both are cleared, and a register holding some other value is
                                // left alone.
                                if (_appConfig.getInt16(RegisterNamesFC.AUX1_FREQ_IO) == 2)
                                {
                                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX1_FREQ_IO.ToString(), 0);
                                }
                                if (_appConfig.getInt16(RegisterNamesFC.AUX2_FREQ_IO) == 2)
                                {
                                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX2_FREQ_IO.ToString(), 0);
                                }
                            }
                            else
                            {
                                comboBoxSW1Ass.SelectedIndex = 36;
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Chooses the caption and unit for the pulse width field. If either switch's assignment
        /// key is 35, the field reads as a momentary period in seconds; otherwise it is a pulse
        /// width in milliseconds. A null selection converts to 0, so an empty combo counts as not
        /// 35.
        /// </summary>
        private void setPulseWidthlook()
        {
            if (_appConfig.flowComputerID != Dynacom.FlowComputer.EPLUS_TS || _appConfig.flowComputerID != Dynacom.FlowComputer.ELITE_EXP)
            {
                if (Convert.ToUInt16(comboBoxSW1Ass.SelectedValue) == 35 || Convert.ToUInt16(comboBoxSW2Ass.SelectedValue) == 35)
                {
                    labelPulseWidth.Content = "Momentary Switch Out Period";
                    labelUnit.Content = "[ Seconds ]";
                }
                else
                {
                    labelPulseWidth.Content = "Pulse Width";
                    labelUnit.Content = "[ Milliseconds ]";
                }
            }
        }
        /// <summary>
        /// Writes the ELITE_EXP switch enable state back to AO_1_MODE. When the box is ticked, 1 is
        /// written and the register is recorded with `addAdditionalRegister`. When it is cleared,
        /// the register is recorded and set to 0 only if it held 1 before, so an already-zero value
        /// is not recorded again.
        /// </summary>
        private void setUserDefinedValuesSW()
        {
            if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
                // The old value is read before any write, because the unticked branch needs it to
                // tell whether anything changed.
                UInt16 tmpWord = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.AO_1_MODE.ToString()).valueStringCFG);
                if (myCheckBoxSWEnable.IsChecked == true)
                {
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AO_1_MODE.ToString(), 1);
                    addAdditionalRegister(RegisterNamesFC.AO_1_MODE.ToString());
                }
                else
                {
                    if (tmpWord == 1)
                    {
                        this.addAdditionalRegister(RegisterNamesFC.AO_1_MODE.ToString());
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AO_1_MODE.ToString(), 0);
                    }
                }
            }
        }
        /// <summary>
        /// Ticking the switch 2 enable box on ELITE_EXP asks for confirmation, because this output
        /// is shared with the analog output. Yes records ANALOG_OUT_ASSIGN and sets it to 0. No or
        /// Cancel untick the box again. Unticking, or any other model, does nothing here; AO_1_MODE
        /// itself is written later by `setUserDefinedValuesSW`.
        /// </summary>
        private void myCheckBoxSWEnable_Click(object sender, RoutedEventArgs e)
        {
            if (myCheckBoxSWEnable.IsChecked == true && _appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
                if (MessageBox.Show("Switch Output 2 is shared output with Analog Output. If you enable the Switch Output 2, Analog Output will be disabled!.\r\nDo you want to enable Switch Output 2?",
                                     "WARNING",
                                     MessageBoxButton.YesNoCancel,
                                     MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    addAdditionalRegister(RegisterNamesFC.ANALOG_OUT_ASSIGN.ToString());
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_OUT_ASSIGN.ToString(), 0);
                }
                else
                {
                    myCheckBoxSWEnable.IsChecked = false;
                }
            }
        }
        #endregion

        #region Initialize form for status
        /// <summary>
        /// Sets up the status form. Combo 1 always gets a list when `fill` is true. ECHART_PLUS
        /// binds four status assignments and ticks check boxes 2 to 4 from the analog input 1 to 3
        /// modes. ELITE_EXP uses combos 2 and 3 and the analog input 5 and 6 modes. FLOW_PRO,
        /// ECHART and EPLUS_TS bind combo 1 only. Any other model binds nothing.
        /// </summary>
        private void initializeFormStatus(bool fill)
        {
            if (fill)
            {
                comboBoxStatusAss1.ItemsSource = ComboboxDataStatusAssignment(1);
                comboBoxStatusAss1.DisplayMemberPath = "MyText";
                comboBoxStatusAss1.SelectedValuePath = "MyKey";
            }
            switch (_appConfig.flowComputerID)
            {
                case Dynacom.FlowComputer.ECHART_PLUS:
                    LoadDrawingImage(5);
                    // Each check box is ticked only when its mode register holds exactly 2.
                    // Example: ANALOG_IN2_MODE = 2 ticks `myCheckBoxAss3`, and 0 or 1 clears it.
                    // The register strings must parse as UInt16, or `Convert` throws.
                    UInt16 index2 = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_IN1_MODE.ToString()).valueStringCFG);
                    UInt16 index3 = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_IN2_MODE.ToString()).valueStringCFG);
                    UInt16 index4 = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_IN3_MODE.ToString()).valueStringCFG);
                    if (index2 == 2)
                    {
                        myCheckBoxAss2.IsChecked = true;
                    }
                    else
                    {
                        myCheckBoxAss2.IsChecked = false;
                    }
                    if (index3 == 2)
                    {
                        myCheckBoxAss3.IsChecked = true;
                    }
                    else
                    {
                        myCheckBoxAss3.IsChecked = false;
                    }
                    if (index4 == 2)
                    {
                        myCheckBoxAss4.IsChecked = true;
                    }
                    else
                    {
                        myCheckBoxAss4.IsChecked = false;
                    }

                    if (fill)
                    {
                        // On ECHART_PLUS each extra combo gets its own list, built with arguments
                        // 2, 3 and 4.
                        comboBoxStatusAss2.ItemsSource = ComboboxDataStatusAssignment(2);
                        comboBoxStatusAss2.DisplayMemberPath = "MyText";
                        comboBoxStatusAss2.SelectedValuePath = "MyKey";
                        comboBoxStatusAss3.ItemsSource = ComboboxDataStatusAssignment(3);
                        comboBoxStatusAss3.DisplayMemberPath = "MyText";
                        comboBoxStatusAss3.SelectedValuePath = "MyKey";
                        comboBoxStatusAss4.ItemsSource = ComboboxDataStatusAssignment(4);
                        comboBoxStatusAss4.DisplayMemberPath = "MyText";
                        comboBoxStatusAss4.SelectedValuePath = "MyKey";
                    }
                    setElement(comboBoxStatusAss1, RegisterNamesFC.STATUS_ASSIGN);
                    setElement(comboBoxStatusAss2, RegisterNamesFC.STATUS2_ASSIGN);
                    setElement(comboBoxStatusAss3, RegisterNamesFC.STATUS3_ASSIGN);
                    setElement(comboBoxStatusAss4, RegisterNamesFC.STATUS4_ASSIGN);
                    break;
                case Dynacom.FlowComputer.FLOW_PRO:
                    LoadDrawingImage(5);
                    setElement(comboBoxStatusAss1, RegisterNamesFC.STATUS_ASSIGN);
                    break;
                case Dynacom.FlowComputer.ECHART:
                    LoadDrawingImage(5);
                    setElement(comboBoxStatusAss1, RegisterNamesFC.STATUS_ASSIGN);
                    break;
                case Dynacom.FlowComputer.EPLUS_TS:
                    LoadDrawingImage(5);
                    setElement(comboBoxStatusAss1, RegisterNamesFC.STATUS_ASSIGN);
                    break;
                case Dynacom.FlowComputer.ELITE_EXP:
                    LoadDrawingImage(5);
                    // On ELITE_EXP the check boxes follow ANALOG_IN5_MODE and ANALOG_IN6_MODE.
                    // Those are the registers that `initializeFormAnalog5` and
                    // `initializeFormAnalog6` set to 0, so the boxes come up cleared after either
                    // of those forms has run.
                    UInt16 tmp1 = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_IN5_MODE.ToString()).valueStringCFG);
                    UInt16 tmp2 = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_IN6_MODE.ToString()).valueStringCFG);
                    if (tmp1 == 2)
                    {
                        myCheckBoxAss2.IsChecked = true;
                    }
                    else
                    {
                        myCheckBoxAss2.IsChecked = false;
                    }
                    if (tmp2 == 2)
                    {
                        myCheckBoxAss3.IsChecked = true;
                    }
                    else
                    {
                        myCheckBoxAss3.IsChecked = false;
                    }

                    if (fill)
                    {
                        // Here both extra combos use the list built with argument 1, the same as
                        // combo 1.
                        comboBoxStatusAss2.ItemsSource = ComboboxDataStatusAssignment(1);
                        comboBoxStatusAss2.DisplayMemberPath = "MyText";
                        comboBoxStatusAss2.SelectedValuePath = "MyKey";
                        comboBoxStatusAss3.ItemsSource = ComboboxDataStatusAssignment(1);
                        comboBoxStatusAss3.DisplayMemberPath = "MyText";
                        comboBoxStatusAss3.SelectedValuePath = "MyKey";
                    }
                    // On ELITE_EXP, combo 1 is left unbound. The visible status fields are combos
                    // 2 and 3, tied to STATUS_ASSIGN and STATUS2_ASSIGN respectively.
                    setElement(comboBoxStatusAss2, RegisterNamesFC.STATUS_ASSIGN);
                    setElement(comboBoxStatusAss3, RegisterNamesFC.STATUS2_ASSIGN);
                    break;
            }
        }
        #endregion
    }
}
