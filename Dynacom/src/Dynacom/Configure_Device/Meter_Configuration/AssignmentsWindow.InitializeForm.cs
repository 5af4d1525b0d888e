/*
 * Builds the meter assignment window for the current meter type and flow computer model. It fills
 * the shared combo boxes, binds the assignment, units, alarm and system-unit controls to
 * flow-computer registers, and reads the stored assignment code. chooseInitialization then uses
 * the meter type, or that code, to pick the input-specific sub-form, after calling
 * removeElementExcept with the group the first bindings were made with. Each analog-input sub-form
 * picks a drawing index, optionally fills its combo boxes and binds its controls to the ANALOG_INn
 * registers; which controls get bound depends on the flow computer. The three SelectionChanged
 * handlers switch the scaling labels between a 1 to 5 V range and a 4 to 20 mA range, based on the
 * input-type combo's index.
 */
using System.Windows;
using System.Windows.Controls;
using Tools_WPF;
using Logger;
using Dynacom.BasicClasses;
using System.Windows.Threading;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// Interaction logic for AssignmentsWindow.xaml
    /// </summary>
    public partial class AssignmentsWindow : WindowBase
    {
        /// <summary>
        /// Initializes the form elements with the given data
        /// </summary>
        /// <param name="fill">Indicates if the form elements will fill
        /// with information or not</param>
        internal override void initializeForm(bool fill)
        {
            // Holds the assignment code read for the current meter type. It stays 0 for meter
            // types that have no case in the switch below, such as SWITCH and STATUS;
            // chooseInitialization routes those by meter type before it looks at the code.
            ushort initial = 0;

            // clearElements runs before every setElement call below, whatever the value of fill.
            clearElements(); 

            // When fill is false, the combo boxes keep whatever ItemsSource and member paths they
            // already have, and only their selections are set again further down.
            if (fill)
            {
                // Each combo box displays the MyText property of its items and exposes the MyKey
                // property as SelectedValue. This is why the ECHART branches below can select an
                // entry by writing the key 10 to SelectedValue.
                myComboBoxAssignments.ItemsSource = ComboboxDataAssignments();
                myComboBoxAssignments.DisplayMemberPath = "MyText";
                myComboBoxAssignments.SelectedValuePath = "MyKey";

                // The secondary-units combo only gets a list for PRESSURE and MAIN_METER_DP. These
                // are the same two meter types whose cases below bind it to a units register
                // (PRESSURE_UNITS or DP_UNITS).
                if (_meterType == MeterTypeForAssignment.PRESSURE)
                {
                    myComboBoxSecondaryUnits.ItemsSource = ComboboxDataPressureUnits();
                    myComboBoxSecondaryUnits.DisplayMemberPath = "MyText";
                    myComboBoxSecondaryUnits.SelectedValuePath = "MyKey";
                }

                if (_meterType == MeterTypeForAssignment.MAIN_METER_DP)
                {
                    myComboBoxSecondaryUnits.ItemsSource = ComboboxDataDPUnits();
                    myComboBoxSecondaryUnits.DisplayMemberPath = "MyText";
                    myComboBoxSecondaryUnits.SelectedValuePath = "MyKey";
                }

                // The system-units list is filled for every meter type; it feeds the US_OR_METRIC
                // binding, or the fixed first entry on EPLUS_TS.
                myComboBoxSystemUnits.ItemsSource = MyComboBoxDataSystemUnits();
                myComboBoxSystemUnits.DisplayMemberPath = "MyText";
                myComboBoxSystemUnits.SelectedValuePath = "MyKey";
            }

            // Each case binds the assignment combo to the register that holds this meter type's
            // input assignment, passing _dontRemoveGroup. It also reads the same register into
            // initial, which chooseInitialization uses to open the matching sub-form.
            switch (_meterType)
            {
                case MeterTypeForAssignment.TEMPERATURE:
                    // On ECHART the temperature assignment is not read from the device: key 10 is
                    // selected, initial is set to 10, and the break inside the if skips the
                    // TF_ASSIGN binding. In chooseInitialization, code 10 with TEMPERATURE leads
                    // to initializeFormAnalogMultivariableTF.
                    if (_appConfig.flowComputerID == FlowComputer.ECHART)
                    {
                        myComboBoxAssignments.SelectedValue = 10;
                        initial = 10;
                        break;
                    }
                    setElement(myComboBoxAssignments, RegisterNamesFC.TF_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.TF_ASSIGN);
                    break;
                case MeterTypeForAssignment.M1_TEMPERATURE:
                    setElement(myComboBoxAssignments, RegisterNamesFC.M1_TF_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.M1_TF_ASSIGN);
                    break;
                case MeterTypeForAssignment.M2_TEMPERATURE:
                    setElement(myComboBoxAssignments, RegisterNamesFC.M2_TF_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.M2_TF_ASSIGN);
                    break;
                case MeterTypeForAssignment.M3_TEMPERATURE:
                    setElement(myComboBoxAssignments, RegisterNamesFC.M3_TF_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.M3_TF_ASSIGN);
                    break;
                case MeterTypeForAssignment.M4_TEMPERATURE:
                    setElement(myComboBoxAssignments, RegisterNamesFC.M4_TF_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.M4_TF_ASSIGN);
                    break;
                // PRESSURE uses the same ECHART rule as TEMPERATURE: a fixed code 10, which leads
                // to the multivariable PF form. Here, though, the PRESSURE_UNITS binding after the
                // if/else runs for every flow computer, ECHART included.
                case MeterTypeForAssignment.PRESSURE:
                    if (_appConfig.flowComputerID == FlowComputer.ECHART)
                    {
                        myComboBoxAssignments.SelectedValue = 10;
                        initial = 10;
                    }
                    else
                    {
                        setElement(myComboBoxAssignments, RegisterNamesFC.PF_ASSIGN, _dontRemoveGroup);
                        initial = _appConfig.getUInt16(RegisterNamesFC.PF_ASSIGN);
                    }
                    setElement(myComboBoxSecondaryUnits, RegisterNamesFC.PRESSURE_UNITS, _dontRemoveGroup);
                    break;
                case MeterTypeForAssignment.M1_PRESSURE:
                    setElement(myComboBoxAssignments, RegisterNamesFC.M1_PF_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.M1_PF_ASSIGN);
                    break;
                case MeterTypeForAssignment.M2_PRESSURE:
                    setElement(myComboBoxAssignments, RegisterNamesFC.M2_PF_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.M2_PF_ASSIGN);
                    break;
                case MeterTypeForAssignment.M3_PRESSURE:
                    setElement(myComboBoxAssignments, RegisterNamesFC.M3_PF_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.M3_PF_ASSIGN);
                    break;
                case MeterTypeForAssignment.M4_PRESSURE:
                    setElement(myComboBoxAssignments, RegisterNamesFC.M4_PF_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.M4_PF_ASSIGN);
                    break;
                case MeterTypeForAssignment.BSW:
                    setElement(myComboBoxAssignments, RegisterNamesFC.BSW_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.BSW_ASSIGN);
                    break;
                case MeterTypeForAssignment.M3_BSW:
                    setElement(myComboBoxAssignments, RegisterNamesFC.M3_BSW_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.M3_BSW_ASSIGN);
                    break;
                // MAIN_METER_DP follows the PRESSURE pattern: code 10 on ECHART leads to
                // initializeFormAnalogMultivariableDP, and the DP_UNITS binding runs in either
                // branch.
                case MeterTypeForAssignment.MAIN_METER_DP:
                    if (_appConfig.flowComputerID == FlowComputer.ECHART)
                    {
                        myComboBoxAssignments.SelectedValue = 10;
                        initial = 10;
                    }
                    else
                    {
                        setElement(myComboBoxAssignments, RegisterNamesFC.DP_ASSIGN, _dontRemoveGroup);
                        initial = _appConfig.getUInt16(RegisterNamesFC.DP_ASSIGN);
                    }
                    setElement(myComboBoxSecondaryUnits, RegisterNamesFC.DP_UNITS, _dontRemoveGroup);
                    break;
                case MeterTypeForAssignment.M1_MAIN_METER_DP:
                    setElement(myComboBoxAssignments, RegisterNamesFC.M1_DP_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.M1_DP_ASSIGN);
                    break;
                case MeterTypeForAssignment.M2_MAIN_METER_DP:
                    setElement(myComboBoxAssignments, RegisterNamesFC.M2_DP_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.M2_DP_ASSIGN);
                    break;
                // The frequency meter type reads AGA7_FREQ_IO rather than an *_ASSIGN register,
                // and chooseInitialization sends it straight to initializeFormFrequency.
                case MeterTypeForAssignment.MAIN_METER_FRQ:
                    setElement(myComboBoxAssignments, RegisterNamesFC.AGA7_FREQ_IO, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.AGA7_FREQ_IO);
                    break;
                case MeterTypeForAssignment.SPARE1:
                    setElement(myComboBoxAssignments, RegisterNamesFC.SPARE1_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.SPARE1_ASSIGN);
                    break;
                case MeterTypeForAssignment.SPARE2:
                    setElement(myComboBoxAssignments, RegisterNamesFC.SPARE2_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.SPARE2_ASSIGN);
                    break;
                case MeterTypeForAssignment.SPARE3:
                    setElement(myComboBoxAssignments, RegisterNamesFC.SPARE3_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.SPARE3_ASSIGN);
                    break;
                case MeterTypeForAssignment.SPARE4:
                    setElement(myComboBoxAssignments, RegisterNamesFC.SPARE4_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.SPARE4_ASSIGN);
                    break;
                case MeterTypeForAssignment.ANALOG_OUTPUT:
                    setElement(myComboBoxAssignments, RegisterNamesFC.ANALOG_OUT_ASSIGN, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.ANALOG_OUT_ASSIGN);
                    break;
                case MeterTypeForAssignment.AUXILIARY_1:
                    // On ECHART the first auxiliary entry is chosen by index rather than by key,
                    // and the break skips the AUX1_FREQ_IO binding.
                    if (_appConfig.flowComputerID == FlowComputer.ECHART)
                    {
                        myComboBoxAssignments.SelectedIndex = 0;
                        initial = 1;
                        break;
                    }
                    setElement(myComboBoxAssignments, RegisterNamesFC.AUX1_FREQ_IO, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.AUX1_FREQ_IO);
                    break;
                case MeterTypeForAssignment.AUXILIARY_2:
                    setElement(myComboBoxAssignments, RegisterNamesFC.AUX2_FREQ_IO, _dontRemoveGroup);
                    initial = _appConfig.getUInt16(RegisterNamesFC.AUX2_FREQ_IO);
                    break;
            }

            // The alarm checkbox and the system-units combo are bound for every meter type, also
            // with _dontRemoveGroup.
            setElement(myCheckBoxDisableAlarms, RegisterNamesFC.DISABLE_ALARMS, _dontRemoveGroup);

            // EPLUS_TS gets no US_OR_METRIC binding. Instead the first system-units entry is shown
            // and the combo is locked against both selection and typing.
            if (_appConfig.flowComputerID != FlowComputer.EPLUS_TS)
                setElement(myComboBoxSystemUnits, RegisterNamesFC.US_OR_METRIC, _dontRemoveGroup);
            else
            {
                myComboBoxSystemUnits.SelectedIndex = 0;
                myComboBoxSystemUnits.IsEnabled = false;
                myComboBoxSystemUnits.IsEditable = false;
            }

            // This call has to come after the switch, since it needs initial. It calls
            // removeElementExcept(_dontRemoveGroup), so every binding made above with that group
            // comes before the removal, and the sub-form bindings come after it.
            chooseInitialization(initial);

            // chooseTab and setSecondaryUnits run after the sub-form step on every path, including
            // paths where no sub-form is chosen.
            chooseTab();

            setSecondaryUnits();
        }

        /// <summary>
        /// Picks the input-specific sub-form. The frequency, analog output, switch, status and
        /// auxiliary meter types are chosen by meter type; all others are chosen by the assignment
        /// code. Every sub-form call here that takes a fill flag passes true, so those sub-forms
        /// refill their combo boxes whatever fill initializeForm received.
        /// </summary>
        private void chooseInitialization(ushort initial)
        {
            // Called with the group used for the assignment, units and alarm bindings in
            // initializeForm. The analog-input sub-forms in this file bind their controls without
            // a group argument, after this call.
            removeElementExcept(_dontRemoveGroup);

            // Image index 0 is loaded for these five models before the sub-form is chosen. The
            // analog-input methods then load their own index (8, 3 or 9) for most of the same
            // models. ECHART gets no image here.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    LoadDrawingImage(0);
                    break;
            }

            // These meter types return early, so the assignment code in initial has no effect on
            // which sub-form they get.
            if (_meterType == MeterTypeForAssignment.MAIN_METER_FRQ)
            {
                initializeFormFrequency();
                return;
            }
            if (_meterType == MeterTypeForAssignment.ANALOG_OUTPUT)
            {
                initializeFormAnalogOut();
                return;
            }
            if (_meterType == MeterTypeForAssignment.SWITCH)
            {
                initializeFormSwitch(true);
                return;
            }
            if (_meterType == MeterTypeForAssignment.STATUS)
            {
                initializeFormStatus(true);
                return;
            }
            if (_meterType == MeterTypeForAssignment.AUXILIARY_1 ||
                _meterType == MeterTypeForAssignment.AUXILIARY_2)
            {
                initializeFormAuxiliary();
                return;
            }

            // Codes above 12 match no case, so, like code 0, they leave the form without a
            // sub-form.
            switch (initial)
            {
                case 0: //None
                    break;
                // Code 1 opens the RTD form on ELITE and the first analog input on every other
                // model, so initializeFormAnalog1 is never reached on ELITE from here.
                case 1: //Analog in 1
                    if (_appConfig.flowComputerID == FlowComputer.ELITE)
                        initializeFormAnalogRTD(true);
                    else
                        initializeFormAnalog1(true);
                    break;
                case 2: //Analog in 2
                    initializeFormAnalog2(true);
                    break;
                case 3: //Analog in 3
                    initializeFormAnalog3(true);
                    break;
                // Codes 4 and 5 depend on the model. On ELITE_EXP they open analog inputs 4 and 5;
                // elsewhere code 4 opens the RTD form and code 5 opens analog input 4. For
                // example, code 5 on FLOW_PRO calls initializeFormAnalog4.
                case 4: //Analog in 4
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        initializeFormAnalog4(true);
                    else
                        initializeFormAnalogRTD(true);
                    break;
                case 5:
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        initializeFormAnalog5(true);
                    else
                        initializeFormAnalog4(true);
                    break;
                case 6:
                    initializeFormAnalog6(true);
                    break;
                case 7: //RDT_B
                    initializeFormAnalogRTD(true);
                    break;
                // Codes 8 and 9 open no sub-form for any meter type.
                case 8: //ANALOG_COLUMN_1
                case 9: //ANALOG_COLUMN_2
                    break;
                // Code 10 picks the multivariable form by measured quantity: temperature types get
                // TF, pressure types get PF, and the DP and spare types get DP. BSW types get no
                // sub-form.
                case 10: //ANALOG_COLUMN_3:
                    switch (_meterType)
                    {
                        case MeterTypeForAssignment.TEMPERATURE:
                        case MeterTypeForAssignment.M1_TEMPERATURE:
                        case MeterTypeForAssignment.M2_TEMPERATURE:
                        case MeterTypeForAssignment.M3_TEMPERATURE:
                        case MeterTypeForAssignment.M4_TEMPERATURE:
                            initializeFormAnalogMultivariableTF(true);
                            break;
                        case MeterTypeForAssignment.PRESSURE:
                        case MeterTypeForAssignment.M1_PRESSURE:
                        case MeterTypeForAssignment.M2_PRESSURE:
                        case MeterTypeForAssignment.M3_PRESSURE:
                        case MeterTypeForAssignment.M4_PRESSURE:
                            initializeFormAnalogMultivariablePF(true);
                            break;
                        case MeterTypeForAssignment.MAIN_METER_DP:
                        case MeterTypeForAssignment.M1_MAIN_METER_DP:
                        case MeterTypeForAssignment.M2_MAIN_METER_DP:
                        case MeterTypeForAssignment.SPARE1:
                        case MeterTypeForAssignment.SPARE2:
                        case MeterTypeForAssignment.SPARE3:
                        case MeterTypeForAssignment.SPARE4:
                            initializeFormAnalogMultivariableDP(true);
                            break;
                        case MeterTypeForAssignment.BSW:
                        case MeterTypeForAssignment.M3_BSW:
                            break;
                        case MeterTypeForAssignment.MAIN_METER_FRQ:
                        case MeterTypeForAssignment.SWITCH:
                            break;
                    }
                    break;
                // Codes 11 and 12 open a sub-form only for the spare meter types, with 11 giving
                // the multivariable PF form and 12 the TF form; any other meter type gets none.
                case 11: //ANALOG_COLUMN_4:
                    if (_meterType == MeterTypeForAssignment.SPARE1 ||
                        _meterType == MeterTypeForAssignment.SPARE2 ||
                        _meterType == MeterTypeForAssignment.SPARE3 ||
                        _meterType == MeterTypeForAssignment.SPARE4)
                        initializeFormAnalogMultivariablePF(true);
                    break;
                case 12:
                    if (_meterType == MeterTypeForAssignment.SPARE1 ||
                        _meterType == MeterTypeForAssignment.SPARE2 ||
                        _meterType == MeterTypeForAssignment.SPARE3 ||
                        _meterType == MeterTypeForAssignment.SPARE4)
                        initializeFormAnalogMultivariableTF(true);
                    break;
            }
        }

        /// <summary>
        /// Sets up the first analog input: it hides the temperature-coefficient row, loads a
        /// drawing for the model, optionally fills three combo boxes, then binds the A1 controls to
        /// the ANALOG_IN1 registers. Only EPLUS_TS, ECHART_PLUS, FLOW_PRO and ELITE_EXP have
        /// binding branches; on other models the controls are left unbound.
        /// </summary>
        private void initializeFormAnalog1(bool fill)
        {
            // The row is collapsed at the start of each call, and only the FLOW_PRO branch below
            // makes it visible again.
            stackPanelTFCoeff.Visibility = Visibility.Collapsed;
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    LoadDrawingImage(8);
                    break;
                case FlowComputer.ELITE:
                    LoadDrawingImage(3);
                    break;
                case FlowComputer.ELITE_EXP:
                    LoadDrawingImage(9);
                    break;
            }

            // The ComboboxData lists are rebuilt only when fill is true; chooseInitialization
            // always passes true.
            if (fill)
            {
                comboBoxA1FailCode.ItemsSource = ComboboxDataFailCode();
                comboBoxA1FailCode.DisplayMemberPath = "MyText";
                comboBoxA1FailCode.SelectedValuePath = "MyKey";

                comboBoxA1InputType.ItemsSource = ComboboxDataInputType();
                comboBoxA1InputType.DisplayMemberPath = "MyText";
                comboBoxA1InputType.SelectedValuePath = "MyKey";

                // The argument 2 matches STATUS2_ASSIGN, the register this combo is bound to on
                // ECHART_PLUS. The second and third inputs use 3 and 4 in the same way.
                comboBoxA1StatusAssignments.ItemsSource = ComboboxDataStatusAssignment(2);
                comboBoxA1StatusAssignments.DisplayMemberPath = "MyText";
                comboBoxA1StatusAssignments.SelectedValuePath = "MyKey";
            }

            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    // Index 1 fixes the input as a current input, since the SelectionChanged
                    // handler shows the 4 mA and 20 mA labels for any index other than 0. The mode
                    // register is not bound, and disabling the combo stops the user from changing
                    // it.
                    comboBoxA1InputType.SelectedIndex = 1;
                    comboBoxA1InputType.IsEnabled = false;
                    setElement(comboBoxA1FailCode, RegisterNamesFC.ANALOG_IN1_FAIL_CODE);
                    setElement(textBoxFCA1Tag, RegisterNamesFC.ANALOG_IN1_TAG);
                    setElement(textBoxFCA1Valu4MA, RegisterNamesFC.ANALOG_IN1_4MA);
                    setElement(textBoxFCA1Valu20MA, RegisterNamesFC.ANALOG_IN1_20MA);
                    setElement(textBoxFCA1LowLimit, RegisterNamesFC.ANALOG_IN1_LO);
                    setElement(textBoxFCA1HighLimit, RegisterNamesFC.ANALOG_IN1_HI);
                    setElement(textBoxFCA1ValuMaintenance, RegisterNamesFC.ANALOG_IN1_MAINTAINS);
                    break;
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    // The combo is enabled explicitly because the EPLUS_TS and ELITE_EXP branches
                    // leave it disabled. On these two models the input type comes from
                    // ANALOG_IN1_MODE.
                    comboBoxA1InputType.IsEnabled = true;
                    setElement(comboBoxA1FailCode, RegisterNamesFC.ANALOG_IN1_FAIL_CODE);
                    setElement(comboBoxA1InputType, RegisterNamesFC.ANALOG_IN1_MODE);
                    setElement(textBoxFCA1Tag, RegisterNamesFC.ANALOG_IN1_TAG);
                    setElement(textBoxFCA1Valu4MA, RegisterNamesFC.ANALOG_IN1_4MA);
                    setElement(textBoxFCA1Valu20MA, RegisterNamesFC.ANALOG_IN1_20MA);
                    setElement(textBoxFCA1LowLimit, RegisterNamesFC.ANALOG_IN1_LO);
                    setElement(textBoxFCA1HighLimit, RegisterNamesFC.ANALOG_IN1_HI);
                    setElement(textBoxFCA1ValuMaintenance, RegisterNamesFC.ANALOG_IN1_MAINTAINS);

                    // Only ECHART_PLUS binds the status assignment combo; FLOW_PRO instead shows
                    // and binds the temperature coefficient for this input.
                    if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
                        setElement(comboBoxA1StatusAssignments, RegisterNamesFC.STATUS2_ASSIGN);

                    if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                    {
                        stackPanelTFCoeff.Visibility = Visibility.Visible;
                        setElement(textBoxFCTemperatureCoeffA1, RegisterNamesFC.ANALOG1_TF_COEFF);
                    }

                    // Writes 0 into the RTD_OR_ANALOG_IN entry of the modbus table held by
                    // _appConfig. The EPLUS_TS branch writes nothing to this entry.
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.RTD_OR_ANALOG_IN.ToString(), 0);
                    break;
                case FlowComputer.ELITE_EXP:
                    // ELITE_EXP fixes and locks the input type like EPLUS_TS does, but it also
                    // writes 1 to RTD_OR_ANALOG_IN, where the ECHART_PLUS and FLOW_PRO branch
                    // writes 0.
                    comboBoxA1InputType.SelectedIndex = 1;
                    comboBoxA1InputType.IsEnabled = false;
                    setElement(comboBoxA1FailCode, RegisterNamesFC.ANALOG_IN1_FAIL_CODE);
                    setElement(textBoxFCA1Tag, RegisterNamesFC.ANALOG_IN1_TAG);
                    setElement(textBoxFCA1Valu4MA, RegisterNamesFC.ANALOG_IN1_4MA);
                    setElement(textBoxFCA1Valu20MA, RegisterNamesFC.ANALOG_IN1_20MA);
                    setElement(textBoxFCA1LowLimit, RegisterNamesFC.ANALOG_IN1_LO);
                    setElement(textBoxFCA1HighLimit, RegisterNamesFC.ANALOG_IN1_HI);
                    setElement(textBoxFCA1ValuMaintenance, RegisterNamesFC.ANALOG_IN1_MAINTAINS);
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.RTD_OR_ANALOG_IN.ToString(), 1);
                    break;
            }
        }

        /// <summary>
        /// Changes the label text for the chosen input type and nothing else. Index 0 gives the 1 V
        /// and 5 V labels with a [V] coefficient; any other index, including -1 when nothing is
        /// selected, gives the 4 mA and 20 mA labels with an [mA] coefficient.
        /// </summary>
        private void comboBoxA1InputType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBoxA1InputType.SelectedIndex == 0)
            {
                labelValueA1At1.Content = "Value at 1V";
                labelValueA1At2.Content = "Value at 5V";
                myLabelTemperatureCoefficientA1.Content = "Temperature coefficient [V]";
            }
            else
            {
                labelValueA1At1.Content = "Value at 4mA";
                labelValueA1At2.Content = "Value at 20mA";
                myLabelTemperatureCoefficientA1.Content = "Temperature coefficient [mA]";
            }
        }

        /// <summary>
        /// Follows the same pattern as initializeFormAnalog1 for the second input, but also has an
        /// ELITE branch. ELITE gets no drawing from this method.
        /// </summary>
        private void initializeFormAnalog2(bool fill)
        {
            stackPanelTFCoeffA2.Visibility = Visibility.Collapsed;
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    LoadDrawingImage(8);
                    break;
                case FlowComputer.ELITE_EXP:
                    LoadDrawingImage(9);
                    break;
            }

            // The combo is enabled before the model switch, so ECHART_PLUS and FLOW_PRO, which
            // bind ANALOG_IN2_MODE, leave it editable; the EPLUS_TS, ELITE and ELITE_EXP branches
            // disable it again.
            comboBoxA2InputType.IsEnabled = true;
            if (fill)
            {
                comboBoxA2FailCode.ItemsSource = ComboboxDataFailCode();
                comboBoxA2FailCode.DisplayMemberPath = "MyText";
                comboBoxA2FailCode.SelectedValuePath = "MyKey";

                comboBoxA2InputType.ItemsSource = ComboboxDataInputType();
                comboBoxA2InputType.DisplayMemberPath = "MyText";
                comboBoxA2InputType.SelectedValuePath = "MyKey";

                // Key 3 pairs with STATUS3_ASSIGN, which is bound to this combo below on
                // ECHART_PLUS.
                comboBoxA2StatusAssignments.ItemsSource = ComboboxDataStatusAssignment(3);
                comboBoxA2StatusAssignments.DisplayMemberPath = "MyText";
                comboBoxA2StatusAssignments.SelectedValuePath = "MyKey";
            }

            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    comboBoxA2InputType.SelectedIndex = 1;
                    comboBoxA2InputType.IsEnabled = false;
                    setElement(comboBoxA2FailCode, RegisterNamesFC.ANALOG_IN2_FAIL_CODE);
                    setElement(textBoxFCA2Tag, RegisterNamesFC.ANALOG_IN2_TAG);
                    setElement(textBoxFCA2Valu4MA, RegisterNamesFC.ANALOG_IN2_4MA);
                    setElement(textBoxFCA2Valu20MA, RegisterNamesFC.ANALOG_IN2_20MA);
                    setElement(textBoxFCA2LowLimit, RegisterNamesFC.ANALOG_IN2_LO);
                    setElement(textBoxFCA2HighLimit, RegisterNamesFC.ANALOG_IN2_HI);
                    setElement(textBoxFCA2ValuMaintenance, RegisterNamesFC.ANALOG_IN2_MAINTAINS);
                    break;

                // ELITE reaches this method when the assignment code is 2. Its branch fixes the
                // input type at index 1, binds the A2 controls to the ANALOG_IN1 registers rather
                // than ANALOG_IN2, and writes no RTD_OR_ANALOG_IN value.
                case FlowComputer.ELITE:
                    comboBoxA2InputType.SelectedIndex = 1;
                    comboBoxA2InputType.IsEnabled = false;
                    setElement(comboBoxA2FailCode, RegisterNamesFC.ANALOG_IN1_FAIL_CODE);
                    setElement(textBoxFCA2Tag, RegisterNamesFC.ANALOG_IN1_TAG);
                    setElement(textBoxFCA2Valu4MA, RegisterNamesFC.ANALOG_IN1_4MA);
                    setElement(textBoxFCA2Valu20MA, RegisterNamesFC.ANALOG_IN1_20MA);
                    setElement(textBoxFCA2LowLimit, RegisterNamesFC.ANALOG_IN1_LO);
                    setElement(textBoxFCA2HighLimit, RegisterNamesFC.ANALOG_IN1_HI);
                    setElement(textBoxFCA2ValuMaintenance, RegisterNamesFC.ANALOG_IN1_MAINTAINS);
                    break;
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    setElement(comboBoxA2FailCode, RegisterNamesFC.ANALOG_IN2_FAIL_CODE);
                    setElement(comboBoxA2InputType, RegisterNamesFC.ANALOG_IN2_MODE);
                    setElement(textBoxFCA2Tag, RegisterNamesFC.ANALOG_IN2_TAG);
                    setElement(textBoxFCA2Valu4MA, RegisterNamesFC.ANALOG_IN2_4MA);
                    setElement(textBoxFCA2Valu20MA, RegisterNamesFC.ANALOG_IN2_20MA);
                    setElement(textBoxFCA2LowLimit, RegisterNamesFC.ANALOG_IN2_LO);
                    setElement(textBoxFCA2HighLimit, RegisterNamesFC.ANALOG_IN2_HI);
                    setElement(textBoxFCA2ValuMaintenance, RegisterNamesFC.ANALOG_IN2_MAINTAINS);
                    if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
                        setElement(comboBoxA2StatusAssignments, RegisterNamesFC.STATUS3_ASSIGN);

                    if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                    {
                        stackPanelTFCoeffA2.Visibility = Visibility.Visible;
                        setElement(textBoxFCTemperatureCoeffA2, RegisterNamesFC.ANALOG2_TF_COEFF);
                    }

                    // As with the first input, ECHART_PLUS and FLOW_PRO write 0 to
                    // RTD_OR_ANALOG_IN and ELITE_EXP writes 1; the EPLUS_TS and ELITE branches
                    // leave the entry as it is.
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.RTD_OR_ANALOG_IN.ToString(), 0);
                    break;
                case FlowComputer.ELITE_EXP:
                    comboBoxA2InputType.SelectedIndex = 1;
                    comboBoxA2InputType.IsEnabled = false;
                    setElement(comboBoxA2FailCode, RegisterNamesFC.ANALOG_IN2_FAIL_CODE);
                    setElement(textBoxFCA2Tag, RegisterNamesFC.ANALOG_IN2_TAG);
                    setElement(textBoxFCA2Valu4MA, RegisterNamesFC.ANALOG_IN2_4MA);
                    setElement(textBoxFCA2Valu20MA, RegisterNamesFC.ANALOG_IN2_20MA);
                    setElement(textBoxFCA2LowLimit, RegisterNamesFC.ANALOG_IN2_LO);
                    setElement(textBoxFCA2HighLimit, RegisterNamesFC.ANALOG_IN2_HI);
                    setElement(textBoxFCA2ValuMaintenance, RegisterNamesFC.ANALOG_IN2_MAINTAINS);
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.RTD_OR_ANALOG_IN.ToString(), 1);
                    break;
            }
        }

        /// <summary>
        /// Uses the same rule as the first input's handler, applied to the A2 labels: index 0 means
        /// a 1 to 5 V input, and any other index means 4 to 20 mA.
        /// </summary>
        private void comboBoxA2InputType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBoxA2InputType.SelectedIndex == 0)
            {
                labelValueA2At1.Content = "Value at 1V";
                labelValueA2At2.Content = "Value at 5V";
                myLabelTemperatureCoefficientA2.Content = "Temperature coefficient [V]";
            }
            else
            {
                labelValueA2At1.Content = "Value at 4mA";
                labelValueA2At2.Content = "Value at 20mA";
                myLabelTemperatureCoefficientA2.Content = "Temperature coefficient [mA]";
            }
        }

        /// <summary>
        /// Sets up the third analog input: it hides its coefficient row, loads a drawing, fills the
        /// combo boxes when asked and binds the A3 controls to the ANALOG_IN3 registers. Unlike the
        /// first two inputs, it never writes RTD_OR_ANALOG_IN and never sets IsEnabled to true on
        /// the input-type combo. ECHART and ELITE get no bindings here.
        /// </summary>
        private void initializeFormAnalog3(bool fill)
        {
            stackPanelTFCoeffA3.Visibility = Visibility.Collapsed;
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    LoadDrawingImage(8);
                    break;
                case FlowComputer.ELITE_EXP:
                    LoadDrawingImage(9);
                    break;
            }

            if (fill)
            {
                comboBoxA3FailCode.ItemsSource = ComboboxDataFailCode();
                comboBoxA3FailCode.DisplayMemberPath = "MyText";
                comboBoxA3FailCode.SelectedValuePath = "MyKey";

                comboBoxA3InputType.ItemsSource = ComboboxDataInputType();
                comboBoxA3InputType.DisplayMemberPath = "MyText";
                comboBoxA3InputType.SelectedValuePath = "MyKey";

                // Key 4 pairs with STATUS4_ASSIGN, which is bound to this combo below on
                // ECHART_PLUS.
                comboBoxA3StatusAssignments.ItemsSource = ComboboxDataStatusAssignment(4);
                comboBoxA3StatusAssignments.DisplayMemberPath = "MyText";
                comboBoxA3StatusAssignments.SelectedValuePath = "MyKey";
            }

            // ECHART_PLUS, ELITE_EXP and FLOW_PRO bind the input type to ANALOG_IN3_MODE. So on
            // ELITE_EXP the third input's type is taken from the device, while its first two
            // inputs are fixed at index 1.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    setElement(comboBoxA3FailCode, RegisterNamesFC.ANALOG_IN3_FAIL_CODE);
                    setElement(comboBoxA3InputType, RegisterNamesFC.ANALOG_IN3_MODE);
                    setElement(textBoxFCA3Tag, RegisterNamesFC.ANALOG_IN3_TAG);
                    setElement(textBoxFCA3Valu4MA, RegisterNamesFC.ANALOG_IN3_4MA);
                    setElement(textBoxFCA3Valu20MA, RegisterNamesFC.ANALOG_IN3_20MA);
                    setElement(textBoxFCA3LowLimit, RegisterNamesFC.ANALOG_IN3_LO);
                    setElement(textBoxFCA3HighLimit, RegisterNamesFC.ANALOG_IN3_HI);
                    setElement(textBoxFCA3ValuMaintenance, RegisterNamesFC.ANALOG_IN3_MAINTAINS);
                    if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
                        setElement(comboBoxA3StatusAssignments, RegisterNamesFC.STATUS4_ASSIGN);

                    if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                    {
                        stackPanelTFCoeffA3.Visibility = Visibility.Visible;
                        setElement(textBoxFCTemperatureCoeffA3, RegisterNamesFC.ANALOG3_TF_COEFF);
                    }
                    break;
                case FlowComputer.EPLUS_TS:
                    // EPLUS_TS fixes the third input as a current input and locks the combo, the
                    // same way as for its first two inputs.
                    comboBoxA3InputType.SelectedIndex = 1;
                    comboBoxA3InputType.IsEnabled = false;
                    setElement(comboBoxA3FailCode, RegisterNamesFC.ANALOG_IN3_FAIL_CODE);
                    setElement(textBoxFCA3Tag, RegisterNamesFC.ANALOG_IN3_TAG);
                    setElement(textBoxFCA3Valu4MA, RegisterNamesFC.ANALOG_IN3_4MA);
                    setElement(textBoxFCA3Valu20MA, RegisterNamesFC.ANALOG_IN3_20MA);
                    setElement(textBoxFCA3LowLimit, RegisterNamesFC.ANALOG_IN3_LO);
                    setElement(textBoxFCA3HighLimit, RegisterNamesFC.ANALOG_IN3_HI);
                    setElement(textBoxFCA3ValuMaintenance, RegisterNamesFC.ANALOG_IN3_MAINTAINS);
                    break;
            }
        }

        /// <summary>
        /// Applies the same rule as the other two handlers to the A3 labels: index 0 gives the
        /// voltage labels, and any other index gives the current labels.
        /// </summary>
        private void comboBoxA3InputType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBoxA3InputType.SelectedIndex == 0)
            {
                labelValueA3At1.Content = "Value at 1V";
                labelValueA3At2.Content = "Value at 5V";
                myLabelTemperatureCoefficientA3.Content = "Temperature coefficient [V]";
            }
            else
            {
                labelValueA3At1.Content = "Value at 4mA";
                labelValueA3At2.Content = "Value at 20mA";
                myLabelTemperatureCoefficientA3.Content = "Temperature coefficient [mA]";
            }
        }
    }
}
