/*
 * Supplies the choices for a status input's assignment setting and converts a stored code back to
 * its label. Four builders produce ComboboxObject lists for the different device types. The EPlus
 * builder also varies with which status input is being set and with the device type.
 * assignmentString picks the builder, finds the code and strips a four-character prefix from the
 * label, or returns "None".
 */
using System;
using System.Collections.Generic;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    public class StatusAssignmentTables
    {
        /// <summary>
        /// Table that assignmentString uses for ECHART_PLUS and FLOW_PRO. Only status input 1 gets
        /// the full set: any other status value yields codes 0, 1, 2 and 4. Code 3 (Orifice Plate
        /// Selector) and codes 5–7 therefore exist only for status 1.
        /// </summary>
        public List<ComboboxObject> ComboboxDataStatusAssignmentEPlus(int status, FlowComputer flowComputer)
        {
            List<ComboboxObject> comboboxDataAOAMsgID = new List<ComboboxObject>();
            comboboxDataAOAMsgID.Clear();
            if (status != 1)
            {
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "0 - Not Available", MyKey = 0 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "1 - Spare", MyKey = 1 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "2 - Calibration Mode", MyKey = 2 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "4 - Alarm Acknowledge", MyKey = 4 });
            }
            else
            {
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "0 - Not Available", MyKey = 0 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "1 - Spare", MyKey = 1 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "2 - Calibration Mode", MyKey = 2 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "3 - Orifice Plate Selector", MyKey = 3 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "4 - Alarm Acknowledge", MyKey = 4 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "5 - Frequency", MyKey = 5 });
                // FLOW_PRO drops Slow Pulse Input, so for status 1 it offers codes 0–5 and 7.
                if (flowComputer != FlowComputer.FLOW_PRO)
                {
                    comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "6 - Slow Pulse Input", MyKey = 6 });
                }
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "7 - Plunger Arrival", MyKey = 7 });
            }


            return comboboxDataAOAMsgID;
        }

        /// <summary>
        /// ECHART gets a fixed list of codes 0–6, regardless of which status input is set, with no
        /// Plunger Arrival.
        /// </summary>
        public List<ComboboxObject> ComboboxDataStatusAssignmentEChart()
        {
            List<ComboboxObject> comboboxDataAOAMsgID = new List<ComboboxObject>();
            comboboxDataAOAMsgID.Clear();
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "0 - Not Available", MyKey = 0 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "1 - Spare", MyKey = 1 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "2 - Calibration Mode", MyKey = 2 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "3 - Orifice Plate Selector", MyKey = 3 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "4 - Alarm Acknowledge", MyKey = 4 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "5 - Frequency", MyKey = 5 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "6 - Slow Pulse Input", MyKey = 6 });


            return comboboxDataAOAMsgID;
        }
        /// <summary>
        /// Used for EPLUS_TS. Codes 0–8 carry meanings unrelated to the other tables; for example,
        /// 1 is a prove request rather than a spare.
        /// </summary>
        public List<ComboboxObject> ComboboxDataStatusAssignmentEPlusTS()
        {
            List<ComboboxObject> comboboxDataAOAMsgID = new List<ComboboxObject>();
            comboboxDataAOAMsgID.Clear();

            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "0  - Not Available", MyKey = 0 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "1  - Prove Request", MyKey = 1 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "2  - Well No. Bit 0", MyKey = 2 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "3  - Well No. Bit 1", MyKey = 3 });

            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "4  - Well No. Bit 2", MyKey = 4 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "5  - Alarm Acknowledge", MyKey = 5 });

            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "6  - Display Freeze", MyKey = 6 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "7  - Display Toggle", MyKey = 7 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "8  - Print Request Report", MyKey = 8 });

            return comboboxDataAOAMsgID;
        }
        /// <summary>
        /// ELITE_EXP offers codes 0–4, with both 1 and 3 labelled as spare.
        /// </summary>
        public List<ComboboxObject> ComboboxDataStatusAssignmentELiteEXP()
        {
            List<ComboboxObject> comboboxDataAOAMsgID = new List<ComboboxObject>();
            comboboxDataAOAMsgID.Clear();
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "0 - Not Available", MyKey = 0 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "1 - Spare", MyKey = 1 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "2 - Calibration Mode", MyKey = 2 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "3 - Spare", MyKey = 3 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "4 - Alarm Acknowledge", MyKey = 4 });

            return comboboxDataAOAMsgID;
        }


        /// <summary>
        /// Resolves a stored status code to its label. Code 3 on ECHART_PLUS with status 1 matches
        /// "3 - Orifice Plate Selector" and returns "Orifice Plate Selector". The same code with
        /// status 2 is not in the list and returns "None".
        /// </summary>
        public String assignmentString(ushort code, FlowComputer flowComputer, int status)
        {
            List<ComboboxObject> comboboxDataStatusAssignment = null;
            // A device type with no case leaves the list null, and the result is "None".
            switch (flowComputer)
            {
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    comboboxDataStatusAssignment = ComboboxDataStatusAssignmentEPlus(status, flowComputer);
                    break;
                case FlowComputer.EPLUS_TS:
                    comboboxDataStatusAssignment = ComboboxDataStatusAssignmentEPlusTS();
                    break;
                case FlowComputer.ELITE_EXP:
                    comboboxDataStatusAssignment = ComboboxDataStatusAssignmentELiteEXP();
                    break;
                case FlowComputer.ECHART:
                    comboboxDataStatusAssignment = ComboboxDataStatusAssignmentEChart();
                    break;
            }

            if (comboboxDataStatusAssignment != null)
                foreach (ComboboxObject a in comboboxDataStatusAssignment)
                {
                    // Substring(4) removes the four-character "N - " prefix used by the
                    // single-space labels of the EPlus, ECHART and ELITE_EXP tables.
                    if (a.MyKey == code)
                        return a.MyText.Substring(4);
                }
            // Reached both for an unrecognised device type and for a code the chosen table lacks.
            return "None";
        }

    }
}
