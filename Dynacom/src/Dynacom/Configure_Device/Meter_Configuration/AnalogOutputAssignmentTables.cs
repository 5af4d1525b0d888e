/*
 * Supplies the choices for a device's analog-output assignment setting and turns a stored
 * assignment code back into its label. Each of the four builder methods returns a new list of
 * ComboboxObject pairs. MyKey is the numeric code, and MyText is that code padded to a
 * five-character prefix such as "0  - " or "11 - ", followed by the label. assignmentString picks
 * one builder from the FlowComputer value, scans that list for the code and returns the label
 * without its prefix, or "None" when nothing matches. The same code can mean different things on
 * different devices, so every lookup has to go through the table for that device.
 */
using System;
using System.Collections.Generic;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    public class AnalogOutputAssignmentTables
    {
        /// <summary>
        /// Table that assignmentString uses for both ECHART_PLUS and FLOW_PRO. The only difference
        /// between them is that FLOW_PRO gets no PID entry, so code 1 is absent for it. Codes run
        /// 0–2, 11–14 and 21–34, with gaps in between.
        /// </summary>
        public List<ComboboxObject> ComboboxDataAOAssignmentEPlus(FlowComputer flowComputerID)
        {
            List<ComboboxObject> comboboxDataAOAMsgID = new List<ComboboxObject>();
            comboboxDataAOAMsgID.Clear();
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "0  - None", MyKey = 0 });
            // Any value other than FLOW_PRO, including ECHART_PLUS, keeps the PID choice at code
            // 1.
            if (flowComputerID != FlowComputer.FLOW_PRO)
            {
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "1  - PID", MyKey = 1 });
            }
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "2  - Remote Control", MyKey = 2 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "11 - Gross Flow", MyKey = 11 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "12 - Net Flow", MyKey = 12 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "13 - Mass Flow", MyKey = 13 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "14 - Energy Flow", MyKey = 14 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "21 - DP", MyKey = 21 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "22 - Temperature", MyKey = 22 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "23 - Pressure", MyKey = 23 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "24 - Density", MyKey = 24 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "25 - Density Temperature", MyKey = 25 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "26 - Density Base", MyKey = 26 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "27 - SG", MyKey = 27 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "28 - Aux. Meter 1 Gross Flow", MyKey = 28 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "29 - Spare Input 1", MyKey = 29 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "30 - Spare Input 2", MyKey = 30 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "31 - Spare Input 3", MyKey = 31 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "32 - Spare Input 4", MyKey = 32 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "33 - Aux.Meter 2 Gross Flow", MyKey = 33 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "34 - BS&W", MyKey = 34 });
            return comboboxDataAOAMsgID;
        }

        /// <summary>
        /// Same entries as the ECHART_PLUS table from 0 to 33 but without code 34 (BS&amp;W), so a
        /// stored 34 on an ECHART resolves to "None".
        /// </summary>
        public List<ComboboxObject> ComboboxDataAOAssignmentEchart()
        {
            List<ComboboxObject> comboboxDataAOAMsgID = new List<ComboboxObject>();
            comboboxDataAOAMsgID.Clear();
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "0  - None", MyKey = 0 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "1  - PID", MyKey = 1 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "2  - Remote Control", MyKey = 2 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "11 - Gross Flow", MyKey = 11 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "12 - Net Flow", MyKey = 12 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "13 - Mass Flow", MyKey = 13 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "14 - Energy Flow", MyKey = 14 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "21 - DP", MyKey = 21 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "22 - Temperature", MyKey = 22 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "23 - Pressure", MyKey = 23 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "24 - Density", MyKey = 24 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "25 - Density Temperature", MyKey = 25 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "26 - Density Base", MyKey = 26 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "27 - SG", MyKey = 27 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "28 - Aux. Meter 1 Gross Flow", MyKey = 28 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "29 - Spare Input 1", MyKey = 29 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "30 - Spare Input 2", MyKey = 30 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "31 - Spare Input 3", MyKey = 31 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "32 - Spare Input 4", MyKey = 32 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "33 - Aux.Meter 2 Gross Flow", MyKey = 33 });

            return comboboxDataAOAMsgID;
        }

        /// <summary>
        /// The numbering departs from the other tables after 14: the measured values sit at 15–27.
        /// Code 21 here is "BS&amp;W", while the ECHART and ECHART_PLUS tables read 21 as "DP".
        /// </summary>
        public List<ComboboxObject> ComboboxDataAOAssignmentELiteEXP()
        {
            List<ComboboxObject> comboboxDataAOAMsgID = new List<ComboboxObject>();
            comboboxDataAOAMsgID.Clear();
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "0  - None", MyKey = 0 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "1  - PID", MyKey = 1 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "2  - Remote Control", MyKey = 2 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "11 - Gross Flow", MyKey = 11 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "12 - Net Flow", MyKey = 12 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "13 - Mass Flow", MyKey = 13 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "14 - Energy Flow", MyKey = 14 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "15 - DP", MyKey = 15 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "16 - Temperature", MyKey = 16 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "17 - Pressure", MyKey = 17 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "18 - Density", MyKey = 18 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "19 - Density Base", MyKey = 19 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "20 - SG", MyKey = 20 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "21 - BS&W", MyKey = 21 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "22 - Aux. Meter 1 Gross Flow", MyKey = 22 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "23 - Aux.Meter 2 Gross Flow", MyKey = 23 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "24 - Spare Input 1", MyKey = 24 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "25 - Spare Input 2", MyKey = 25 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "26 - Spare Input 3", MyKey = 26 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "27 - Spare Input 4", MyKey = 27 });
            return comboboxDataAOAMsgID;
        }

        /// <summary>
        /// Uses a separate code set: analog inputs at 1–3, multivariable readings at 11–13,
        /// per-meter net flow at 21–24 and remote control at 35 rather than at 2.
        /// </summary>
        public List<ComboboxObject> ComboboxDataAOAssignmentEPlusTS()
        {
            List<ComboboxObject> comboboxDataAOAMsgID = new List<ComboboxObject>();
            comboboxDataAOAMsgID.Clear();
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "0  - None", MyKey = 0 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "1  - Analog Input 1", MyKey = 1 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "2  - Analog Input 2", MyKey = 2 });

            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "3  - Analog Input 3", MyKey = 3 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "11 - Multivariable DP", MyKey = 11 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "12 - Multivariable Pressure", MyKey = 12 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "13 - Multivariable Temperature", MyKey = 13 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "21 - Meter 1 Net Flow Rate", MyKey = 21 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "22 - Meter 2 Net Flow Rate", MyKey = 22 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "23 - Meter 3 Net Flow Rate", MyKey = 23 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "24 - Meter 4 Net Flow Rate", MyKey = 24 });

            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "35 - Remote Control", MyKey = 35 });
            return comboboxDataAOAMsgID;
        }

        /// <summary>
        /// Resolves a stored analog-output code to its label for display. Code 12 on FLOW_PRO
        /// selects the EPlus table, matches "12 - Net Flow" and returns "Net Flow". Code 1 on
        /// FLOW_PRO finds no entry and returns "None", while code 1 on ECHART_PLUS returns "PID".
        /// </summary>
        public String assignmentString(ushort code, FlowComputer flowComputer)
        {
            List<ComboboxObject> comboboxDataAOAssignment = null;
            // A FlowComputer value with no case here leaves the list null, and the method falls
            // through to "None".
            switch (flowComputer)
            {
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    comboboxDataAOAssignment = ComboboxDataAOAssignmentEPlus(flowComputer);
                    break;
                case FlowComputer.EPLUS_TS:
                    comboboxDataAOAssignment = ComboboxDataAOAssignmentEPlusTS();
                    break;
                case FlowComputer.ELITE_EXP:
                    comboboxDataAOAssignment = ComboboxDataAOAssignmentELiteEXP();
                    break;
                case FlowComputer.ECHART:
                    comboboxDataAOAssignment = ComboboxDataAOAssignmentEchart();
                    break;
            }

            // Linear scan; the first entry whose key equals the code wins. Keys are unique within
            // each table, so list order does not change the result.
            if (comboboxDataAOAssignment != null)
                foreach (ComboboxObject a in comboboxDataAOAssignment)
                {
                    // Substring(5) drops the fixed "NN - " prefix, which is why single-digit codes
                    // are padded with two spaces. Any MyText shortened to fewer than five
                    // characters would make Substring throw ArgumentOutOfRangeException.
                    if (a.MyKey == code)
                        return a.MyText.Substring(5);
                }

            // Reached both for an unknown device type and for a code missing from the chosen
            // table. Code 0 also yields "None", through its own entry.
            return "None";
        }
    }
}
