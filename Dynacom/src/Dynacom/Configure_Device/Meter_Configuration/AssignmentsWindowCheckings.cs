using System.Collections.Generic;
using System.Linq;
using System.Windows;


namespace Dynacom.Configure_Device.Meter_Configuration {
    /// <summary>
    /// checks for checking assignments. Needed because enterprice X
    /// </summary>
    static class AssignmentsWindowCheckings {
        //assing windows check
        private static  bool enter = true;

        /// <summary>
        /// check analogs used in other assignments
        /// </summary>
        /// <param name="appConfig"></param>
        /// <param name="names"></param>
        /// <param name="analog"></param>
        /// <returns></returns>
        public static List<string> checkAnalogs(AppConfig appConfig, ref string names, int analog) {
            // Returns the register name of every assignment equal to analog. The readable labels
            // are appended to names, never reset, so any prefix from the caller is kept. Example:
            // if Pressure and DP match, names gains "Pressure, DP are ".
            List<string> names_res = new List<string>();
            if (appConfig.getInt16(RegisterNamesFC.PF_ASSIGN) == analog) {
                names_res.Add(RegisterNamesFC.PF_ASSIGN.ToString());
                names += "Pressure, ";
            }
            if (appConfig.getInt16(RegisterNamesFC.TF_ASSIGN) == analog) {
                names_res.Add(RegisterNamesFC.TF_ASSIGN.ToString());
                names += "Temperature, ";
            }
            if (appConfig.getInt16(RegisterNamesFC.DP_ASSIGN) == analog) {
                names_res.Add(RegisterNamesFC.DP_ASSIGN.ToString());
                names += "DP, ";
            }
            if (appConfig.getInt16(RegisterNamesFC.BSW_ASSIGN) == analog) {
                names_res.Add(RegisterNamesFC.BSW_ASSIGN.ToString());
                names += "BS&W, ";
            }
            if (appConfig.getInt16(RegisterNamesFC.SPARE1_ASSIGN) == analog) {
                names_res.Add(RegisterNamesFC.SPARE1_ASSIGN.ToString());
                names += "Spare 1, ";
            }
            if (appConfig.getInt16(RegisterNamesFC.SPARE2_ASSIGN) == analog) {
                names_res.Add(RegisterNamesFC.SPARE2_ASSIGN.ToString());
                names += "Spare 2, ";
            }
            if (appConfig.getInt16(RegisterNamesFC.SPARE3_ASSIGN) == analog) {
                names_res.Add(RegisterNamesFC.SPARE3_ASSIGN.ToString());
                names += "Spare 3, ";
            }
            if (appConfig.getInt16(RegisterNamesFC.SPARE4_ASSIGN) == analog) {
                names_res.Add(RegisterNamesFC.SPARE4_ASSIGN.ToString());
                names += "Spare 4, ";
            }

            // The trailing ", " is cut only when something was appended, so with no match names is
            // left exactly as passed in.
            if (names_res.Count == 1) {
                names = names.Remove(names.Length - 2, 2);
                names = names + " is  ";
            }
            if (names_res.Count > 1) {
                names = names.Remove(names.Length - 2, 2);
                names = names + " are ";
               
            }

            return names_res;            
        }

