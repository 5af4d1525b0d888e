/*
 * Sets up one assignments window for the input or output kind held in _meterType.
 * setEnvironmentForMeter adjusts the window's controls: which panels and labels show, the title
 * and unit captions, the drawing type of secondaryMeter1, and the help page name in _helpID.
 * setUploadDownloadFC builds the list of flow-computer register groups and single registers for
 * that same kind, using addGroup and addRegister, and varies the list by the connected model in
 * _appConfig.flowComputerID. commonGroups1 and commonGroups2 supply group sets that many cases
 * share. Both switches read the same _meterType, and _downloadOnlySetRegisters is cleared and then
 * set again on each build.
 */
using System.Windows;
using System.Windows.Controls;
using Dynacom.BasicClasses;
using Dynacom.Configure_Device.Meter_Configuration.MeterDrawings;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// Interaction logic for AssignmentsWindow.xaml
    /// </summary>
    public partial class AssignmentsWindow : WindowBase
    {
        #region Methods
        /// <summary>
        /// Starts by resetting four controls to Visible and clearing the bracketed unit hint, then
        /// lets the matching case hide or relabel controls. Only those five items are reset. Other
        /// changes a case makes are not undone at the top of a later call: secondary unit label and
        /// combo visibility, borderHeader, myLabelNote, the status group boxes and the
        /// switch-enable checkbox. If this runs again for a different type, those changes stay in
        /// place.
        /// </summary>
        private void setEnvironmentForMeter()
        {
            // This reset gives every case a known start. For example, M1_TEMPERATURE hides the
            // secondary panel and both system-unit controls, while TEMPERATURE hides only the
            // secondary panel. That works because the system-unit controls were made visible here
            // first.
            myLabel1SystemUnits.Visibility = Visibility.Visible; 
            myComboBoxSystemUnits.Visibility = Visibility.Visible;
            stackPanelAssignment.Visibility = Visibility.Visible;
            stackPanelSecondary.Visibility = Visibility.Visible; 
            // Cleared so that only the cases that set it show a hint: PRESSURE shows PSIG and
            // MAIN_METER_DP shows InH20. Every other type leaves it blank.
            myLabelPSIA.Content = "";

            // There is no default branch. A value not listed keeps the reset state above, with the
            // title, labels, drawing type and _helpID unchanged from before.
            switch (_meterType)
            {
                // The four per-meter temperature cases (M1 to M4) differ only in their title text.
                // Each sets the drawing to TEMPERATURE, hides the secondary panel and both
                // system-unit controls, and points _helpID at the same temperature help page.
                case MeterTypeForAssignment.M1_TEMPERATURE:
                    {
                        secondaryMeter1.meterType = MeterType.TEMPERATURE;
                        myLabelAssignment.Content = "Assign Temperature to";
                        textBlockTitle.Text = "Temperature GAS";
                        myLabel1SecondaryUnits.Content = "Temperature Units";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        myLabel1SystemUnits.Visibility = Visibility.Hidden;
                        myComboBoxSystemUnits.Visibility = Visibility.Hidden;
                        // _helpID holds the help page name for this window. Every temperature
                        // variant uses the same page.
                        _helpID = "Temperature Settings.htm";
                        break;
                    }

                case MeterTypeForAssignment.M2_TEMPERATURE:
                    {
                        secondaryMeter1.meterType = MeterType.TEMPERATURE;
                        myLabelAssignment.Content = "Assign Temperature to";
                        // The second gas meter is told apart only by the " 2" suffix on the title.
                        // Everything else matches M1_TEMPERATURE.
                        textBlockTitle.Text = "Temperature GAS 2";
                        myLabel1SecondaryUnits.Content = "Temperature Units";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        myLabel1SystemUnits.Visibility = Visibility.Hidden;
                        myComboBoxSystemUnits.Visibility = Visibility.Hidden;
                        _helpID = "Temperature Settings.htm";
                        break;
                    }

                case MeterTypeForAssignment.M3_TEMPERATURE:
                    {
                        secondaryMeter1.meterType = MeterType.TEMPERATURE;
                        myLabelAssignment.Content = "Assign Temperature to";
                        // M3 is titled as the oil meter here. The register list for M3 likewise
                        // uses M3-prefixed registers.
                        textBlockTitle.Text = "Temperature Oil";
                        myLabel1SecondaryUnits.Content = "Temperature Units";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        myLabel1SystemUnits.Visibility = Visibility.Hidden;
                        myComboBoxSystemUnits.Visibility = Visibility.Hidden;
                        _helpID = "Temperature Settings.htm";
                        break;
                    }

                case MeterTypeForAssignment.M4_TEMPERATURE:
                    {
                        secondaryMeter1.meterType = MeterType.TEMPERATURE;
                        myLabelAssignment.Content = "Assign Temperature to";
                        // M4 is titled as the water meter. The remaining settings are the same as
                        // the other per-meter temperature cases.
                        textBlockTitle.Text = "Temperature Water";
                        myLabel1SecondaryUnits.Content = "Temperature Units";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        myLabel1SystemUnits.Visibility = Visibility.Hidden;
                        myComboBoxSystemUnits.Visibility = Visibility.Hidden;
                        _helpID = "Temperature Settings.htm";
                        break;
                    }

                case MeterTypeForAssignment.TEMPERATURE:
                    {
                        // The plain TEMPERATURE case does not set myLabel1SecondaryUnits, so that
                        // label keeps whatever it held before. The secondary panel is hidden
                        // anyway, so the text is not seen.
                        secondaryMeter1.meterType = MeterType.TEMPERATURE;
                        // Unlike the M1 to M4 temperature cases, this one leaves the system-unit
                        // label and combo box visible, as set by the reset at the top.
                        myLabelAssignment.Content = "Assign Temperature to";
                        textBlockTitle.Text = "Temperature";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        _helpID = "Temperature Settings.htm";
                        break;
                    }

                // The four per-meter pressure cases mirror the per-meter temperature ones. They
                // set the drawing to PRESSURE and hide the secondary panel and both system-unit
                // controls, and only the title text differs between them.
                case MeterTypeForAssignment.M1_PRESSURE:
                    {
                        secondaryMeter1.meterType = MeterType.PRESSURE;
                        myLabelAssignment.Content = "Assign Pressure to";
                        textBlockTitle.Text = "Pressure GAS";
                        myLabel1SecondaryUnits.Content = "Pressure Units";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        myLabel1SystemUnits.Visibility = Visibility.Hidden;
                        myComboBoxSystemUnits.Visibility = Visibility.Hidden;
                        _helpID = "Pressure Settings.htm";
                        break;
                    }

                case MeterTypeForAssignment.M2_PRESSURE:
                    {
                        secondaryMeter1.meterType = MeterType.PRESSURE;
                        myLabelAssignment.Content = "Assign Pressure to";
                        textBlockTitle.Text = "Pressure GAS 2";
                        myLabel1SecondaryUnits.Content = "Pressure Units";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        myLabel1SystemUnits.Visibility = Visibility.Hidden;
                        myComboBoxSystemUnits.Visibility = Visibility.Hidden;
                        _helpID = "Pressure Settings.htm";
                        break;
                    }

                case MeterTypeForAssignment.M3_PRESSURE:
                    {
                        secondaryMeter1.meterType = MeterType.PRESSURE;
                        myLabelAssignment.Content = "Assign Pressure to";
                        textBlockTitle.Text = "Pressure Oil";
                        myLabel1SecondaryUnits.Content = "Pressure Units";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        myLabel1SystemUnits.Visibility = Visibility.Hidden;
                        myComboBoxSystemUnits.Visibility = Visibility.Hidden;
                        _helpID = "Pressure Settings.htm";
                        break;
                    }

                case MeterTypeForAssignment.M4_PRESSURE:
                    {
                        secondaryMeter1.meterType = MeterType.PRESSURE;
                        myLabelAssignment.Content = "Assign Pressure to";
                        textBlockTitle.Text = "Pressure Water";
                        myLabel1SecondaryUnits.Content = "Pressure Units";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        myLabel1SystemUnits.Visibility = Visibility.Hidden;
                        myComboBoxSystemUnits.Visibility = Visibility.Hidden;
                        _helpID = "Pressure Settings.htm";
                        break;
                    }

                // The plain PRESSURE case is the only pressure variant that hides nothing. The
                // secondary panel and the system-unit controls stay visible from the reset, and
                // the PSIG hint is shown beside them.
                case MeterTypeForAssignment.PRESSURE:
                    {
                        secondaryMeter1.meterType = MeterType.PRESSURE;
                        myLabelAssignment.Content = "Assign Pressure to";
                        textBlockTitle.Text = "Pressure";
                        myLabel1SecondaryUnits.Content = "Pressure Units";
                        myLabelPSIA.Content = "[ PSIG ]";
                        _helpID = "Pressure Settings.htm";
                        break;
                    }

                // BSW hides only the secondary panel, so the system-unit controls stay visible. It
                // is also the only case that sets the drawing type to BSW.
                case MeterTypeForAssignment.BSW:
                    {
                        secondaryMeter1.meterType = MeterType.BSW;
                        myLabelAssignment.Content = "Assign BS&W to";
                        textBlockTitle.Text = "Base Sediment and Water";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        _helpID = "BS&W Settings.htm";
                        break;
                    }

                // The M3 variant hides the system-unit controls as well as the secondary panel,
                // like the other per-meter cases.
                case MeterTypeForAssignment.M3_BSW:
                    {
                        secondaryMeter1.meterType = MeterType.PRESSURE;
                        myLabelAssignment.Content = "Assign BS&W to";
                        textBlockTitle.Text = "Base Sediment and Water";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        myLabel1SystemUnits.Visibility = Visibility.Hidden;
                        myComboBoxSystemUnits.Visibility = Visibility.Hidden;
                        _helpID = "BS&W Settings.htm";
                        break;
                    }

                case MeterTypeForAssignment.MAIN_METER_DP:
                    {
                        // MAIN_METER_DP does not set secondaryMeter1.meterType, so the drawing
                        // keeps its previous type. It keeps the secondary panel visible and sets
                        // the label explicitly to Visible, together with an InH20 hint.
                        myLabelAssignment.Content = "Assign DP to";
                        myLabel1SecondaryUnits.Content = "DP Units";
                        textBlockTitle.Text = "Differential Pressure";
                        myLabelPSIA.Content = "[ InH20 ]";
                        // If the window was earlier set up for MAIN_METER_FRQ, that case hid this
                        // label. The reset at the top does not cover the label, so this line is
                        // what makes it show again for DP.
                        myLabel1SecondaryUnits.Visibility = Visibility.Visible; 
                        _helpID = "Differential Pressure Settings.htm";
                        break;
                    }

                // The per-meter DP cases set the drawing to DP. Unlike MAIN_METER_DP, they hide
                // the secondary panel and both system-unit controls, and they set no units caption
                // or hint.
                case MeterTypeForAssignment.M1_MAIN_METER_DP:
                    {
                        secondaryMeter1.meterType = MeterType.DP;
                        myLabelAssignment.Content = "Assign DP to";
                        textBlockTitle.Text = "Differential Pressure GAS";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        myLabel1SystemUnits.Visibility = Visibility.Hidden;
                        myComboBoxSystemUnits.Visibility = Visibility.Hidden;
                        _helpID = "Differential Pressure Settings.htm";
                        break;
                    }

                case MeterTypeForAssignment.M2_MAIN_METER_DP:
                    {
                        secondaryMeter1.meterType = MeterType.DP;
                        myLabelAssignment.Content = "Assign DP to";
                        textBlockTitle.Text = "Differential Pressure GAS 2";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        myLabel1SystemUnits.Visibility = Visibility.Hidden;
                        myComboBoxSystemUnits.Visibility = Visibility.Hidden;
                        _helpID = "Differential Pressure Settings.htm";
                        break;
                    }

                // The frequency case leaves the drawing type unchanged. It also keeps the
                // secondary panel visible but hides that panel's units label and combo box, so the
                // panel shows without its unit selection.
                case MeterTypeForAssignment.MAIN_METER_FRQ:
                    {
                        myLabelAssignment.Content = "Frequency IO Position";
                        textBlockTitle.Text = "Frequency";
                        // These two hides are not reversed by the reset at the top of the method.
                        // MAIN_METER_DP restores the label but not the combo box.
                        myLabel1SecondaryUnits.Visibility = Visibility.Hidden;
                        myComboBoxSecondaryUnits.Visibility = Visibility.Hidden;
                        _helpID = "Frequency Meter Settings.htm";
                        break;
                    }

                // The four spare-input cases differ only in their number. None of them sets the
                // drawing type, and they hide only the secondary panel, so the system-unit
                // controls stay visible.
                case MeterTypeForAssignment.SPARE1:
                    {
                        myLabelAssignment.Content = "Assign Spare 1 to";
                        textBlockTitle.Text = "Spare Input 1";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        _helpID = "Spare Inputs Settings.htm";
                        break;
                    }

                case MeterTypeForAssignment.SPARE2:
                    {
                        myLabelAssignment.Content = "Assign Spare 2 to";
                        textBlockTitle.Text = "Spare Input 2";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        _helpID = "Spare Inputs Settings.htm";
                        break;
                    }

                case MeterTypeForAssignment.SPARE3:
                    {
                        myLabelAssignment.Content = "Assign Spare 3 to";
                        textBlockTitle.Text = "Spare Input 3";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        _helpID = "Spare Inputs Settings.htm";
                        break;
                    }

                case MeterTypeForAssignment.SPARE4:
                    {
                        myLabelAssignment.Content = "Assign Spare 4 to";
                        textBlockTitle.Text = "Spare Input 4";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        _helpID = "Spare Inputs Settings.htm";
                        break;
                    }

                // The analog output case follows the spare-input pattern: it hides the secondary
                // panel only and leaves the drawing type as it was.
                case MeterTypeForAssignment.ANALOG_OUTPUT:
                    {
                        myLabelAssignment.Content = "Assign Analog Output to";
                        textBlockTitle.Text = "Analog Output";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        _helpID = "Analog Output Settings.htm";
                        break;
                    }

                // SWITCH hides both the assignment and secondary panels, so neither the assignment
                // label nor the unit selection shows. Model-specific controls are then adjusted
                // below.
                case MeterTypeForAssignment.SWITCH:
                    {
                        myLabelAssignment.Content = "Switch";
                        textBlockTitle.Text = "Switch Outputs";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        stackPanelAssignment.Visibility = Visibility.Hidden;
                        _helpID = "Switch Output Settings.htm";

                        // The switch-enable checkbox is made visible only on ELITE_EXP. On other
                        // models this method leaves its visibility as it already was.
                        if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        {
                            myCheckBoxSWEnable.Visibility = Visibility.Visible;
                        }

                        // On EPLUS_TS the header border is hidden and the note explains how the
                        // first switch output is used on that model.
                        if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
                        {
                            borderHeader.Visibility = Visibility.Hidden;
                            myLabelNote.Content = "*Note: Switch Output#1 is set to be used as Water Meter Frequency";
                        }
                        break;
                    }

                // STATUS hides both panels like SWITCH, then chooses which status group boxes show
                // according to the model.
                case MeterTypeForAssignment.STATUS:
                    {
                        myLabelAssignment.Content = "Status";
                        textBlockTitle.Text = "Status Inputs";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        stackPanelAssignment.Visibility = Visibility.Hidden;

                        // On these three models only the first status group box is left as it was,
                        // and boxes 2 to 4 are hidden.
                        if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO || _appConfig.flowComputerID == FlowComputer.ECHART || _appConfig.flowComputerID == FlowComputer.EPLUS_TS)
                        {
                            myGroupBoxStatus2.Visibility = Visibility.Hidden;
                            myGroupBoxStatus3.Visibility = Visibility.Hidden;
                            myGroupBoxStatus4.Visibility = Visibility.Hidden;
                        }

                        // ELITE_EXP hides boxes 1 and 4 and retitles boxes 2 and 3. The two boxes
                        // that remain visible therefore read as Status Input 1 and 2.
                        if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        {
                            myGroupBoxStatus1.Visibility = Visibility.Hidden;
                            myGroupBoxStatus2.Header = "Status Input 1";
                            myGroupBoxStatus3.Header = "Status Input 2";
                            myGroupBoxStatus4.Visibility = Visibility.Hidden;
                        }

                        // EPLUS_TS also passed the check above, so by this point boxes 2 to 4 are
                        // already hidden. Here its header is also hidden and a note is shown.
                        if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
                        {
                            borderHeader.Visibility = Visibility.Hidden;
                            myLabelNote.Content = "*Note: Status Input is set to be used as Oil Meter Frequency";
                        }

                        _helpID = "Status Inputs Settings.htm";
                        break;
                    }

                // Both auxiliary cases use the same assignment label and help page and differ only
                // in the title. They hide only the secondary panel and leave the drawing type
                // unchanged.
                case MeterTypeForAssignment.AUXILIARY_1:
                    {
                        myLabelAssignment.Content = "Assign Auxiliary to";
                        textBlockTitle.Text = "Auxiliary Meter 1";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        _helpID = "Auxiliary Meters Settings.htm";
                        break;
                    }

                case MeterTypeForAssignment.AUXILIARY_2:
                    {
                        myLabelAssignment.Content = "Assign Auxiliary to";
                        textBlockTitle.Text = "Auxiliary Meter 2";
                        stackPanelSecondary.Visibility = Visibility.Hidden;
                        _helpID = "Auxiliary Meters Settings.htm";
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds the register list for the current _meterType and model. UNITS is added first
        /// except on EPLUS_TS, and DISABLE_ALARMS is added for every type. Worked example,
        /// TEMPERATURE on ELITE: UNITS, DISABLE_ALARMS, five groups from commonGroups1, three from
        /// commonGroups2, no override registers (ELITE is excluded) and TF_ASSIGN (ELITE is not
        /// ECHART), with the flag set true.
        /// </summary>
        internal override void setUploadDownloadFC()
        {
            if (_appConfig.flowComputerID != FlowComputer.EPLUS_TS)
            {
                addGroup(GroupsFC.UNITS);
            }

            addRegister(RegisterNamesFC.DISABLE_ALARMS);

            // Reset on every build so the flag cannot carry over from an earlier type. It stays
            // false for M3_BSW, MAIN_METER_FRQ, ANALOG_OUTPUT, both auxiliary meters, SWITCH on
            // models other than ELITE_EXP, STATUS on ECHART and EPLUS_TS, and the M-prefixed cases
            // on models other than EPLUS_TS.
            _downloadOnlySetRegisters = false;

            switch (_meterType)
            {
                // Each per-meter M1 to M4 case acts only on EPLUS_TS. On any other model the inner
                // switch matches nothing, so the list holds just UNITS and DISABLE_ALARMS and the
                // flag stays false.
                case MeterTypeForAssignment.M1_TEMPERATURE:
                    {
                        switch (_appConfig.flowComputerID)
                        {
                            // On EPLUS_TS, commonGroups1 adds that model's analog groups and all
                            // four per-meter assign groups. commonGroups2 adds the multivariable
                            // groups, and then the register for this meter's own temperature
                            // assignment is added.
                            case FlowComputer.EPLUS_TS:
                                {
                                    commonGroups1();

                                    commonGroups2();

                                    addRegister(RegisterNamesFC.M1_TF_ASSIGN);
                                    _downloadOnlySetRegisters = true;
                                    break;
                                }
                        }
                        break;
                    }

                case MeterTypeForAssignment.M2_TEMPERATURE:
                    {
                        switch (_appConfig.flowComputerID)
                        {
                            // The same EPLUS_TS sequence as M1, ending with the second meter's
                            // temperature assignment register.
                            case FlowComputer.EPLUS_TS:
                                {
                                    commonGroups1();

                                    commonGroups2();

                                    addRegister(RegisterNamesFC.M2_TF_ASSIGN);
                                    _downloadOnlySetRegisters = true;
                                    break;
                                }
                        }
                        break;
                    }

                case MeterTypeForAssignment.M3_TEMPERATURE:
                    {
                        switch (_appConfig.flowComputerID)
                        {
                            // The same EPLUS_TS sequence, ending with the third meter's
                            // temperature assignment register.
                            case FlowComputer.EPLUS_TS:
                                {
                                    commonGroups1();

                                    commonGroups2();

                                    addRegister(RegisterNamesFC.M3_TF_ASSIGN);
                                    _downloadOnlySetRegisters = true;
                                    break;
                                }
                        }
                        break;
                    }

                case MeterTypeForAssignment.M4_TEMPERATURE:
                    {
                        switch (_appConfig.flowComputerID)
                        {
                            // The same EPLUS_TS sequence, ending with the fourth meter's
                            // temperature assignment register.
                            case FlowComputer.EPLUS_TS:
                                {
                                    commonGroups1();

                                    commonGroups2();

                                    addRegister(RegisterNamesFC.M4_TF_ASSIGN);
                                    _downloadOnlySetRegisters = true;
                                    break;
                                }
                        }

                        break;
                    }

                // The plain temperature case applies to every model. The two override registers
                // are skipped only on ELITE, and TF_ASSIGN is skipped only on ECHART. On ECHART
                // commonGroups1 adds nothing, so the list is UNITS, DISABLE_ALARMS, the three
                // multivariable groups and the two override registers.
                case MeterTypeForAssignment.TEMPERATURE:
                    {
                        commonGroups1();

                        commonGroups2();

                        if(_appConfig.flowComputerID != FlowComputer.ELITE)
                        {
                            addRegister(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_TEMPERATURE);
                            addRegister(RegisterNamesFC.OVERRIDE_2_TEMPERATURE);
                        }
                        
                        if (_appConfig.flowComputerID != FlowComputer.ECHART) {addRegister(RegisterNamesFC.TF_ASSIGN);}

                        _downloadOnlySetRegisters = true;
                        break;
                    }

                // This mirrors TEMPERATURE with the pressure override registers and PF_ASSIGN, and
                // uses the same ELITE and ECHART exclusions.
                case MeterTypeForAssignment.PRESSURE:
                    {
                        commonGroups1();

                        commonGroups2();

                        if (_appConfig.flowComputerID != FlowComputer.ELITE)
                        {
                            addRegister(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_PRESSURE);
                            addRegister(RegisterNamesFC.OVERRIDE_2_PRESSURE);
                        }
                                               
                        if (_appConfig.flowComputerID != FlowComputer.ECHART) {addRegister(RegisterNamesFC.PF_ASSIGN);}

                        _downloadOnlySetRegisters = true;
                        break;
                    }

                // The per-meter pressure cases follow the per-meter temperature pattern: only on
                // EPLUS_TS, both common group sets, then the meter's own pressure assignment
                // register.
                case MeterTypeForAssignment.M1_PRESSURE:
                    {
                        switch (_appConfig.flowComputerID)
                        {
                            case FlowComputer.EPLUS_TS:
                                {
                                    commonGroups1();

                                    commonGroups2();

                                    addRegister(RegisterNamesFC.M1_PF_ASSIGN);
                                    _downloadOnlySetRegisters = true;
                                    break;

                                }
                        }
                        break;
                    }

                case MeterTypeForAssignment.M2_PRESSURE:
                    {
                        switch (_appConfig.flowComputerID)
                        {
                            case FlowComputer.EPLUS_TS:
                                {
                                    commonGroups1();

                                    commonGroups2();

                                    addRegister(RegisterNamesFC.M2_PF_ASSIGN);
                                    _downloadOnlySetRegisters = true;
                                    break;

                                }
                        }
                        break;
                    }

                case MeterTypeForAssignment.M3_PRESSURE:
                    {
                        switch (_appConfig.flowComputerID)
                        {
                            case FlowComputer.EPLUS_TS:
                                {
                                    commonGroups1();

                                    commonGroups2();

                                    addRegister(RegisterNamesFC.M3_PF_ASSIGN);
                                    _downloadOnlySetRegisters = true;
                                    break;

                                }
                        }
                        break;
                    }

                case MeterTypeForAssignment.M4_PRESSURE:
                    {
                        switch (_appConfig.flowComputerID)
                        {
                            case FlowComputer.EPLUS_TS:
                                {
                                    commonGroups1();

                                    commonGroups2();

                                    addRegister(RegisterNamesFC.M4_PF_ASSIGN);
                                    _downloadOnlySetRegisters = true;
                                    break;

                                }
                        }
                        break;
                    }

                // MAIN_METER_DP adds the common groups on every model but has no override
                // registers. DP_ASSIGN is skipped only on ECHART, and the flag is set true for
                // every model.
                case MeterTypeForAssignment.MAIN_METER_DP:
                    {
                        commonGroups1();

                        commonGroups2();

                        if (_appConfig.flowComputerID != FlowComputer.ECHART) { addRegister(RegisterNamesFC.DP_ASSIGN); }

                        _downloadOnlySetRegisters = true;
                        break;
                    }

                // The per-meter DP cases also act only on EPLUS_TS, adding the meter's own DP
                // assignment register after both common group sets.
                case MeterTypeForAssignment.M1_MAIN_METER_DP:
                    {
                        switch (_appConfig.flowComputerID)
                        {
                            case FlowComputer.EPLUS_TS:
                                {
                                    commonGroups1();

                                    commonGroups2();

                                    addRegister(RegisterNamesFC.M1_DP_ASSIGN);
                                    _downloadOnlySetRegisters = true;
                                    break;

                                }
                        }
                        break;
                    }

                case MeterTypeForAssignment.M2_MAIN_METER_DP:
                    {
                        switch (_appConfig.flowComputerID)
                        {
                            case FlowComputer.EPLUS_TS:
                                {
                                    commonGroups1();

                                    commonGroups2();

                                    addRegister(RegisterNamesFC.M2_DP_ASSIGN);
                                    _downloadOnlySetRegisters = true;
                                    break;

                                }
                        }
                        break;
                    }

                // BSW takes only the analog group set from commonGroups1. It skips the
                // multivariable groups from commonGroups2.
                case MeterTypeForAssignment.BSW:
                    {
                        commonGroups1();

                        addRegister(RegisterNamesFC.BSW_ASSIGN);

                        _downloadOnlySetRegisters = true;
                        break;
                    }

                // M3_BSW has no model check, unlike the other M-prefixed cases. It runs
                // commonGroups1 for whatever model is connected and, unlike BSW, leaves the flag
                // false.
                case MeterTypeForAssignment.M3_BSW:
                    {
                        commonGroups1();

                        addRegister(RegisterNamesFC.M3_BSW_ASSIGN);

                        break;
                    }

                // The frequency case uses neither common group set. It always adds the frequency
                // IO and meter name registers.
                case MeterTypeForAssignment.MAIN_METER_FRQ:
                    {
                        addRegister(RegisterNamesFC.AGA7_FREQ_IO);
                        addRegister(RegisterNamesFC.METER_NAME);

                        // The switch, status and slow-pulse registers are added only for these
                        // three models. Other models get just the two registers above plus the
                        // UNITS and DISABLE_ALARMS entries.
                        switch (_appConfig.flowComputerID)
                        {
                            case FlowComputer.FLOW_PRO:
                            case FlowComputer.ECHART:
                            case FlowComputer.ECHART_PLUS:
                                {
                                    addRegister(RegisterNamesFC.SWITCH1_ASSIGN);
                                    addRegister(RegisterNamesFC.STATUS_ASSIGN);
                                    addRegister(RegisterNamesFC.USE_SLOW_PULSE);
                                    break;
                                }
                        }

                        break;
                    }

                // The four spare cases share the same pattern: both common group sets, then the
                // spare's own assignment register, with the flag set true on every model.
                case MeterTypeForAssignment.SPARE1:
                    {
                        commonGroups1();

                        commonGroups2();

                        addRegister(RegisterNamesFC.SPARE1_ASSIGN);
                        _downloadOnlySetRegisters = true;
                        break;
                    }

                case MeterTypeForAssignment.SPARE2:
                    {
                        commonGroups1();

                        commonGroups2();

                        addRegister(RegisterNamesFC.SPARE2_ASSIGN);
                        _downloadOnlySetRegisters = true;
                        break;
                    }

                case MeterTypeForAssignment.SPARE3:
                    {
                        commonGroups1();

                        commonGroups2();

                        addRegister(RegisterNamesFC.SPARE3_ASSIGN);
                        _downloadOnlySetRegisters = true;
                        break;
                    }

                case MeterTypeForAssignment.SPARE4:
                    {
                        commonGroups1();

                        commonGroups2();

                        addRegister(RegisterNamesFC.SPARE4_ASSIGN);
                        _downloadOnlySetRegisters = true;
                        break;
                    }

                // On EPLUS_TS the whole ANALOG_OUT group replaces the single assignment register.
                // The tag register and the AO_LIMIT group are added on every model.
                case MeterTypeForAssignment.ANALOG_OUTPUT :
                    {
                        if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS) { addGroup(GroupsFC.ANALOG_OUT); }
                        else { addRegister(RegisterNamesFC.ANALOG_OUT_ASSIGN); }
                        addRegister(RegisterNamesFC.ANALOG_OUT_TAG);

                        addGroup(GroupsFC.AO_LIMIT);

                        // ELITE_EXP also reads the first analog output's mode and the second
                        // switch's assignment.
                        if(_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        {
                            addRegister(RegisterNamesFC.AO_1_MODE);
                            addRegister(RegisterNamesFC.SWITCH2_ASSIGN);
                        }
                        break;
                    }

                // The first auxiliary meter's frequency IO register is added only for these three
                // models. The K-factor and US_OR_METRIC registers are added for every model.
                case MeterTypeForAssignment.AUXILIARY_1 :
                    {
                        if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO || _appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        {
                            addRegister(RegisterNamesFC.AUX1_FREQ_IO);
                        }

                        addRegister(RegisterNamesFC.AUX_MTR_K_FACTOR);
                        addRegister(RegisterNamesFC.US_OR_METRIC);

                        // ECHART_PLUS and FLOW_PRO also carry the switch and status assignments.
                        // ELITE_EXP instead gets the fifth and sixth analog input modes below.
                        if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                        {
                            addRegister(RegisterNamesFC.SWITCH1_ASSIGN);
                            addRegister(RegisterNamesFC.STATUS_ASSIGN);
                        }

                        if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        {
                            addRegister(RegisterNamesFC.ANALOG_IN5_MODE);
                            addRegister(RegisterNamesFC.ANALOG_IN6_MODE);
                        }

                        break;
                    }

                // Unlike AUXILIARY_1, the second auxiliary meter's frequency IO register is added
                // on every model without a model check.
                case MeterTypeForAssignment.AUXILIARY_2:
                    {
                        addRegister(RegisterNamesFC.AUX2_FREQ_IO);
                        addRegister(RegisterNamesFC.AUX_2_K_FACTOR);
                        addRegister(RegisterNamesFC.US_OR_METRIC);

                        if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                        {
                            addRegister(RegisterNamesFC.SWITCH1_ASSIGN);
                            addRegister(RegisterNamesFC.STATUS_ASSIGN);
                        }

                        if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        {
                            addRegister(RegisterNamesFC.ANALOG_IN5_MODE);
                            addRegister(RegisterNamesFC.ANALOG_IN6_MODE);
                        }

                        break;
                    }

                // SWITCH always adds the ASSIGNS group, both pulse configuration registers and the
                // pulse width register.
                case MeterTypeForAssignment.SWITCH:
                    {
                        addGroup(GroupsFC.ASSIGNS);

                        addRegister(RegisterNamesFC.CFG_7_PULSE_1);
                        addRegister(RegisterNamesFC.CFG_7_PULSE_2);
                        addRegister(RegisterNamesFC.PULSE_WIDTH);

                        // ELITE_EXP is the only model for which SWITCH sets the flag true. It also
                        // adds the AO mode register and the ASSIGNS3 group.
                        if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        {
                            addRegister(RegisterNamesFC.AO_1_MODE);
                            addGroup(GroupsFC.ASSIGNS3);
                            _downloadOnlySetRegisters = true;
                        }

                        // The switch wiring group is added on every model except ECHART and ELITE.
                        if (_appConfig.flowComputerID != FlowComputer.ECHART && _appConfig.flowComputerID != FlowComputer.ELITE)
                        {
                            addGroup(GroupsFC.SW_WIRING);
                        }

                        break;
                    }

                // STATUS has no default branch. On ELITE, or any model not listed, the list holds
                // only UNITS and DISABLE_ALARMS and the flag stays false.
                case MeterTypeForAssignment.STATUS :
                    {
                        switch(_appConfig.flowComputerID)
                        {
                            // ELITE_EXP adds the third assign set, the analog input mode groups,
                            // ASSIGNS and CFG_3, and sets the flag true.
                            case FlowComputer.ELITE_EXP:
                                {
                                    addGroup(GroupsFC.ASSIGNS3);
                                    addGroup(GroupsFC.ANALOG_IN_MODE);
                                    addGroup(GroupsFC.AI_MODE_EXP);
                                    addGroup(GroupsFC.ASSIGNS);
                                    addGroup(GroupsFC.CFG_3);
                                    addGroup(GroupsFC.AI_MODE_EXP);
                                    _downloadOnlySetRegisters = true;
                                    break;
                                }

                            // ECHART_PLUS and FLOW_PRO share a shorter set without the
                            // ELITE_EXP-specific groups, and also set the flag true.
                            case FlowComputer.ECHART_PLUS:
                            case FlowComputer.FLOW_PRO:
                                {
                                    addGroup(GroupsFC.ANALOG_IN_MODE);
                                    addGroup(GroupsFC.ASSIGNS);
                                    addGroup(GroupsFC.CFG_3);
                                    _downloadOnlySetRegisters = true;
                                    break;
                                }

                            // ECHART reads only the status assignment and the auxiliary K-factor,
                            // and the flag stays false.
                            case FlowComputer.ECHART:
                                {
                                    addRegister(RegisterNamesFC.STATUS_ASSIGN);
                                    addRegister(RegisterNamesFC.AUX_MTR_K_FACTOR);
                                    break;
                                }

                            // EPLUS_TS skipped UNITS at the top, so its list is just
                            // DISABLE_ALARMS and STATUS_ASSIGN.
                            case FlowComputer.EPLUS_TS:
                                {
                                    addRegister(RegisterNamesFC.STATUS_ASSIGN);
                                    break;
                                }
                        }
                        break;
                    }
            }
        }
        
        /// <summary>
        /// Adds the analog input groups that suit the connected model. ECHART, and any model not
        /// listed, add nothing. Worked example: FLOW_PRO gets the five shared groups plus three of
        /// its own, eight in all. ELITE_EXP gets five plus two, seven in all.
        /// </summary>
        private void commonGroups1()
        {
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                    {
                        addGroup(GroupsFC.ANALOG_FAIL_CODE);
                        addGroup(GroupsFC.ANALOG_IN_MODE);
                        addGroup(GroupsFC.ANALOG_TAGS);
                        addGroup(GroupsFC.ANALOG_IN_CONF);
                        addGroup(GroupsFC.ASSIGNS);

                        // FLOW_PRO alone adds the fourth analog input's fail code and tag and the
                        // TF coefficient group.
                        if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                        {
                            addGroup(GroupsFC.ANALOG4_FAIL_CODE);
                            addGroup(GroupsFC.ANALOG_IN4_TAG);
                            addGroup(GroupsFC.TF_COEFF);
                        }

                        // ELITE_EXP alone adds the extended analog input mode group and the second
                        // analog input configuration group.
                        if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        {
                            addGroup(GroupsFC.AI_MODE_EXP);
                            addGroup(GroupsFC.ANALOG_IN_CONF2);
                        }

                        break;
                    }

                case FlowComputer.ECHART:
                    {
                        break;
                    }

                // EPLUS_TS uses all four per-meter assign groups in place of ASSIGNS, whichever
                // meter is being set up. Its set has no analog input mode group.
                case FlowComputer.EPLUS_TS:
                    {
                        addGroup(GroupsFC.ANALOG_TAGS);
                        addGroup(GroupsFC.ANALOG_IN_CONF);
                        addGroup(GroupsFC.ANALOG_FAIL_CODE);
                        addGroup(GroupsFC.M1_ASSIGNS);
                        addGroup(GroupsFC.M2_ASSIGNS);
                        addGroup(GroupsFC.M3_ASSIGNS);
                        addGroup(GroupsFC.M4_ASSIGNS);
                        break;
                    }
            }
        }

        /// <summary>
        /// Adds the three multivariable groups with no model check. Every caller in this file calls
        /// it after commonGroups1, except BSW and M3_BSW, which skip it.
        /// </summary>
        private void commonGroups2()
        {
            addGroup(GroupsFC.MULTIVARIABLE_FC);
            addGroup(GroupsFC.MULTI_VAR_TAGS);
            addGroup(GroupsFC.MULTIVAR_LIMITS);
        }
        #endregion
    }
}
