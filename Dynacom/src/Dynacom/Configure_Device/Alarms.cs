/*
 * Turns the live alarm status registers of a flow computer into alarm checks and HTML table rows,
 * using a bit-to-description table chosen by the configured flowComputerID. isAlarmActive and
 * getHtmlTable both build the tables on every call through createCurrentAlarmTable and
 * createCurrentAlarmTable2. They then AND each entry's mask against the matching 32-bit status
 * register: the first table against CURRENT_ALARMS_STATUS and the second against
 * CURRENT_ALARMS_STATUS2. The only shared state is the AppConfig handed to the constructor, which
 * supplies the model ID, FLOW_EQ_TYPE and the register values.
 */
using System;
using System.Collections.Generic;

namespace Dynacom.Configure_Device
{
   /// <summary>
   /// Holds no alarm state of its own; every answer is recomputed from the registers at the moment
   /// of the call.
   /// </summary>
   public class Alarms
    {
        /// <summary>
        /// Supplies flowComputerID, register reads through getUInt16 and getUInt32, and the modbus
        /// table; nothing here checks it for null, so a null config fails on first use.
        /// </summary>
        private AppConfig _appConfig;

         public Alarms(AppConfig appConfig)
        {
            _appConfig = appConfig;
        }

        /// <summary>
        /// Returns true if any entry of the given type has its bit set in either register, checking
        /// the first table before the second. Several entries can share a type (HIGH and LOW), so a
        /// status of 0x08000000 makes NET_FLOW_RATE active through the LOW entry alone. Models with
        /// no tables, or a type missing from both tables, give false.
        /// </summary>
        public bool isAlarmActive(alarmType type)
        {
            List<CurrentAlarmElement> errTbl = createCurrentAlarmTable();
            if (errTbl != null)
            {
                // Read through getUInt32, while the HTML methods read the same register as a live
                // string; the two paths can disagree if those values differ.
                uint mask = _appConfig.getUInt32(RegisterNamesFC.CURRENT_ALARMS_STATUS);
                foreach (CurrentAlarmElement element in errTbl)
                    if (type == element.alrmType && (mask & element.mask) != 0)
                        return true;
            }
            // The second table is null for every model except EPLUS_TS and ELITE_EXP, so for all
            // others only the first register is read.
            List<CurrentAlarmElement> errTbl2 = createCurrentAlarmTable2();
            if (errTbl2 != null)
            {
                uint mask = _appConfig.getUInt32(RegisterNamesFC.CURRENT_ALARMS_STATUS2);
                foreach (CurrentAlarmElement element in errTbl2)
                    if (type == element.alrmType && (mask & element.mask) != 0)
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Returns row markup only, with no table tag, or null when alarms are disabled or the
        /// model has no HTML layout. An empty string means nothing is active.
        /// </summary>
        public string getHtmlTable()
        {
            bool alarmsDisabled = false;
            try
            {
                // Any nonzero live value of DISABLE_ALARMS counts as disabled. A missing element,
                // a null value or a value that fails to convert throws, and the catch below turns
                // that into "enabled", so a bad read still shows alarms.
                alarmsDisabled = Convert.ToBoolean(Convert.ToUInt16( _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DISABLE_ALARMS.ToString()).valueLive));
            }
            catch (Exception)
            {
                alarmsDisabled = false;
            }
            if (!alarmsDisabled)
            {
                // ELITE has an alarm table but no case here, so it gets null from this method even
                // though isAlarmActive still works for it.
                switch (_appConfig.flowComputerID)
                {
                    case FlowComputer.ECHART:
                    case FlowComputer.ECHART_PLUS:
                    case FlowComputer.FLOW_PRO:
                        // These three models have only one status register, so only the first
                        // table is rendered.
                        return getHtmlFlowPro();
                    case FlowComputer.ELITE_EXP:
                    case FlowComputer.EPLUS_TS:
                        // These models have two status registers, so rows from both tables are
                        // rendered.
                        return getHtmlEPlusTS();
                    default:
                        return null;
                }
                        
            }
            else
                return null;
        }

        /// <summary>
        /// Appends one row per set bit, in table order rather than bit order. With status
        /// 0x02000001 on a FLOW_PRO, the density row comes first and the analog input 1 high row
        /// follows.
        /// </summary>
        private string getHtmlFlowPro()
        {
            List<CurrentAlarmElement> errTbl = createCurrentAlarmTable();
            String str = string.Empty;
            if (errTbl != null)
            {
                // Convert.ToUInt32 on the live string throws on a null-free non-numeric or
                // negative value, and nothing here catches it, so the exception reaches the caller
                // of getHtmlTable.
                uint mask = Convert.ToUInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURRENT_ALARMS_STATUS.ToString()).valueStringLive);
                foreach (CurrentAlarmElement element in errTbl)
                    if ((mask & element.mask) != 0)
                        str = str + "<tr><td width=\"600\"><div align=\"left\">" + element.description + "</div></td></tr>\n";
            }
            // Description text is inserted into the markup without escaping.
            return str;
        }

