/*
 * Supplies the choices for an SW output's assignment setting and maps a stored code back to its
 * label. Three builders produce lists of ComboboxObject pairs, with MyKey as the code and MyText
 * as a five-character "NN - " prefix plus the label. The EPlus builder serves three device types,
 * and its contents depend on both the FlowComputer value and the sw index passed in.
 * assignmentString chooses a builder from the device type, forwards sw where it matters, and
 * returns the matching label without its prefix, or "None". Code numbers are not shared across
 * tables, so a stored code is meaningful only together with its device type.
 */
using System;
using System.Collections.Generic;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    public class SWOutputAssignmentTables
    {
        /// <summary>
        /// Table that assignmentString uses for ECHART, ECHART_PLUS and FLOW_PRO. Codes 0–21 appear
        /// for all of them, and the rest depend on the arguments. ECHART gets 22 entries (0–21).
        /// ECHART_PLUS with sw 1 gets 36 entries (0–35). FLOW_PRO with sw 0 gets 39 entries: 0–37
        /// plus 55.
        /// </summary>
        public List<ComboboxObject> ComboboxDataSWAssignmentEPlus(int sw, FlowComputer flowComputer)
        {
            List<ComboboxObject> comboboxDataAOAMsgID = new List<ComboboxObject>();
            comboboxDataAOAMsgID.Clear();
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "0  - None", MyKey = 0 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "1  - (Pulse Output) Gross", MyKey = 1 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "2  - (Pulse Output) Net", MyKey = 2 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "3  - (Pulse Output) Mass", MyKey = 3 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "4  - (Pulse Output) Energy", MyKey = 4 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "5  - (Switch Output) Day Ended", MyKey = 5 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "6  - (Switch Output) Month Ended", MyKey = 6 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "7  - (Switch Output) Meter Down", MyKey = 7 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "8  - (Switch Output) AGA8 Out of Range", MyKey = 8 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "9  - (Switch Output) Flow High", MyKey = 9 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "10 - (Switch Output) Flow Low", MyKey = 10 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "11 - (Switch Output) Multivariable DP High", MyKey = 11 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "12 - (Switch Output) Multivariable DP Low", MyKey = 12 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "13 - (Switch Output) Multivariable Pressure High", MyKey = 13 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "14 - (Switch Output) Multivariable Pressure Low", MyKey = 14 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "15 - (Switch Output) Multivariable Temperature High", MyKey = 15 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "16 - (Switch Output) Multivariable Temperature Low", MyKey = 16 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "17 - (Switch Output) Active Alarms", MyKey = 17 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "18 - (Switch Output) Alarms Occurred", MyKey = 18 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "19 - (Switch Output) Watch Dog", MyKey = 19 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "20 - (Switch Output) Remote Control", MyKey = 20 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "21 - (Pulse Output) Auxiliary 1 Volume", MyKey = 21 });

            // ECHART stops at code 21. Everything in this block, including the sw-dependent code
            // 55, is skipped for it whatever sw holds.
            if (flowComputer != FlowComputer.ECHART)
            {
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "22 - (Pulse Output) Auxiliary 2 Volume", MyKey = 22 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "23 - (Switch Output) Analog Output Over Range", MyKey = 23 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "24 - (Switch Output) Battery Low Alarm", MyKey = 24 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "25 - (Switch Output) Analog Input 1 High", MyKey = 25 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "26 - (Switch Output) Analog Input 1 Low", MyKey = 26 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "27 - (Switch Output) Analog Input 2 High", MyKey = 27 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "28 - (Switch Output) Analog Input 2 Low", MyKey = 28 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "29 - (Switch Output) Analog Input 3 High", MyKey = 29 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "30 - (Switch Output) Analog Input 3 Low", MyKey = 30 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "31 - (Switch Output) RTD High", MyKey = 31 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "32 - (Switch Output) RTD Low", MyKey = 32 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "33 - (Pulse Output) Plunger Valve ON", MyKey = 33 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "34 - (Pulse Output) Plunger Valve OFF", MyKey = 34 });
                comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "35 - (Switch Output) Momentary Switch Out", MyKey = 35 });
                // Only FLOW_PRO adds the 1-5V input limits (36 and 37); ECHART_PLUS goes from 35
                // straight to the sw check.
                if (flowComputer == FlowComputer.FLOW_PRO)
                {
                    comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "36 - (Switch Output) 1-5V Input High", MyKey = 36 });
                    comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "37 - (Switch Output) 1-5V Input Low", MyKey = 37 });
                }
                // Code 55 is offered only when sw is 0. The same stored 55 therefore reads as
                // "Frequency Input 2" for sw 0 and as "None" for any other sw. Codes 38–54 are
                // never added, which leaves a gap before 55.
                if (sw == 0)
                {
                    comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "55 - Frequency Input 2", MyKey = 55 });
                }
            }

            return comboboxDataAOAMsgID;
        }
        /// <summary>
        /// Used for EPLUS_TS. Its codes are 0–10, 17–19 and 21–45; codes 11–16 and 20 are absent
        /// and resolve to "None". Unlike the other two tables, its labels carry no "(Pulse Output)"
        /// or "(Switch Output)" tag.
        /// </summary>
        public List<ComboboxObject> ComboboxDataSWAssignmentEPlusTS()
        {
            List<ComboboxObject> comboboxDataAOAMsgID = new List<ComboboxObject>();
            comboboxDataAOAMsgID.Clear();
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "0  - None", MyKey = 0 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "1  - M1 Net", MyKey = 1 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "2  - M2 Net", MyKey = 2 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "3  - M3 Net", MyKey = 3 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "4  - M4 Net", MyKey = 4 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "5  - Analog 1 HI", MyKey = 5 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "6  - Analog 1 LO", MyKey = 6 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "7  - Analog 2 HI", MyKey = 7 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "8  - Analog 2 LO", MyKey = 8 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "9  - Analog 3 HI", MyKey = 9 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "10 - Analog 3 LO", MyKey = 10 });

             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "17 - Status Input 1", MyKey = 17 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "18 - Status Input 2", MyKey = 18 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "19 - Status Input 3", MyKey = 19 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "21 - M1 AGA8 Out Range", MyKey = 21 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "22 - M2 AGA8 Out Range", MyKey = 22 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "23 - M3 Temperature Out Range", MyKey = 23 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "24 - M4 Temperature Out Range", MyKey = 24 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "25 - Multivariable 1 DP HI", MyKey = 25 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "26 - Multivariable 1 DP LO", MyKey = 26 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "27 - Multivariable 1 Temperature HI", MyKey = 27 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "28 - Multivariable 1 Temperature LO", MyKey = 28 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "29 - Multivariable 1 Pressure HI", MyKey = 29 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "30 - Multivariable 1 Pressure LO", MyKey = 30 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "31 - Multivariable 2 DP HI", MyKey = 31 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "32 - Multivariable 2 DP LO", MyKey = 32 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "33 - Multivariable 2 Temperature HI", MyKey = 33 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "34 - Multivariable 2 Temperature LO", MyKey = 34 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "35 - Multivariable 2 Pressure HI", MyKey = 35 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "36 - Multivariable 2 Pressure LO", MyKey = 36 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "37 - Active Alarm", MyKey = 37 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "38 - Occured Alarm", MyKey = 38 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "39 - Remote Control", MyKey = 39 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "40 - Well No. Bit 1", MyKey = 40 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "41 - Well No. Bit 2", MyKey = 41 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "42 - Well No. Bit 3", MyKey = 42 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "43 - Test in Progress", MyKey = 43 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "44 - Test Completed", MyKey = 44 });
             comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "45 - Test Aborted", MyKey = 45 });
            return comboboxDataAOAMsgID;
        }
        /// <summary>
        /// Used for ELITE_EXP. Pulse outputs occupy codes 1–6 and switch outputs 20–52, with 7–19
        /// absent. The numbers do not line up with the EPlus table: 20 is remote control in both,
        /// but 21 is "Meter Down" here and an auxiliary pulse volume there.
        /// </summary>
        public List<ComboboxObject> ComboboxDataSWAssignmentELiteExp()
        {
            List<ComboboxObject> comboboxDataAOAMsgID = new List<ComboboxObject>();
            comboboxDataAOAMsgID.Clear();

            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "0  - None", MyKey = 0 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "1  - (Pulse Output) Gross", MyKey = 1 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "2  - (Pulse Output) Net", MyKey = 2 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "3  - (Pulse Output) Mass", MyKey = 3 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "4  - (Pulse Output) Energy", MyKey = 4 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "5  - (Pulse Output) Aux. Turbine Meter 1", MyKey = 5 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "6  - (Pulse Output) Aux. Turbine Meter 2", MyKey = 6 });

            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "20 - (Switch Output) Remote Control", MyKey = 20 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "21 - (Switch Output) Meter Down", MyKey = 21 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "22 - (Switch Output) Density Out of Range", MyKey = 22 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "23 - (Switch Output) Flow Rate High", MyKey = 23 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "24 - (Switch Output) Flow Rate Low", MyKey = 24 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "25 - (Switch Output) Battery Low Alarm", MyKey = 25 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "26 - (Switch Output) Solar Volt Low Alarm", MyKey = 26 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "27 - (Switch Output) Day Ended", MyKey = 27 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "28 - (Switch Output) Month Ended", MyKey = 28 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "29 - (Switch Output) Active Alarms", MyKey = 29 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "30 - (Switch Output) Occurred Alarms", MyKey = 30 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "31 - (Switch Output) Watchdog", MyKey = 31 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "32 - (Switch Output) Multi-Variable DP High", MyKey = 32 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "33 - (Switch Output) Multi-Variable DP Low", MyKey = 33 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "34 - (Switch Output) Multi-Variable PF High", MyKey = 34 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "35 - (Switch Output) Multi-Variable PF Low", MyKey = 35 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "36 - (Switch Output) Multi-Variable TF High", MyKey = 36 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "37 - (Switch Output) Multi-Variable TF Low", MyKey = 37 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "38 - (Switch Output) Analog Out Over Range", MyKey = 38 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "39 - (Switch Output) RTD High", MyKey = 39 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "40 - (Switch Output) RTD Low", MyKey = 40 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "41 - (Switch Output) Analog Input 1 High", MyKey = 41 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "42 - (Switch Output) Analog Input 1 Low", MyKey = 42 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "43 - (Switch Output) Analog Input 2 High", MyKey = 43 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "44 - (Switch Output) Analog Input 2 Low", MyKey = 44 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "45 - (Switch Output) Analog Input 3 High", MyKey = 45 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "46 - (Switch Output) Analog Input 3 Low", MyKey = 46 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "47 - (Switch Output) Analog Input 4 High", MyKey = 47 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "48 - (Switch Output) Analog Input 4 Low", MyKey = 48 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "49 - (Switch Output) Analog Input 5 High", MyKey = 49 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "50 - (Switch Output) Analog Input 5 Low", MyKey = 50 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "51 - (Switch Output) Analog Input 6 High", MyKey = 51 });
            comboboxDataAOAMsgID.Add(new ComboboxObject() { MyText = "52 - (Switch Output) Analog Input 6 Low", MyKey = 52 });

            return comboboxDataAOAMsgID;
        }


        /// <summary>
        /// Resolves a stored SW output code to its label. sw reaches only the EPlus table, where it
        /// decides whether code 55 exists. Code 24 with ELITE_EXP matches "24 - (Switch Output)
        /// Flow Rate Low" and returns "(Switch Output) Flow Rate Low". Code 24 with ECHART returns
        /// "None" because that table ends at 21.
        /// </summary>
        public String assignmentString(ushort code, FlowComputer flowComputer, int sw)
        {
            List<ComboboxObject> comboboxDataSWOutputAssignment = null;
            // Unlike the analog-output and status lookups, ECHART shares the EPlus builder here.
            // The flowComputer value is forwarded so that builder can trim or extend its list. Any
            // value without a case leaves the list null and the result "None".
            switch (flowComputer)
            {
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    comboboxDataSWOutputAssignment = ComboboxDataSWAssignmentEPlus(sw, flowComputer);
                    break;
                case FlowComputer.EPLUS_TS:
                    comboboxDataSWOutputAssignment = ComboboxDataSWAssignmentEPlusTS();
                    break;
                case FlowComputer.ELITE_EXP:
                    comboboxDataSWOutputAssignment = ComboboxDataSWAssignmentELiteExp();
                    break;
            }

            // Linear scan for the first matching key. Each list built in this class has unique
            // keys, so entry order does not affect the result.
            if(comboboxDataSWOutputAssignment != null)
                foreach (ComboboxObject a in comboboxDataSWOutputAssignment)
                {
                    // Substring(5) removes the five-character "NN - " prefix and keeps the type
                    // tag, so results read like "(Pulse Output) Net". Every MyText here is longer
                    // than five characters, which Substring(5) needs in order not to throw.
                    if(a.MyKey == code)
                        return a.MyText.Substring(5);
                }

            // Covers both an unknown device type and a code absent from the chosen table. Code 0
            // also yields "None", through its own entry.
            return "None";
        }



    }
}