        /// <summary>
        /// check frequency type and reset if is needed for enterprice X
        /// </summary>
        /// <param name="appConfig"></param>
        /// <param name="assign"></param>
        /// <param name="meterType"></param>
        /// <returns></returns>
        public static bool checkFrequencyEPlus(AppConfig appConfig, int assign, MeterTypeForAssignment meterType)
        {
            // enter is shared by every caller. After a refusal it is false, so the very next call
            // skips all checks, returns true and re-arms.
            if (enter) {
                // Offset compared with assign below. For the main meter, assign 0 takes Status
                // Input 1 and assign 1 takes Switch Output 1; for auxiliaries these are assign 1
                // and 2.
                int freqMeterMoreTo0 = 1;//auxiliary meter for enterprice X
                if (meterType == MeterTypeForAssignment.MAIN_METER_FRQ)
                {
                    freqMeterMoreTo0 = 0;//main meter for enterprice X
                }
                //check if unit is enterprise X
                if (appConfig.flowComputerID == FlowComputer.ECHART_PLUS
                    || appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                {
                    //if we are settion main meter
                    if (freqMeterMoreTo0 == 0)
                    {
                        // Before the main meter takes one input, the other frequency source is
                        // released: assign 1 frees Status Input 1, any other value frees Switch
                        // Output 1.
                        if (assign == 1)
                        {
                            resetFrequency_1(appConfig);
                        }
                        else
                        {
                            resetFrequency_2(appConfig);
                        }
                    }
                    // if EFC Model is AGA7 and AGA7_Pulse_Input = 1, show a warning and change main meter settings
                    if (appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) == 2 &&
                        appConfig.getUInt16(RegisterNamesFC.USE_SLOW_PULSE) != 0)
                    {
                        // With FLOW_EQ_TYPE 2 and slow pulse on, an auxiliary may not take assign
                        // 1, and the main meter may only keep AGA7_FREQ_IO.
                        if (meterType != MeterTypeForAssignment.MAIN_METER_FRQ)
                        {
                            if (assign == freqMeterMoreTo0)
                            {
                                MessageBox.Show("Main meter is assigned as \"Slow Pulse Input\", auxiliary meter cannot be assigned as Frequency 1.\r\n" +
                                    "If you want to assign auxiliary meter to Frequency 1, you need to change Main meter settings.",
                                    "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                //also exit
                                enter = false;
                                // Clearing enter here makes the next call pass unchecked.
                                return false;
                            }
                        }
                        else
                        {
                            if (assign != appConfig.getInt16(RegisterNamesFC.AGA7_FREQ_IO))
                            {
                                MessageBox.Show("Main meter is assigned as \"Slow Pulse Input\".\r\n" +
                                    "If you want to assign Main meter as Frequency, you need to change Main meter settings.",
                                    "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                //exit
                                enter = false;
                                return false;
                            }
                        }
                    }
                    //if we are setting for main meter
                    if (assign == freqMeterMoreTo0)
                    {
                        //if Status assignment is not set as Frequency, exit or change value
                        if (appConfig.getInt16(RegisterNamesFC.STATUS_ASSIGN) != 5)
                        {
                            
                            // Status Input 1 must hold code 5 for this input. No or Cancel aborts
                            // without writing anything.
                            MessageBoxResult resWin = MessageBox.Show("Status Input 1 will be assigned as Frequency Input.\r\nDo you want to continue?",
                                "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                            //if yes assign status assignment to frequency
                            if (resWin == MessageBoxResult.Yes)
                            {
                                // Status has just been taken, so only the Switch Output side of
                                // the auxiliaries is rechecked.
                                appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 5);

                                //if Main Meter is not set, reset auxiliaries
                                return checkAuxiliariesFrequency_2(appConfig, assign, meterType);

                            }
                            else
                            {
                                //exit
                                return false;
                            }

                        }//not frequency
                    }
                    else
                    {
                        //if we are setting main meter and Switch Output 1 assignment is not set as Frequency, exit or change value
                        if (assign == freqMeterMoreTo0 + 1)
                        {
                            // Switch Output 1 uses code 55 for frequency, not the 5 used by
                            // status.
                            if (appConfig.getInt16(RegisterNamesFC.SWITCH1_ASSIGN) != 55)
                            {
                                MessageBoxResult resWin = MessageBox.Show("Switch Output 1 will be assigned as Frequency Input.\r\nDo you want to continue?",
                                    "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                                //if yes assign status assignment to frequency
                                if (resWin == MessageBoxResult.Yes)
                                {
                                    // Switch Output 1 has just been taken, so only the Status
                                    // Input side is rechecked.
                                    appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SWITCH1_ASSIGN.ToString(), 55);

                                    //if Main Meter and Status are not set, reset auxiliaries
                                    return checkAuxiliariesFrequency_1(appConfig, assign, meterType);

                                }
                                else
                                {
                                    //exit
                                    return false;
                                }
                            }//not frequency
                        }
                    }
                    //if Main Meter is not set, reset auxiliaries
                    return checkAuxiliariesFrequency_1(appConfig, assign, meterType) &
                            checkAuxiliariesFrequency_2(appConfig, assign, meterType);
                }
            }
            else {
                // Reached only right after a refusal; this call passes and the checks are
                // re-armed.
                enter = true;
            }
            // Units other than ECHART_PLUS and FLOW_PRO always pass.
            return true;
        }
        /// <summary>
        /// reset aurx frequency fo x+ if main has assigned
        /// </summary>
        /// <param name="appConfig"></param>
        /// <param name="assign"></param>
        /// <param name="meterType"></param>
        /// <returns></returns>
        static bool checkAuxiliariesFrequency_1(AppConfig appConfig, int assign, MeterTypeForAssignment meterType) {
            //check is main meter is assigned with frequency and we are doing assignment for auxiliary meter 
            if (appConfig.getInt16(RegisterNamesFC.STATUS_ASSIGN) == 5 && meterType == MeterTypeForAssignment.AUXILIARY_1 && assign != 1
                && appConfig.getInt16(RegisterNamesFC.AUX2_FREQ_IO) != 1)
            {
                //check if exist EFC Mode AGA7
                if (appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) != 2 ||
                    appConfig.getInt16(RegisterNamesFC.AGA7_FREQ_IO) != 0)
                {

                    // Status is offered for release only when it holds frequency (5), this
                    // auxiliary is leaving assign 1 and the other auxiliary does not use 1. With
                    // FLOW_EQ_TYPE 2 and AGA7_FREQ_IO 0 it is kept. Cancel returns false.
                    MessageBoxResult resWin = MessageBox.Show("Status Input 1 will be assigned as None.\r\nDo you want to continue?",
                            "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                    //if yes assign status assignment to none
                    if (resWin == MessageBoxResult.Yes)
                    {
                        // Writing 0 sets the input to None, as the message states.
                        appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 0);
                        return true;
                    }
                    else
                    {
                        //exit
                        return false;
                    }
                }
            }
            //check is main meter is assigned with frequency and we are doing assignment for auxiliary meter 
            if (appConfig.getInt16(RegisterNamesFC.STATUS_ASSIGN) == 5 && meterType == MeterTypeForAssignment.AUXILIARY_2 && assign != 1
                && appConfig.getInt16(RegisterNamesFC.AUX1_FREQ_IO) != 1)
            {
                //check if exist EFC Mode AGA7
                if (appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) != 2 ||
                    appConfig.getInt16(RegisterNamesFC.AGA7_FREQ_IO) != 0)
                {
                    MessageBoxResult resWin = MessageBox.Show("Status Input 1 will be assigned as None.\r\nDo you want to continue?",
                            "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                    //if yes assign status assignment to none
                    if (resWin == MessageBoxResult.Yes)
                    {
                        appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 0);
                        return true;
                    }
                    else
                    {
                        //exit
                        return false;
                    }
                }
            }
            // True when nothing applied, so the caller carries on.
            return true;

        }
        /// <summary>
        /// Counterpart of checkAuxiliariesFrequency_1 for Switch Output 1 (code 55, assign 2). It
        /// is kept when FLOW_EQ_TYPE is 2 and AGA7_FREQ_IO is 1.
        /// </summary>
        static bool checkAuxiliariesFrequency_2(AppConfig appConfig, int assign, MeterTypeForAssignment meterType) {
            //check is main meter is assigned with frequency and we are doing assignment for auxiliary meter 
            if (appConfig.getInt16(RegisterNamesFC.SWITCH1_ASSIGN) == 55 && meterType == MeterTypeForAssignment.AUXILIARY_1 && assign != 2
                && appConfig.getInt16(RegisterNamesFC.AUX2_FREQ_IO) != 2)
            {
                //check if exist EFC Mode AGA7
                if (appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) != 2 ||
                    appConfig.getInt16(RegisterNamesFC.AGA7_FREQ_IO) != 1)
                {
                    MessageBoxResult resWin = MessageBox.Show("Switch Output 1 will be assigned as None.\r\nDo you want to continue?",
                            "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                    //if yes assign status assignment to none
                    if (resWin == MessageBoxResult.Yes)
                    {
                        appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SWITCH1_ASSIGN.ToString(), 0);
                        return true;
                    }
                    else
                    {
                        //exit
                        return false;
                    }
                }
            }
            //check is main meter is assigned with frequency and we are doing assignment for auxiliary meter 
            if (appConfig.getInt16(RegisterNamesFC.SWITCH1_ASSIGN) == 55 && meterType == MeterTypeForAssignment.AUXILIARY_2 && assign != 2
                && appConfig.getInt16(RegisterNamesFC.AUX1_FREQ_IO) != 2)
            {
                //check if exist EFC Mode AGA7
                if (appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) != 2 ||
                    appConfig.getInt16(RegisterNamesFC.AGA7_FREQ_IO) != 1)
                {
                    MessageBoxResult resWin = MessageBox.Show("Switch Output 1 will be assigned as None.\r\nDo you want to continue?",
                            "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                    //if yes assign status assignment to none
                    if (resWin == MessageBoxResult.Yes)
                    {
                        appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SWITCH1_ASSIGN.ToString(), 0);
                        return true;
                    }
                    else
                    {
                        //exit
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// reset frequency for x+ meter 1
        /// </summary>
        /// <param name="appConfig"></param>
        static void resetFrequency_1(AppConfig appConfig) {
            // The model check is repeated here, so the reset is harmless on other units whoever
            // calls it.
            if (appConfig.flowComputerID == FlowComputer.ECHART_PLUS
                    || appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {

                //if auxilieries is not set for Frequency_1
                if (appConfig.getUInt16(RegisterNamesFC.AUX1_FREQ_IO) != 1
                    && appConfig.getUInt16(RegisterNamesFC.AUX2_FREQ_IO) != 1)
                {
                    //if Status is assign as Pulse 
                    if (appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) == 6)
                    {
                        // Code 6 is slow pulse. USE_SLOW_PULSE is cleared as well, so the
                        // slow-pulse refusal in checkFrequencyEPlus stops applying.
                        MessageBox.Show("Status Input 1 will be assigned from \"Slow Pulse Input\" to None.",
                                        "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 0);
                        appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.USE_SLOW_PULSE.ToString(), 0);
                    }
                    // The value is read again after the write above, so a former 6 is now 0 and
                    // the unit is not reset or warned twice.
                    if (appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) == 5)
                    {
                        appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 0);
                        MessageBox.Show("Status Input 1 will be assigned to None",
                                        "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }//end if auxilieries is not set for Frequency_1
            }//end if model is xplus
        }
        /// <summary>
        /// reset frequency for x+ meter 2
        /// </summary>
        /// <param name="appConfig"></param>
        static void resetFrequency_2(AppConfig appConfig) {
            if (appConfig.flowComputerID == FlowComputer.ECHART_PLUS
                    || appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                //if auxilieries is not set for Frequency_2
                if (appConfig.getUInt16(RegisterNamesFC.AUX1_FREQ_IO) != 2
                    && appConfig.getUInt16(RegisterNamesFC.AUX2_FREQ_IO) != 2)
                {
                    // Switch Output 1 is freed only when it holds frequency (55); other uses of it
                    // are left alone.
                    if (appConfig.getUInt16(RegisterNamesFC.SWITCH1_ASSIGN) == 55)
                    {
                        appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SWITCH1_ASSIGN.ToString(), 0);
                        MessageBox.Show("Switch Output 1\" will be assigned to None",
                                                "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }

                }//end if auxilieries is not set for Frequency_2
            }//end if model is xplus
        }

    }//end class
}//end namespace