        /// <summary>
        /// Rows from the first register come before all rows from the second, so with bits set in
        /// both, CURRENT_ALARMS_STATUS rows lead.
        /// </summary>
        private string getHtmlEPlusTS()
        {
            List<CurrentAlarmElement> errTbl = createCurrentAlarmTable();
            List<CurrentAlarmElement> errTbl2 = createCurrentAlarmTable2();
            String str = string.Empty;
            if (errTbl != null)
            {
                // Same string-to-uint read as the single-register layout, with the same exception
                // behaviour on a value that does not parse.
                uint mask = Convert.ToUInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURRENT_ALARMS_STATUS.ToString()).valueStringLive);
                foreach (CurrentAlarmElement element in errTbl)
                    if ((mask & element.mask) != 0)
                        str = str + "<tr><td width=\"600\"><div align=\"left\">" + element.description + "</div></td></tr>\n";
            }
            if (errTbl2 != null)
            {
                // Only reached when createCurrentAlarmTable2 returned a list, which for the models
                // routed here is always the case.
                uint mask = Convert.ToUInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURRENT_ALARMS_STATUS2.ToString()).valueStringLive);
                foreach (CurrentAlarmElement element in errTbl2)
                    if ((mask & element.mask) != 0)
                        str = str + "<tr><td width=\"600\"><div align=\"left\">" + element.description + "</div></td></tr>\n";
            }
            return str;
        }

        /// <summary>
        /// Picks the first-register bit map for the model. Bit meanings differ by model, so a
        /// status value has no fixed meaning apart from flowComputerID. ECHART_PLUS and FLOW_PRO
        /// share one builder, which branches internally on FLOW_PRO.
        /// </summary>
        private List<CurrentAlarmElement> createCurrentAlarmTable()
        {
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ELITE:
                    return createCurrentAlarmTableELite();
                case FlowComputer.ELITE_EXP:
                    return createCurrentAlarmTableELiteExp();
                case FlowComputer.ECHART:
                    return createCurrentAlarmTableEChart();
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    return createCurrentAlarmTableEPlus();
                case FlowComputer.EPLUS_TS:
                    return createCurrentAlarmTableEPlusTS();
                default:
                    // Unlisted models get null, which both callers treat as "no alarms" rather
                    // than an error.
                    return null;
            }
        }
        /// <summary>
        /// Only two models have a second status register; every other model gets null, which
        /// callers skip.
        /// </summary>
        private List<CurrentAlarmElement> createCurrentAlarmTable2()
        {
            switch (_appConfig.flowComputerID)
            {                
                case FlowComputer.EPLUS_TS:
                    return createCurrentAlarmTableEPlusTSTable2();
                case FlowComputer.ELITE_EXP:
                    return createCurrentAlarmTableELiteExpTable2();
                default:
                    return null;
            }
        }
        /// <summary>
        /// Each entry is one bit of CURRENT_ALARMS_STATUS. The flow-rate bits keep alarmType
        /// NET_FLOW_RATE even when their labels say GROSS, so isAlarmActive(NET_FLOW_RATE) covers
        /// both wordings.
        /// </summary>
        private List<CurrentAlarmElement> createCurrentAlarmTableEPlus()
        {
            List<CurrentAlarmElement> CAT= new List<CurrentAlarmElement>();
            CAT.Add(new CurrentAlarmElement(0x02000000, "DENSITY OUT OF RANGE", alarmType.DENSITY));
            // FLOW_EQ_TYPE is read on every build. A value of exactly 2 selects the GROSS labels
            // and any other value the NET labels, while the masks stay 0x04000000 and 0x08000000
            // either way.
            if (_appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) != 2)
            {
                CAT.Add(new CurrentAlarmElement(0x04000000, "NET FLOWRATE HIGH", alarmType.NET_FLOW_RATE));
                CAT.Add(new CurrentAlarmElement(0x08000000, "NET FLOWRATE LOW", alarmType.NET_FLOW_RATE));
            }
            else
            {
                CAT.Add(new CurrentAlarmElement(0x04000000, "GROSS FLOWRATE HIGH", alarmType.NET_FLOW_RATE));
                CAT.Add(new CurrentAlarmElement(0x08000000, "GROSS FLOWRATE LOW", alarmType.NET_FLOW_RATE));
            }
            CAT.Add(new CurrentAlarmElement(0x00800000, "CALIBRATION MODE ON", alarmType.CALIBRATION_MODE));
            // Unlike the ECHART table, this one maps 0x00400000 and the battery bit 0x00008000.
            CAT.Add(new CurrentAlarmElement(0x00400000, "SLAVE COMM. FAILED", alarmType.SLAVE_COMM));
            CAT.Add(new CurrentAlarmElement(0x00000100, "MULTI.VAR DP HIGH", alarmType.MULTIVAR_DP));
            CAT.Add(new CurrentAlarmElement(0x00000200, "MULTI.VAR DP LOW", alarmType.MULTIVAR_DP));
            CAT.Add(new CurrentAlarmElement(0x00000400, "MULTI.VAL PRESSURE HIGH", alarmType.MULTIVAR_PF));
            CAT.Add(new CurrentAlarmElement(0x00000800, "MULTI.VAR PRESSURE LOW", alarmType.MULTIVAR_PF));
            CAT.Add(new CurrentAlarmElement(0x00001000, "MULTI.VAR TEMPERATURE HIGH", alarmType.MULTIVAR_TF));
            CAT.Add(new CurrentAlarmElement(0x00002000, "MULTI.VAR TEMPERATURE LOW", alarmType.MULTIVAR_TF));
            CAT.Add(new CurrentAlarmElement(0x00004000, "ANALOG OUTPUT OVERRANGE", alarmType.ANALOG_OUTPUT));
            CAT.Add(new CurrentAlarmElement(0x00008000, "BATTERY VOLTAGE LOW", alarmType.BATERY_VOLTAGE));
            // In this layout the analog inputs use the low byte: input 1 is bits 0x01 and 0x02,
            // input 2 is 0x04 and 0x08, input 3 is 0x10 and 0x20, and the RTD is 0x40 and 0x80.
            CAT.Add(new CurrentAlarmElement(0x00000001, "ANALOG INPUT 1 HIGH", alarmType.ANALOG_INPUT_1));
            CAT.Add(new CurrentAlarmElement(0x00000002, "ANALOG INPUT 1 LOW", alarmType.ANALOG_INPUT_1));
            CAT.Add(new CurrentAlarmElement(0x00000004, "ANALOG INPUT 2 HIGH", alarmType.ANALOG_INPUT_2));
            CAT.Add(new CurrentAlarmElement(0x00000008, "ANALOG INPUT 2 LOW", alarmType.ANALOG_INPUT_2));
            CAT.Add(new CurrentAlarmElement(0x00000010, "ANALOG INPUT 3 HIGH", alarmType.ANALOG_INPUT_3));
            CAT.Add(new CurrentAlarmElement(0x00000020, "ANALOG INPUT 3 LOW", alarmType.ANALOG_INPUT_3));
            CAT.Add(new CurrentAlarmElement(0x00000040, "RTD INPUT HIGH", alarmType.RTD_INPUT));
            CAT.Add(new CurrentAlarmElement(0x00000080, "RTD INPUT LOW", alarmType.RTD_INPUT));
            // The 1-5V input bits 0x00100000 and 0x00200000 are mapped only for FLOW_PRO, so on
            // ECHART_PLUS those bits are ignored even if set.
            if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                CAT.Add(new CurrentAlarmElement(0x00100000, "1-5V INPUT HIGH", alarmType.ANALOG_INPUT_1_5V));
                CAT.Add(new CurrentAlarmElement(0x00200000, "1-5V INPUT LOW", alarmType.ANALOG_INPUT_1_5V));
            }
            return CAT;
        }

        /// <summary>
        /// A smaller first-register map with no battery, slave comm, analog input or RTD entries.
        /// Set bits outside these masks are silently ignored by both callers.
        /// </summary>
        private List<CurrentAlarmElement> createCurrentAlarmTableEChart()
        {
            List<CurrentAlarmElement> CAT = new List<CurrentAlarmElement>();
            CAT.Add(new CurrentAlarmElement(0x02000000, "DENSITY CALC OUT OF RANGE", alarmType.DENSITY));
            if (_appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) != 2)
            {
                CAT.Add(new CurrentAlarmElement(0x04000000, "NET FLOWRATE HIGH", alarmType.NET_FLOW_RATE));
                CAT.Add(new CurrentAlarmElement(0x08000000, "NET FLOWRATE LOW", alarmType.NET_FLOW_RATE));
            }
            else
            {
                CAT.Add(new CurrentAlarmElement(0x04000000, "GROSS FLOWRATE HIGH", alarmType.NET_FLOW_RATE));
                CAT.Add(new CurrentAlarmElement(0x08000000, "GROSS FLOWRATE LOW", alarmType.NET_FLOW_RATE));
            }
            CAT.Add(new CurrentAlarmElement(0x00800000, "CALIBRATION MODE ON", alarmType.CALIBRATION_MODE));
            CAT.Add(new CurrentAlarmElement(0x00000100, "MULTI.VAR DP HIGH", alarmType.MULTIVAR_DP));
            CAT.Add(new CurrentAlarmElement(0x00000200, "MULTI.VAR DP LOW", alarmType.MULTIVAR_DP));
            CAT.Add(new CurrentAlarmElement(0x00000400, "MULTI.VAL PRESSURE HIGH", alarmType.MULTIVAR_PF));
            CAT.Add(new CurrentAlarmElement(0x00000800, "MULTI.VAR PRESSURE LOW", alarmType.MULTIVAR_PF));
            CAT.Add(new CurrentAlarmElement(0x00001000, "MULTI.VAR TEMPERATURE HIGH", alarmType.MULTIVAR_TF));
            CAT.Add(new CurrentAlarmElement(0x00002000, "MULTI.VAR TEMPERATURE LOW", alarmType.MULTIVAR_TF));
            CAT.Add(new CurrentAlarmElement(0x00004000, "ANALOG OUTPUT OVERRANGE", alarmType.ANALOG_OUTPUT));
            return CAT;
        }

        /// <summary>
        /// First-register map for the model that also has a second register. Its analog output bit
        /// is not in this table but in the second one, at 0x80000000.
        /// </summary>
        private List<CurrentAlarmElement> createCurrentAlarmTableELiteExp()
        {
            List<CurrentAlarmElement> CAT = new List<CurrentAlarmElement>();
            CAT.Add(new CurrentAlarmElement(0x01000000, "METER DOWN", alarmType.METER_DOWN));
            CAT.Add(new CurrentAlarmElement(0x02000000, "DENSITY CALC OUT OF RANGE", alarmType.DENSITY));
            if (_appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) != 2)
            {
                CAT.Add(new CurrentAlarmElement(0x04000000, "NET FLOWRATE HIGH", alarmType.NET_FLOW_RATE));
                CAT.Add(new CurrentAlarmElement(0x08000000, "NET FLOWRATE LOW", alarmType.NET_FLOW_RATE));
            }
            else
            {
                CAT.Add(new CurrentAlarmElement(0x04000000, "GROSS FLOWRATE HIGH", alarmType.NET_FLOW_RATE));
                CAT.Add(new CurrentAlarmElement(0x08000000, "GROSS FLOWRATE LOW", alarmType.NET_FLOW_RATE));
            }
            CAT.Add(new CurrentAlarmElement(0x00000100, "MULTI.VAR DP HIGH", alarmType.MULTIVAR_DP));
            CAT.Add(new CurrentAlarmElement(0x00000200, "MULTI.VAR DP LOW", alarmType.MULTIVAR_DP));
            CAT.Add(new CurrentAlarmElement(0x00000400, "MULTI.VAL PRESSURE HIGH", alarmType.MULTIVAR_PF));
            CAT.Add(new CurrentAlarmElement(0x00000800, "MULTI.VAR PRESSURE LOW", alarmType.MULTIVAR_PF));
            CAT.Add(new CurrentAlarmElement(0x00001000, "MULTI.VAR TEMPERATURE HIGH", alarmType.MULTIVAR_TF));
            CAT.Add(new CurrentAlarmElement(0x00002000, "MULTI.VAR TEMPERATURE LOW", alarmType.MULTIVAR_TF));
            // Here calibration sits at 0x00004000, the bit the ECHART and FLOW_PRO layouts use for
            // analog output overrange.
            CAT.Add(new CurrentAlarmElement(0x00004000, "CALIBRATION MODE ON", alarmType.CALIBRATION_MODE));
            CAT.Add(new CurrentAlarmElement(0x00008000, "BATTERY VOLTAGE LOW", alarmType.BATERY_VOLTAGE));
            // The RTD moves to the lowest two bits, which pushes analog inputs 1 to 3 up to 0x04
            // through 0x80, the reverse of the FLOW_PRO ordering.
            CAT.Add(new CurrentAlarmElement(0x00000001, "RTD INPUT HIGH", alarmType.RTD_INPUT));
            CAT.Add(new CurrentAlarmElement(0x00000002, "RTD INPUT LOW", alarmType.RTD_INPUT));
            CAT.Add(new CurrentAlarmElement(0x00000004, "ANALOG INPUT 1 HIGH", alarmType.ANALOG_INPUT_1));
            CAT.Add(new CurrentAlarmElement(0x00000008, "ANALOG INPUT 1 LOW", alarmType.ANALOG_INPUT_1));
            CAT.Add(new CurrentAlarmElement(0x00000010, "ANALOG INPUT 2 HIGH", alarmType.ANALOG_INPUT_2));
            CAT.Add(new CurrentAlarmElement(0x00000020, "ANALOG INPUT 2 LOW", alarmType.ANALOG_INPUT_2));
            CAT.Add(new CurrentAlarmElement(0x00000040, "ANALOG INPUT 3 HIGH", alarmType.ANALOG_INPUT_3));
            CAT.Add(new CurrentAlarmElement(0x00000080, "ANALOG INPUT 3 LOW", alarmType.ANALOG_INPUT_3));
            return CAT;
        }
        /// <summary>
        /// Bits of CURRENT_ALARMS_STATUS2 for ELITE_EXP. 0x80000000 is the top bit of the uint,
        /// which is why masks and status values are unsigned.
        /// </summary>
        private List<CurrentAlarmElement> createCurrentAlarmTableELiteExpTable2()
        {           
            return new List<CurrentAlarmElement>()
            {
                new CurrentAlarmElement(0x01000000, "ANALOG INPUT 4 HIGH", alarmType.ANALOG_INPUT_4),
                new CurrentAlarmElement(0x02000000, "ANALOG INPUT 4 LOW", alarmType.ANALOG_INPUT_4),
                new CurrentAlarmElement(0x04000000, "ANALOG INPUT 5 HIGH", alarmType.ANALOG_INPUT_5),
                new CurrentAlarmElement(0x08000000, "ANALOG INPUT 5 LOW", alarmType.ANALOG_INPUT_5),
                new CurrentAlarmElement(0x10000000, "ANALOG INPUT 6 HIGH", alarmType.ANALOG_INPUT_6),
                new CurrentAlarmElement(0x20000000, "ANALOG INPUT 6 LOW", alarmType.ANALOG_INPUT_6),
                new CurrentAlarmElement(0x40000000, "SOLAR VOLTAGE LOW", alarmType.SOLAR_VOLTAGE),
                new CurrentAlarmElement(0x80000000, "ANALOG OUTPUT OVERRANGE", alarmType.ANALOG_OUTPUT)
            };
        }

        /// <summary>
        /// The single-register variant of the ELITE_EXP first table. It has one analog input pair,
        /// and its flow labels stay NET regardless of FLOW_EQ_TYPE.
        /// </summary>
        private List<CurrentAlarmElement> createCurrentAlarmTableELite()
        {
            return new List<CurrentAlarmElement>()
            {
                new CurrentAlarmElement(0x01000000, "METER DOWN", alarmType.METER_DOWN),
                new CurrentAlarmElement(0x02000000, "DENSITY CALC OUT OF RANGE",alarmType.DENSITY),
                new CurrentAlarmElement(0x04000000, "NET FLOWRATE HIGH", alarmType.NET_FLOW_RATE),
                new CurrentAlarmElement(0x08000000, "NET FLOWRATE LOW", alarmType.NET_FLOW_RATE),
                new CurrentAlarmElement(0x00000100, "MULTI.VAR DP HIGH", alarmType.MULTIVAR_DP),
                new CurrentAlarmElement(0x00000200, "MULTI.VAR DP LOW", alarmType.MULTIVAR_DP),
                new CurrentAlarmElement(0x00000400, "MULTI.VAL PRESSURE HIGH", alarmType.MULTIVAR_PF),
                new CurrentAlarmElement(0x00000800, "MULTI.VAR PRESSURE LOW", alarmType.MULTIVAR_PF),
                new CurrentAlarmElement(0x00001000, "MULTI.VAR TEMPERATURE HIGH", alarmType.MULTIVAR_TF),
                new CurrentAlarmElement(0x00002000, "MULTI.VAR TEMPERATURE LOW", alarmType.MULTIVAR_TF),
                new CurrentAlarmElement(0x00004000, "CALIBRATION MODE ON", alarmType.CALIBRATION_MODE),
                new CurrentAlarmElement(0x00008000, "BATTERY VOLTAGE LOW", alarmType.BATERY_VOLTAGE),
                new CurrentAlarmElement(0x00000001, "RTD INPUT HIGH", alarmType.RTD_INPUT),
                new CurrentAlarmElement(0x00000002, "RTD INPUT LOW", alarmType.RTD_INPUT),
                new CurrentAlarmElement(0x00000004, "ANALOG INPUT HIGH", alarmType.ANALOG_INPUT_1),
                new CurrentAlarmElement(0x00000008, "ANALOG INPUT LOW", alarmType.ANALOG_INPUT_1)
            };
        }

        /// <summary>
        /// EPLUS_TS places the analog inputs in the top byte and swaps the multivariable bits
        /// relative to the other layouts: pressure is 0x1000 and 0x2000, temperature is 0x400 and
        /// 0x800. A status of 0x00000400 therefore reports a temperature alarm here but a pressure
        /// alarm on FLOW_PRO.
        /// </summary>
        private List<CurrentAlarmElement> createCurrentAlarmTableEPlusTS()
        {
            return new List<CurrentAlarmElement>()
            {                
                new CurrentAlarmElement(0x01000000, "ANALOG INPUT 1 HIGH", alarmType.ANALOG_INPUT_1),
                new CurrentAlarmElement(0x02000000, "ANALOG INPUT 1 LOW", alarmType.ANALOG_INPUT_1),
                new CurrentAlarmElement(0x04000000, "ANALOG INPUT 2 HIGH", alarmType.ANALOG_INPUT_2),
                new CurrentAlarmElement(0x08000000, "ANALOG INPUT 2 LOW", alarmType.ANALOG_INPUT_2),
                new CurrentAlarmElement(0x10000000, "ANALOG INPUT 3 HIGH", alarmType.ANALOG_INPUT_3),
                new CurrentAlarmElement(0x20000000, "ANALOG INPUT 3 LOW", alarmType.ANALOG_INPUT_3),
                new CurrentAlarmElement(0x00000100, "MULTI.VAR DP HIGH", alarmType.MULTIVAR_DP),
                new CurrentAlarmElement(0x00000200, "MULTI.VAR DP LOW", alarmType.MULTIVAR_DP),
                new CurrentAlarmElement(0x00001000, "MULTI.VAL PRESSURE HIGH", alarmType.MULTIVAR_PF),
                new CurrentAlarmElement(0x00002000, "MULTI.VAR PRESSURE LOW", alarmType.MULTIVAR_PF),
                new CurrentAlarmElement(0x00000400, "MULTI.VAR TEMPERATURE HIGH", alarmType.MULTIVAR_TF),
                new CurrentAlarmElement(0x00000800, "MULTI.VAR TEMPERATURE LOW", alarmType.MULTIVAR_TF),
                new CurrentAlarmElement(0x00100000, "ANALOG OUTPUT OVERRANGE", alarmType.ANALOG_OUTPUT)                
            };
        }
        /// <summary>
        /// Bits of CURRENT_ALARMS_STATUS2 for EPLUS_TS. Only four bits are mapped, so any other set
        /// bit in that register produces no row and no active type.
        /// </summary>
        private List<CurrentAlarmElement> createCurrentAlarmTableEPlusTSTable2()
        {
            return new List<CurrentAlarmElement>()
            {
                new CurrentAlarmElement(0x01000000, "Gas Meter 1 AGA8 Out of Range", alarmType.AGA8_METER1),
                new CurrentAlarmElement(0x00010000, "Gas Meter 2 AGA8 Out of Range", alarmType.AGA8_METER2),
                new CurrentAlarmElement(0x00000100, "Oil Meter Calculation Temperature Out of Rnage", alarmType.OIL_TF),
                new CurrentAlarmElement(0x00000200, "Oil Meter Gravity Out of Range", alarmType.OIL_GRAVITY)
            };
        }
    }

    /// <summary>
    /// One mapping from a status bit to its display text and its alarm category. The fields are
    /// public and mutable, but every table is freshly built on each call, so changes to one
    /// instance do not carry over to the next.
    /// </summary>
    public class CurrentAlarmElement
    {
        /// <summary>
        /// Every entry in the shown tables has a single bit. The test used by both callers is
        /// (status &amp; mask) != 0, so a multi-bit mask would match when any one of its bits is
        /// set.
        /// </summary>
        public uint mask;
        public string description;
        public alarmType alrmType;
        /// <summary>
        /// Stores the values as given without checks; a zero mask would never match and a null
        /// description would render an empty cell.
        /// </summary>
        public CurrentAlarmElement(uint _mask, string _description, alarmType type)
        {
            mask = _mask;
            description = _description;
            alrmType = type;
        }
    }
}
