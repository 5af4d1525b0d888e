/*
 * Checks the choice in myComboBoxAssignments for the current _meterType against the input
 * assignments already held in _appConfig, before that choice is accepted. checkAssigns is the
 * entry point. It calls checkStatus, checkRTD, checkAnalog1and2 and the AssignmentsWindowCheckings
 * helpers to find registers that already use the same physical input. On each conflict it shows a
 * Yes/No/Cancel warning; on Yes it clears the clashing registers through
 * modbusTableFunctions.setElementValue and records each one with addAdditionalRegister, and
 * sometimes with addRegister. The rest of the file handles unit labels and the toggle between the
 * assignment tab and the wiring tab.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// Interaction logic for AssignmentsWindow.xaml
    /// </summary>
    public partial class AssignmentsWindow : BasicClasses.WindowBase
    {
        /// <summary>
        /// Returns true when the selected assignment may be kept and false when the user declines a
        /// warning or a conflict cannot be resolved. It returns at the first conflict it handles,
        /// so later checks run only when earlier ones find nothing. Each Yes answer writes its
        /// changes into the modbus table before returning true, so a caller that gets true has a
        /// table that is already adjusted.
        /// </summary>
        private bool checkAssigns()
        {
            // With nothing selected, every check is skipped and the method falls through to the
            // final return true.
            if (myComboBoxAssignments.SelectedValue != null)
            {
                // Defaults hold for every flow computer except ELITE_EXP, which uses 0 for the RTD
                // mode and 7 for the analog-4 slot. With ELITE_EXP, for example, a TF_ASSIGN value
                // of 7 counts as an RTD user.
                int RTD_IN_ASSIGN = 1;
                int ANALOG4_ASSIGN = 4 ;
                // Read once here and used only by the analog input 5 and 6 checks further down.
                ushort FLOW_EQ_TYPE = _appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE);
                if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                {
                    RTD_IN_ASSIGN = 0;
                    ANALOG4_ASSIGN = 7;
                }
                // The selected value is converted to a ushort so that it can be compared with the
                // assignment numbers used below.
                ushort assignment = Convert.ToUInt16(myComboBoxAssignments.SelectedValue);
                // Meter types whose assignments name analog inputs. Frequency-style meters are
                // handled in the second block further down.
                if (_meterType == MeterTypeForAssignment.BSW | _meterType == MeterTypeForAssignment.MAIN_METER_DP | _meterType == MeterTypeForAssignment.PRESSURE | _meterType == MeterTypeForAssignment.SPARE1 | _meterType == MeterTypeForAssignment.SPARE2 | _meterType == MeterTypeForAssignment.SPARE3 | _meterType == MeterTypeForAssignment.SPARE4 | _meterType == MeterTypeForAssignment.TEMPERATURE)
                {
                    // On ECHART_PLUS, assignments 1 to 3 are first checked against analog inputs
                    // that are set as status inputs. A declined warning ends the method with
                    // false. Assignment 3 ends the method with whatever checkStatus returns, so
                    // none of the later checks run for it.
                    if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
                    {
                        if (assignment == 1)
                            if (!checkStatus(1)) return false;

                        if (assignment == 2)
                            if (!checkStatus(2)) return false;

                        if (assignment == 3)
                            return checkStatus(3);
                    }
                    // Assignments 1 and 2 clash with RTD use only while RTD_OR_ANALOG_IN is in RTD
                    // mode, that is, equal to RTD_IN_ASSIGN.
                    if (assignment == 1 | assignment == 2)
                        if (_appConfig.getInt16(RegisterNamesFC.RTD_OR_ANALOG_IN) == RTD_IN_ASSIGN)
                        {
                            // This test includes the current meter's own register, but checkRTD
                            // skips that register. When only this meter holds the analog-4 slot,
                            // the list is empty, no prompt appears and the method goes on to the
                            // later checks.
                            if(_appConfig.getInt16(RegisterNamesFC.TF_ASSIGN) == ANALOG4_ASSIGN || _appConfig.getInt16(RegisterNamesFC.SPARE1_ASSIGN) == ANALOG4_ASSIGN || _appConfig.getInt16(RegisterNamesFC.SPARE2_ASSIGN) == ANALOG4_ASSIGN || _appConfig.getInt16(RegisterNamesFC.SPARE3_ASSIGN) == ANALOG4_ASSIGN || _appConfig.getInt16(RegisterNamesFC.SPARE4_ASSIGN) == ANALOG4_ASSIGN)
                            {
                                string names = string.Empty;
                                // names is filled with a comma-separated list that ends in a
                                // five-character " is  " or " are ", for example "Temperature,
                                // Spare 1 are ".
                                List<string> rtdSignals = checkRTD(ref names, ANALOG4_ASSIGN);
                                if (rtdSignals.Count > 0) 
                                {
                                    // The Remove call strips that five-character suffix, so
                                    // "Temperature, Spare 1 are " becomes "Temperature, Spare 1"
                                    // in the second sentence. Because the prompt is shown only
                                    // when Count is above zero, names is never empty at this
                                    // point.
                                    MessageBoxResult mresult = System.Windows.MessageBox.Show(names + "assigned as RTD input!\r\nIf you continue, " + names.Remove(names.Length - 5, 5) + " will be assigned to \"None\".\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                                    if (mresult == MessageBoxResult.Yes)
                                    {
                                        foreach (string item in rtdSignals)
                                        {
                                            // Each clashing assignment register is set to 0 and
                                            // queued with addAdditionalRegister, which keeps the
                                            // modbus table value and the register list in step.
                                            _appConfig.modbusTableFunctions.setElementValue(item, 0);
                                            addAdditionalRegister(item);
                                        }
                                        // Returns at once after resolving the RTD clash, so the
                                        // analog input 5 and 6 checks and the second block do not
                                        // run on this path.
                                        return true;
                                    }
                                    else return false;
                                }
                            }
                        }

                    // On ELITE_EXP, assignment 5 clashes when ANALOG_IN5_MODE is 1 (shown as
                    // "Frequency") or 2 (shown as "Status Input"). Any other mode value leaves
                    // found false and skips this check.
                    if (assignment == 5 && _appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        string frequencyOrStatus = "";
                        bool found = false;
                        if (_appConfig.getInt16(RegisterNamesFC.ANALOG_IN5_MODE) == 1)
                        {
                            frequencyOrStatus = "Frequency";
                            found = true;
                        }
                        if (_appConfig.getInt16(RegisterNamesFC.ANALOG_IN5_MODE) == 2)
                        {
                            frequencyOrStatus = "Status Input";
                            found = true;
                        }
                        if (found)
                        {
                            // The warning path is taken unless FLOW_EQ_TYPE is 2 and AGA7_FREQ_IO
                            // is 0 at the same time.
                            if (FLOW_EQ_TYPE != 2 || _appConfig.getUInt16(RegisterNamesFC.AGA7_FREQ_IO) != 0)
                            {
                                MessageBoxResult mresult = System.Windows.MessageBox.Show("Analog input 5 is assigned as " + frequencyOrStatus + "!\r\nIf you continue, Analog input 5 will be assigned to \"1-30V\" input and " + frequencyOrStatus + " will be disabled.\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                                if (mresult == MessageBoxResult.Yes)
                                {
                                    // Accepting sets the input mode to 0, which the message calls
                                    // "1-30V". It also clears any auxiliary frequency input set to
                                    // 1 and clears STATUS_ASSIGN, so nothing still points at
                                    // analog input 5.
                                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN5_MODE.ToString(),0);
                                    addAdditionalRegister(RegisterNamesFC.ANALOG_IN5_MODE.ToString());
                                    if (_appConfig.getInt16(RegisterNamesFC.AUX1_FREQ_IO) == 1)
                                    {
                                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX1_FREQ_IO.ToString(), 0);
                                        addAdditionalRegister(RegisterNamesFC.AUX1_FREQ_IO.ToString());
                                    }
                                    if (_appConfig.getInt16(RegisterNamesFC.AUX2_FREQ_IO) == 1)
                                    {
                                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX2_FREQ_IO.ToString(), 0);
                                        addAdditionalRegister(RegisterNamesFC.AUX2_FREQ_IO.ToString());
                                    }
                                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 0);
                                    addAdditionalRegister(RegisterNamesFC.STATUS_ASSIGN.ToString());
                                    return true;
                                }
                                else return false;
                            }

                            // This line is reached only when FLOW_EQ_TYPE is 2 and AGA7_FREQ_IO is
                            // 0, so here the test is true. The user then gets an OK-only refusal,
                            // and false is returned with no register changed.
                            if (_appConfig.getUInt16(RegisterNamesFC.AGA7_FREQ_IO) == 0)
                            {
                                MessageBoxResult mresult = System.Windows.MessageBox.Show("Your Main Meter is assigned as Frequency Input 1.\r\nYou cannot assign this meter to Analog Input 5.\r\nIf you want to assign this meter to Analog Input 5, you need to change Main Meter!", "WARNING", MessageBoxButton.OK, MessageBoxImage.Warning);
                                return false;
                            }
                        }
                    }
                    // Mirrors the analog input 5 check for input 6, with different values.
                    // AGA7_FREQ_IO is compared with 1, auxiliary frequency inputs set to 2 are
                    // cleared, and STATUS2_ASSIGN is cleared instead of STATUS_ASSIGN.
                    if (assignment == 6 && _appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        string frequencyOrStatus = "";
                        bool found = false;
                        if (_appConfig.getInt16(RegisterNamesFC.ANALOG_IN6_MODE) == 1)
                        {
                            frequencyOrStatus = "Frequency";
                            found = true;
                        }
                        if (_appConfig.getInt16(RegisterNamesFC.ANALOG_IN6_MODE) == 2)
                        {
                            frequencyOrStatus = "Status Input";
                            found = true;
                        }
                        if (found)
                        {
                            // As with input 5, the warning is skipped only when FLOW_EQ_TYPE is 2
                            // and AGA7_FREQ_IO is 1, and that combination leads to the refusal
                            // below.
                            if (FLOW_EQ_TYPE != 2 || _appConfig.getUInt16(RegisterNamesFC.AGA7_FREQ_IO) != 1)
                            {
                                MessageBoxResult mresult = System.Windows.MessageBox.Show("Analog input 6 is assigned as " + frequencyOrStatus + "!\r\nIf you continue, Analog input 6 will be assigned to \"1-30V\" input and " + frequencyOrStatus + " will be disabled.\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                                if (mresult == MessageBoxResult.Yes)
                                {
                                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN6_MODE.ToString(), 0);
                                    addAdditionalRegister(RegisterNamesFC.ANALOG_IN6_MODE.ToString());
                                    if (_appConfig.getInt16(RegisterNamesFC.AUX1_FREQ_IO) == 2)
                                    {
                                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX1_FREQ_IO.ToString(), 0);
                                        addAdditionalRegister(RegisterNamesFC.AUX1_FREQ_IO.ToString());
                                    }
                                    if (_appConfig.getInt16(RegisterNamesFC.AUX2_FREQ_IO) == 2)
                                    {
                                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX2_FREQ_IO.ToString(), 0);
                                        addAdditionalRegister(RegisterNamesFC.AUX2_FREQ_IO.ToString());
                                    }
                                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS2_ASSIGN.ToString(), 0);
                                    addAdditionalRegister(RegisterNamesFC.STATUS2_ASSIGN.ToString());
                                    return true;
                                }
                                else return false;
                            }

                            // This line is reached only when FLOW_EQ_TYPE is 2 and AGA7_FREQ_IO is
                            // 1, so the refusal is always shown here and false is returned.
                            if (_appConfig.getUInt16(RegisterNamesFC.AGA7_FREQ_IO) == 1)
                            {
                                MessageBoxResult mresult = System.Windows.MessageBox.Show("Your Main Meter is assigned as Frequency Input 2.\r\nYou cannot assign this meter to Analog Input 6.\r\nIf you want to assign this meter to Analog Input 6, you need to change Main Meter!", "WARNING", MessageBoxButton.OK, MessageBoxImage.Warning);
                                return false;
                            }
                        }
                    }
                }
                {
                    // The braces above this line form a plain block with no condition. It
                    // therefore runs for every meter type, including after the analog-input block
                    // has fallen through without returning.
                    if (_meterType == MeterTypeForAssignment.TEMPERATURE || _meterType == MeterTypeForAssignment.SPARE1 || _meterType == MeterTypeForAssignment.SPARE2 || _meterType == MeterTypeForAssignment.SPARE3 || _meterType == MeterTypeForAssignment.SPARE4)
                    {
                        // Taking the analog-4 slot (4, or 7 on ELITE_EXP) for a temperature or
                        // spare meter clashes with any signal on analog input 1 or 2.
                        if (assignment == ANALOG4_ASSIGN)
                        {
                            // On ECHART_PLUS, analog inputs 1 and 2 that are used as status inputs
                            // are handled first. Declining that warning ends the method before the
                            // analog 1 and 2 check.
                            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
                                if (!checkStatus(0))
                                    return false;

                            string names = string.Empty;
                            // checkAnalog1and2 builds names in the same five-character-suffix form
                            // as checkRTD, so the Remove call below strips " is  " or " are ".
                            List<string> analog12signals = checkAnalog1and2(ref names);
                            if (analog12signals.Count > 0)
                            {
                                MessageBoxResult mresult = System.Windows.MessageBox.Show(names + "assigned to analog input 1 or 2!\r\nIf you continue, " + names.Remove(names.Length - 5, 5) + " will be assigned to \"None\".\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                                if (mresult == MessageBoxResult.Yes)
                                {
                                    foreach (string item in analog12signals)
                                    {
                                        _appConfig.modbusTableFunctions.setElementValue(item, 0);
                                        addAdditionalRegister(item);
                                    }
                                    // After the clash is cleared, RTD_OR_ANALOG_IN gets 0 on
                                    // ELITE_EXP and 1 otherwise, the same value as RTD_IN_ASSIGN.
                                    // That puts the shared input into the mode that the assignment
                                    // 1 and 2 check treats as RTD.
                                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.RTD_OR_ANALOG_IN.ToString(), 0);
                                    else _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.RTD_OR_ANALOG_IN.ToString(), 1);
                                    return true;
                                }
                                else return false;
                            }
                        }
                    }
                    // Frequency-style meters. On ELITE_EXP, analog inputs 5 and 6 are checked
                    // first. If no earlier return happens, the result always comes from
                    // checkFrequencyEPlus below.
                    if (_meterType == MeterTypeForAssignment.AUXILIARY_1 || _meterType == MeterTypeForAssignment.AUXILIARY_2 || _meterType == MeterTypeForAssignment.MAIN_METER_FRQ)
                    {
                        if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        {
                            // The main meter's assignment numbers start one lower than those of
                            // the auxiliaries. Main meter value 0 and auxiliary value 1 both mean
                            // analog input 5; main meter value 1 and auxiliary value 2 both mean
                            // analog input 6.
                            ushort zeroForIn5One = 0;
                            if (_meterType != MeterTypeForAssignment.MAIN_METER_FRQ)
                                zeroForIn5One = 1;

                            if (assignment == zeroForIn5One)
                            {
                                string names = string.Empty;
                                // The returned strings are later passed to Enum.Parse, so each one
                                // must match a RegisterNamesFC member name. Otherwise Enum.Parse
                                // throws ArgumentException.
                                List<string> analog5signals = AssignmentsWindowCheckings.checkAnalogs(_appConfig, ref names, 5);
                                
                                if (analog5signals.Count > 0)
                                {
                                    MessageBoxResult mresult = System.Windows.MessageBox.Show(names + "assigned to analog input 5!\r\nIf you continue, " + names.Remove(names.Length - 5, 5) + " will be assigned to \"None\".\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                                    if (mresult == MessageBoxResult.Yes)
                                    {
                                        foreach (string item in analog5signals)
                                        {
                                            _appConfig.modbusTableFunctions.setElementValue(item, 0);
                                            addAdditionalRegister(item);
                                            // Unlike the earlier branches, each cleared register
                                            // is also passed to addRegister as a RegisterNamesFC
                                            // value.
                                            addRegister((RegisterNamesFC)Enum.Parse(typeof(RegisterNamesFC), item));
                                        }
                                        return true;
                                    }
                                    else return false;
                                }

                                // A mode above 1 leads here to a status warning, but the method
                                // clears only STATUS_ASSIGN and leaves ANALOG_IN5_MODE unchanged.
                                if (_appConfig.getInt16(RegisterNamesFC.ANALOG_IN5_MODE) > 1)
                                {
                                    MessageBoxResult mresult = System.Windows.MessageBox.Show("Status is assigned to analog input 5!\r\nIf you continue, Status will be disabled.\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                                    if (mresult == MessageBoxResult.Yes)
                                    {
                                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 0);
                                        addAdditionalRegister(RegisterNamesFC.STATUS_ASSIGN.ToString());
                                        addRegister(RegisterNamesFC.STATUS_ASSIGN);
                                        return true;
                                    }
                                    else return false;
                                }
                            }

                            // Analog input 6 is one assignment number above analog input 5: 2 for
                            // auxiliaries and 1 for the main meter.
                            if (assignment == zeroForIn5One + 1)
                            {
                                string names = string.Empty;
                                // The list is named analog5signals, but it holds the result of the
                                // analog input 6 check.
                                List<string> analog5signals = AssignmentsWindowCheckings.checkAnalogs(_appConfig, ref names, 6);
                                if (analog5signals.Count > 0)
                                {
                                    MessageBoxResult mresult = System.Windows.MessageBox.Show(names + "assigned to analog input 6!\r\nIf you continue, " + names.Remove(names.Length - 5, 5) + " will be assigned to \"None\".\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                                    if (mresult == MessageBoxResult.Yes)
                                    {
                                        foreach (string item in analog5signals)
                                        {
                                            _appConfig.modbusTableFunctions.setElementValue(item, 0);
                                            addAdditionalRegister(item);
                                            addRegister((RegisterNamesFC)Enum.Parse(typeof(RegisterNamesFC), item));
                                        }
                                        return true;
                                    }
                                    else return false;
                                }

                                if (_appConfig.getInt16(RegisterNamesFC.ANALOG_IN6_MODE) > 1)
                                {
                                    MessageBoxResult mresult = System.Windows.MessageBox.Show("Status is assigned to analog input 6!\r\nIf you continue, Status will be disabled.\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                                    if (mresult == MessageBoxResult.Yes)
                                    {
                                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS2_ASSIGN.ToString(), 0);
                                        addAdditionalRegister(RegisterNamesFC.STATUS2_ASSIGN.ToString());
                                        addRegister(RegisterNamesFC.STATUS2_ASSIGN);
                                        return true;
                                    }
                                    else return false;
                                }
                            }
                        }

                        // Reached for these meter types on every flow computer when no ELITE_EXP
                        // analog 5 or 6 branch returned. Its result becomes the result of
                        // checkAssigns.
                        return AssignmentsWindowCheckings.checkFrequencyEPlus(_appConfig, assignment, _meterType);
                    }
                }
            }
            // Reached when nothing is selected, for meter types that no branch handles, and
            // whenever no conflict triggered a return.
            return true;
        }

        /// <summary>
        /// status selects which analog inputs to test for mode 2, the value that the messages call
        /// a status input: 0 tests inputs 1 and 2 together, and 1 to 3 test that single input. On
        /// Yes, a mode set to 1 ("4-20mA") and its paired status register cleared. Analog input n
        /// pairs with STATUS(n+1)_ASSIGN: input 1 with STATUS2_ASSIGN, input 2 with STATUS3_ASSIGN,
        /// input 3 with STATUS4_ASSIGN.
        /// </summary>
        private bool checkStatus(int status)
        {
            switch (status)
            {
                // When only one of the two inputs is in status mode, Yes still sets both modes to
                // 1 and clears both STATUS2_ASSIGN and STATUS3_ASSIGN.
                case 0:
                    if (_appConfig.getInt16(RegisterNamesFC.ANALOG_IN1_MODE) == 2 || _appConfig.getInt16(RegisterNamesFC.ANALOG_IN2_MODE) == 2)
                    {
                        MessageBoxResult mresult = System.Windows.MessageBox.Show("Analog input 1 or/and Analog input 2 are assigned as Status Input!\r\nIf you continue, Analog input 1 or/and Analog input 2 will be assigned to \"4-20mA\" and Status input 1 or/and Status input 2 will be disabled.\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                        if (mresult == MessageBoxResult.Yes)
                        {
                            // Each register change is then queued with addAdditionalRegister, so
                            // the table and the register list stay in step.
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN1_MODE.ToString(), 1);
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN2_MODE.ToString(), 1);
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS2_ASSIGN.ToString(), 0);
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS3_ASSIGN.ToString(), 0);
                            addAdditionalRegister(RegisterNamesFC.ANALOG_IN1_MODE.ToString());
                            addAdditionalRegister(RegisterNamesFC.ANALOG_IN2_MODE.ToString());
                            addAdditionalRegister(RegisterNamesFC.STATUS2_ASSIGN.ToString());
                            addAdditionalRegister(RegisterNamesFC.STATUS3_ASSIGN.ToString());
                            return true;
                        }
                        return false;
                    }
                    break;

                // Touches analog input 1 and its STATUS2_ASSIGN register only.
                case 1:
                    if (_appConfig.getInt16(RegisterNamesFC.ANALOG_IN1_MODE) == 2)
                    {
                        MessageBoxResult mresult = System.Windows.MessageBox.Show("Analog input 1 is assigned as Status Input!\r\nIf you continue, Analog input 1 will be assigned to \"4-20mA\" and Status input 1 will be disabled.\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                        if (mresult == MessageBoxResult.Yes)
                        {
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN1_MODE.ToString(), 1);
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS2_ASSIGN.ToString(), 0);
                            addAdditionalRegister(RegisterNamesFC.ANALOG_IN1_MODE.ToString());
                            addAdditionalRegister(RegisterNamesFC.STATUS2_ASSIGN.ToString());
                            return true;
                        }
                        return false;
                    }
                    break;

                // Touches analog input 2 and its STATUS3_ASSIGN register only.
                case 2:
                    if (_appConfig.getInt16(RegisterNamesFC.ANALOG_IN2_MODE) == 2)
                    {
                        MessageBoxResult mresult = System.Windows.MessageBox.Show("Analog input 2 is assigned as Status Input!\r\nIf you continue, Analog input 2 will be assigned to \"4-20mA\" and Status input 2 will be disabled.\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                        if (mresult == MessageBoxResult.Yes)
                        {
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN2_MODE.ToString(), 1);
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS3_ASSIGN.ToString(), 0);
                            addAdditionalRegister(RegisterNamesFC.ANALOG_IN2_MODE.ToString());
                            addAdditionalRegister(RegisterNamesFC.STATUS3_ASSIGN.ToString());
                            return true;
                        }
                        return false;
                    }
                    break;

                // Touches analog input 3 and its STATUS4_ASSIGN register only.
                case 3:
                    if (_appConfig.getInt16(RegisterNamesFC.ANALOG_IN3_MODE) == 2)
                    {
                        MessageBoxResult mresult = System.Windows.MessageBox.Show("Analog input 3 is assigned as Status Input!\r\nIf you continue, Analog input 3 will be assigned to \"4-20mA\" and Status input 3 will be disabled.\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                        if (mresult == MessageBoxResult.Yes)
                        {
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN3_MODE.ToString(), 1);
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS4_ASSIGN.ToString(), 0);
                            addAdditionalRegister(RegisterNamesFC.ANALOG_IN3_MODE.ToString());
                            addAdditionalRegister(RegisterNamesFC.STATUS4_ASSIGN.ToString());
                            return true;
                        }
                        return false;
                    }
                    break;
            }
            // Returns true when the input was not in status mode or when status is outside 0 to 3,
            // so the caller goes on.
            return true;
        }

        /// <summary>
        /// Collects the names of the temperature and spare assignment registers whose value equals
        /// RTDAssignment. It skips the register that belongs to the current _meterType, so a meter
        /// never clashes with itself. Matching display names are appended to names, and the
        /// register names are returned for clearing.
        /// </summary>
        private List<string> checkRTD(ref string names, int RTDAssignment)
        {
            List<string> result = new List<string>();
            short tmpAssign = 0;
            if (_meterType != MeterTypeForAssignment.TEMPERATURE)
            {
                tmpAssign = _appConfig.getInt16(RegisterNamesFC.TF_ASSIGN);
                if (tmpAssign == RTDAssignment)
                {
                    result.Add(RegisterNamesFC.TF_ASSIGN.ToString());
                    names = names + "Temperature, ";
                }
            }
            if (_meterType != MeterTypeForAssignment.SPARE1)
            {
                tmpAssign = _appConfig.getInt16(RegisterNamesFC.SPARE1_ASSIGN);
                if (tmpAssign == RTDAssignment)
                {
                    result.Add(RegisterNamesFC.SPARE1_ASSIGN.ToString());
                    names = names + "Spare 1, ";
                }
            }
            if (_meterType != MeterTypeForAssignment.SPARE2)
            {
                tmpAssign = _appConfig.getInt16(RegisterNamesFC.SPARE2_ASSIGN);
                if (tmpAssign == RTDAssignment)
                {
                    result.Add(RegisterNamesFC.SPARE2_ASSIGN.ToString());
                    names = names + "Spare 2, ";
                }
            }
            if (_meterType != MeterTypeForAssignment.SPARE3)
            {
                tmpAssign = _appConfig.getInt16(RegisterNamesFC.SPARE3_ASSIGN);
                if (tmpAssign == RTDAssignment)
                {
                    result.Add(RegisterNamesFC.SPARE3_ASSIGN.ToString());
                    names = names + "Spare 3, ";
                }
            }
            if (_meterType != MeterTypeForAssignment.SPARE4)
            {
                tmpAssign = _appConfig.getInt16(RegisterNamesFC.SPARE4_ASSIGN);
                if (tmpAssign == RTDAssignment)
                {
                    result.Add(RegisterNamesFC.SPARE4_ASSIGN.ToString());
                    names = names + "Spare 4, ";
                }
            }
            // Drops the trailing ", " and adds a suffix of exactly five characters. " is  " has
            // two trailing spaces to match the length of " are ", so callers can strip it with
            // Remove(Length - 5, 5). With no matches, names is left as it came in.
            if (result.Count == 1)
            {
                names = names.Remove(names.Length - 2, 2);
                names = names + " is  ";
            }
            if (result.Count > 1)
            {
                names = names.Remove(names.Length - 2, 2);
                names = names + " are ";
            }
            return result;
        }

        /// <summary>
        /// Returns the registers that hold analog input 1 or 2 (value 1 or 2) and appends their
        /// display names to names. Pressure, DP and BS&amp;W are always tested. A spare register is
        /// tested unless it belongs to the current meter. Temperature is tested only when the
        /// current meter is a spare, so a temperature meter is not compared with its own register.
        /// </summary>
        private List<string> checkAnalog1and2(ref string names)
        {
            List<string> result = new List<string>();
            short tmpAssign = 0;

            // Each register is read into the same local and tested for 1 or 2. A value of 0 or any
            // other number is not treated as a clash.
            tmpAssign = _appConfig.getInt16(RegisterNamesFC.PF_ASSIGN);
            if (tmpAssign == 1 | tmpAssign == 2)
            {
                result.Add(RegisterNamesFC.PF_ASSIGN.ToString());
                names = names + "Pressure, ";
            }

            tmpAssign = _appConfig.getInt16(RegisterNamesFC.DP_ASSIGN);
            if (tmpAssign == 1 | tmpAssign == 2)
            {
                result.Add(RegisterNamesFC.DP_ASSIGN.ToString());
                names = names + "DP, ";
            }

                tmpAssign = _appConfig.getInt16(RegisterNamesFC.BSW_ASSIGN);
            if (tmpAssign == 1 | tmpAssign == 2)
            {
                result.Add(RegisterNamesFC.BSW_ASSIGN.ToString());
                names = names + "BS&W, ";
            }

            if (_meterType != MeterTypeForAssignment.SPARE1)
            {
                tmpAssign = _appConfig.getInt16(RegisterNamesFC.SPARE1_ASSIGN);
                if (tmpAssign == 1 | tmpAssign == 2)
                {
                    result.Add(RegisterNamesFC.SPARE1_ASSIGN.ToString());
                    names = names + "Spare 1, ";
                }
            }
            if (_meterType != MeterTypeForAssignment.SPARE2)
            {
                tmpAssign = _appConfig.getInt16(RegisterNamesFC.SPARE2_ASSIGN);
                if (tmpAssign == 1 | tmpAssign == 2)
                {
                    result.Add(RegisterNamesFC.SPARE2_ASSIGN.ToString());
                    names = names + "Spare 2, ";
                }
            }
            if (_meterType != MeterTypeForAssignment.SPARE3)
            {
                tmpAssign = _appConfig.getInt16(RegisterNamesFC.SPARE3_ASSIGN);
                if (tmpAssign == 1 | tmpAssign == 2)
                {
                    result.Add(RegisterNamesFC.SPARE3_ASSIGN.ToString());
                    names = names + "Spare 3, ";
                }
            }
            if (_meterType != MeterTypeForAssignment.SPARE4)
            {
                tmpAssign = _appConfig.getInt16(RegisterNamesFC.SPARE4_ASSIGN);
                if (tmpAssign == 1 | tmpAssign == 2)
                {
                    result.Add(RegisterNamesFC.SPARE4_ASSIGN.ToString());
                    names = names + "Spare 4, ";
                }
            }
            // A temperature meter skips this test, because TF_ASSIGN is that meter's own register.
            if (_meterType == MeterTypeForAssignment.SPARE1 | _meterType == MeterTypeForAssignment.SPARE2 | _meterType == MeterTypeForAssignment.SPARE3 | _meterType == MeterTypeForAssignment.SPARE4)
            {
                tmpAssign = _appConfig.getInt16(RegisterNamesFC.TF_ASSIGN);
                if (tmpAssign == 1 | tmpAssign == 2)
                {
                    result.Add(RegisterNamesFC.TF_ASSIGN.ToString());
                    names = names + "Temperature, ";
                }
            }
            // Same suffix rule as in checkRTD: " is  " for one match and " are " for several, both
            // five characters long.
            if (result.Count == 1)
            {
                names = names.Remove(names.Length - 2, 2);
                names = names + " is  ";
            }
            if (result.Count > 1)
            {
                names = names.Remove(names.Length - 2, 2);
                names = names + " are ";
            }
            return result;
        }

        private void tabControl1_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        { }

        /// <summary>
        /// A change of system units refreshes both the secondary-unit controls and the auxiliary
        /// K-factor label. Each method leaves meter types it does not handle untouched.
        /// </summary>
        private void myComboBoxSystemUnits_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        { 
            setSecondaryUnits();
            setAuxiliaryUnits();
        }
        
        /// <summary>
        /// Only pressure and main-meter DP show a secondary-unit choice. Index 0 hides the
        /// secondary combo box and shows the PSIA label instead; any other index reverses that.
        /// </summary>
        private void setSecondaryUnits()
        {
            switch (_meterType)
            {
                case MeterTypeForAssignment.PRESSURE:
                case MeterTypeForAssignment.MAIN_METER_DP:
                    if (myComboBoxSystemUnits.SelectedIndex == 0)
                    {
                        // The combo box is disabled as well as collapsed, so its selection cannot
                        // be changed while it is hidden.
                        myComboBoxSecondaryUnits.IsEnabled = false;
                        myComboBoxSecondaryUnits.Visibility = Visibility.Collapsed;
                        myLabelPSIA.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        myComboBoxSecondaryUnits.IsEnabled = true;
                        myComboBoxSecondaryUnits.Visibility = Visibility.Visible;
                        myLabelPSIA.Visibility = Visibility.Collapsed;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// For auxiliary meters only, the K-factor label follows the system units: index 0 gives
        /// pulses per BBL and any other index gives pulses per M3.
        /// </summary>
        private void setAuxiliaryUnits()
        {
            switch (_meterType)
            {
                case MeterTypeForAssignment.AUXILIARY_1:
                case MeterTypeForAssignment.AUXILIARY_2:
                    if (myComboBoxSystemUnits.SelectedIndex == 0)
                        myLabelAuxKFactor.Content = "K Factor(Pulse/BBL)";
                    else myLabelAuxKFactor.Content = "K Factor(Pulse/M3)";

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Toggles between the assignment tab (index 0) and the wiring tab (index 1). Button text,
        /// arrow direction and the print button are updated to match. Any index other than 0
        /// returns the window to the assignment tab.
        /// </summary>
        private void buttonShowDrawing_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (tabControlMain.SelectedIndex == 0)
            {
                tabControlMain.SelectedIndex = 1;
                textBlockWiring.Text = "Back To Assignment";
                // A rotation of 180 degrees points the arrow back while the wiring tab is showing;
                // 0 restores it.
                wiringArrow.RenderTransform = new System.Windows.Media.RotateTransform(180);
                myButtonPrintWiring.Visibility = Visibility.Visible;
            }
            else
            {
                tabControlMain.SelectedIndex = 0;
                textBlockWiring.Text = "Show Wiring";
                wiringArrow.RenderTransform = new System.Windows.Media.RotateTransform(0);
                // The print button is set to Hidden rather than Collapsed, so it keeps its place
                // in the layout while it is invisible.
                myButtonPrintWiring.Visibility = Visibility.Hidden;
            }
        }
    }
}
