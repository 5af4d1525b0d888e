/*
 * Builds the audit part of a PRIRONOR report for one month by paging audit records out of a flow
 * computer over Modbus and turning each record's packed code into readable text. The report method
 * reads the system date and derives the target month and year. It then asks the device to capture
 * a block of audit records, reads that block into the shared register table and walks its slots,
 * repeating block by block. Each record's code goes through a dispatcher that picks a converter by
 * flow computer model; the converter builds a label from the parameter group and a description
 * from the parameter code. Kept events go to the PRIRONOR writer and, when enabled, to the CFX V5
 * and V8 writers, while progress and cancellation go through the shared background worker.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using ModBusDriver;

using CFXGenerator;
using CFXGenerator.V5;
using CFXGenerator.V8;

using Dynacom.CFX_PRIRONOR;

namespace Dynacom.Reports
{
    /// <summary>
    /// Interaction logic for ReportsGenerateWindow.xaml
    /// </summary>
    public partial class ReportsGenerateWindow : Window
    {
        #region Audit PRIRONOR Report Generation

        /// <summary>
        /// Collect audit events for the PRIRONOR report
        /// </summary>
        /// <returns></returns>
        private bool generateAuditReportPRIRONOR()
        {
            // Holds only SYSTEM_DATE, so readRegisters refreshes that one register in the shared
            // table before daysOfMonth derives the target period from it.
            List<RegisterNamesFC> registerDefaultRegNames = new List<RegisterNamesFC>();
            // Reused for every packet: it is cleared and refilled with the single HISTORICAL_AUDIT
            // group name before each group read.
            List<string> defaultGroupNames = new List<string>();

            int year = 0;       // Filtering year
            int month = 0;      // Filtering month
            // eventYear and eventMonth are parsed from each record's date string and compared with
            // year and month to decide whether the record is kept, skipped or ends the scan.
            int eventYear = 0;
            int eventMonth = 0;

            // These are the enum names of slot 1 of each audit field; the trailing slot digit is
            // stripped below so that slot numbers 1 to auditPerPacket can be appended.
            string auditDate = RegisterNamesFC.HAU_DATE1.ToString();
            string auditTime = RegisterNamesFC.HAU_TIME1.ToString();
            string auditOldValue = RegisterNamesFC.HAU_OLD1.ToString();
            string auditNewValue = RegisterNamesFC.HAU_NEW1.ToString();
            string auditCode = RegisterNamesFC.HAU_CODE1.ToString();

            string oldValue = string.Empty;
            string newValue = string.Empty;
            string date = string.Empty;
            string time = string.Empty;
            string additionalInfo = string.Empty;
            int code = 0;
            // Set by the converter; it is false when the old and new values were folded into the
            // description text, and then the PRIRONOR columns are blanked.
            bool valuesFound = true;
            // Counts the packets already processed, so an early stop can work out how much
            // progress is left to report.
            int index = 0;
            // Receives the string returned by daysOfMonth, whose first seven characters carry the
            // month and the year.
            string daysOfmonth = string.Empty;


            // Drops only the last character, so "HAU_DATE1" becomes "HAU_DATE" and "HAU_DATE" + i
            // addresses slot i. This relies on the slot-1 names ending in a single digit.
            auditDate = auditDate.Remove(auditDate.Length - 1);
            auditTime = auditTime.Remove(auditTime.Length - 1);
            auditOldValue = auditOldValue.Remove(auditOldValue.Length - 1);
            auditNewValue = auditNewValue.Remove(auditNewValue.Length - 1);
            auditCode = auditCode.Remove(auditCode.Length - 1);

            // The text is stored in a shared field; the MESSAGE kind tells the progress handler to
            // show it rather than advance the bar.
            _backgroundMessage = "Generating Audit PRIRONOR Report...";
            _backgroundWorker.ReportProgress(1, bwReportMessages.MESSAGE);

            registerDefaultRegNames.Add(RegisterNamesFC.SYSTEM_DATE);

            // A failed read ends the report with false, and no further message is posted here.
            if (!readRegisters(registerDefaultRegNames))
            {
                return false;
            }

            // Cancellation is checked after each device round trip, so the report stops between
            // steps rather than part-way through a read.
            if (_canceled)
            {
                return false;
            }

            // Get month and days from current date
            ushort totalDays = 0;
            // daysOfMonth fills totalDays by reference, and a null return aborts the report. The
            // period setting comes from the historical report parameters, and totalDays is not
            // used again in this method.
            if ((daysOfmonth = daysOfMonth(ref totalDays, _appConfig.appParameters.historicalReports.PGASperiod)) == null)
            {
                return false;
            }
            // Month comes from characters 0–1 and year from characters 3–6, so the string needs at
            // least seven characters. Short or non-numeric text throws here, and nothing in this
            // method catches it.
            month = Convert.ToInt32(daysOfmonth.Substring(0, 2));
            year = Convert.ToInt32(daysOfmonth.Substring(3, 4));

            // Pages through the device's audit log in fixed-size packets. The packet count uses
            // integer division, so any part of MaxReports.audit beyond a whole packet is not
            // requested.
            for (int packet = 0; packet < (MaxReports.audit / auditPerPacket); packet++)
            {
                // The value written is the 1-based index of the first record in the packet. With a
                // packet size of 20, packet 0 asks for record 1 and packet 2 asks for record 41.
                if (!writeRegister(RegisterNamesFC.CAPTURE_AUDIT_REQUEST, (ushort)(1 + (ushort)(packet * auditPerPacket))))
                {
                    return false;
                }
                if (_canceled)
                {
                    return false;
                }

                defaultGroupNames.Clear();
                defaultGroupNames.Add(GroupsFC.HISTORICAL_AUDIT.ToString());
                // The pause sits between the capture write and the group read, so the block is
                // read only after the request has been sent and has had time to act.
                delay();
                if (!readGroups(defaultGroupNames))
                {
                    return false;
                }
                if (_canceled)
                {
                    return false;
                }
                // Slots run from 1 to auditPerPacket inclusive, matching the numeric suffixes of
                // the register names.
                for (int i = 1; i < (auditPerPacket + 1); i++)
                {


                    // A date value of zero or less marks an empty slot. Such a slot is skipped and
                    // never triggers the stop conditions below.
                    if (Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(auditDate + i.ToString()).valueLive) > 0)
                    {
                        date = _appConfig.modbusTableFunctions.getElement(auditDate + i.ToString()).valueStringLive;
                        time = _appConfig.modbusTableFunctions.getElement(auditTime + i.ToString()).valueStringLive;
                        newValue = _appConfig.modbusTableFunctions.getElement(auditNewValue + i.ToString()).valueStringLive;
                        oldValue = _appConfig.modbusTableFunctions.getElement(auditOldValue + i.ToString()).valueStringLive;
                        // code is the packed audit flag that the converter splits into a parameter
                        // group and a parameter code.
                        code = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(auditCode + i.ToString()).valueLive);
                        // The value strings are adjusted for this code before conversion, and the
                        // adjusted strings are what the PRIRONOR and CFX events receive.
                        setInferredToOldNewValues(ref oldValue, ref newValue, code);
                        // The strings are passed by value, so any date or time reformatting the
                        // converter does on its own copies leaves oldValue and newValue here
                        // unchanged.
                        additionalInfo = convertAuditFlagToString(code, oldValue, newValue, out valuesFound, _appConfig.flowComputerID);
                        try
                        {
                            // Expects a date laid out as MM?DD?YYYY, with the month at indexes 0–1
                            // and the year at 6–9. A shorter or non-numeric string throws, and the
                            // catch reports an error and aborts the whole report.
                            eventMonth = Convert.ToInt32(date.Substring(0, 2));       // Event Month
                            eventYear = Convert.ToInt32(date.Substring(6, 4));        // Event Year
                        }
                        catch (Exception)
                        {
                            _backgroundMessage = "Problem with date converting";
                            _backgroundWorker.ReportProgress(1, bwReportMessages.ERROR);
                            return false;
                        }
                        // A record in the target month is kept, an older one ends the scan, and a
                        // newer one is skipped while scanning continues. Stopping at the first
                        // older record relies on the log running from newest to oldest.
                        if (year == eventYear)
                        {
                            if (eventMonth == month)
                            {
                                // A new event object is built for each kept record and handed to
                                // the PRIRONOR writer, which keeps the reference.
                                PRIRONOREvent prironorEvent = new PRIRONOREvent();

                                prironorEvent.Date = date;
                                prironorEvent.Time = time;
                                // When the converter folds the values into the description text,
                                // the PRIRONOR old/new columns are left blank. The CFX reports below
                                // still receive the raw values.
                                if (valuesFound)
                                {
                                    prironorEvent.NewValue = newValue;
                                    prironorEvent.OldValue = oldValue;
                                }
                                else
                                {
                                    prironorEvent.NewValue = string.Empty;
                                    prironorEvent.OldValue = string.Empty;
                                }
                                prironorEvent.Event = additionalInfo;
                                // Every audit event is written to PRIRONOR with priority 1.
                                prironorEvent.PriorityLevel = "1";
                                _prironor.AddEventElement(prironorEvent);

                                // Each CFX writer receives events only while its format is enabled
                                // and its audit report has not been generated yet.
                                if (_appConfig.appParameters.historicalReports.cfxFormat && !auditCFXV5ReportGenerated)
                                {
                                    _cfxV5.AddEvent(additionalInfo, date, time, oldValue, newValue, code);
                                }
                                if (_appConfig.appParameters.historicalReports.cfxV8Format && !auditCFXV8ReportGenerated)
                                {                                    
                                    _cfxV8.AddEvent(additionalInfo, date, time, oldValue, newValue, code);
                                }
                            }
                            else if (eventMonth < month)
                            {
                                // Stops at the first record from an earlier month of the target
                                // year. Progress is advanced by MaxReports.alarm / alarmsPerPacket
                                // minus the packets already processed, and the method returns
                                // success.
                                _backgroundWorker.ReportProgress(MaxReports.alarm / alarmsPerPacket - index, bwReportMessages.INCREASE);
                                return true;
                            }
                        }
                        else if (eventYear < year)
                        {
                            // The same early stop applies to a record from an earlier year,
                            // whatever its month.
                            _backgroundWorker.ReportProgress(MaxReports.alarm / alarmsPerPacket - index, bwReportMessages.INCREASE);
                            return true;
                        } 
                    }
                }
                // Each fully scanned packet advances the progress bar by one step.
                _backgroundWorker.ReportProgress(1, bwReportMessages.INCREASE);
                index++;
            }
            // Reached when every packet was read without meeting a record older than the target
            // month.
            return true;
        }

        /// <summary>
        /// Picks the converter by flowComputerID. Any model other than ECHART, ELITE and ELITE_EXP
        /// uses the EPlus converter, and every branch sets showValues through the chosen converter.
        /// </summary>
        private string convertAuditFlagToString(int flag, string oldValue, string newValue, out bool showValues,
            FlowComputer flowComputerID) {
            switch (flowComputerID) {
                case FlowComputer.ECHART:
                    return convertAuditFlagToStringEChart(flag, oldValue, newValue, out showValues);
                case FlowComputer.ELITE:
                    return convertAuditFlagToStringElite(flag, oldValue, newValue, out showValues);
                case FlowComputer.ELITE_EXP:
                    return convertAuditFlagToStringELiteExp(flag, oldValue, newValue, out showValues);
                default:
                    return convertAuditFlagToStringEPlus(flag, oldValue, newValue, out showValues);
            }
        }
        /// <summary>
        /// Bits 8–15 of the flag give the parameter code and bits 16–23 give the parameter group.
        /// For flag 132608 (0x020600), value is 6 and paramGr is 2, giving "ANALOG IN 1- PIPE ID",
        /// or "TUBE_DIAMETER" when PRIRONOR format is on.
        /// </summary>
        private string convertAuditFlagToStringEChart(int flag, string oldValue, string newValue, out bool showValues)
        {
            bool PRIRONOR_Done = false;
            string ret = string.Empty;
            string add = string.Empty;
            string moll = "MOL % OF";
            // 65280 is the mask 0xFF00 and 16711680 is 0xFF0000. Bits above 23 and the low byte do
            // not take part in the text.
            int value = (flag & 65280) >> 8;
            int paramGr = (flag & 16711680) >> 16;      // Hi register
            int quant;
            // Starts true; only the three date and time codes below set it to false.
            showValues = true;
            switch (value)
            {
                // Codes 180, 254 and 255 return before any group label is built, so their text
                // carries no label, and showValues false makes the caller blank the old and new
                // columns.
                case 180:
                    convertToDateTime(ref oldValue, ref newValue);
                    ret = "System Start (Power Fail at " + oldValue + "  " + newValue + ")";
                    showValues = false;
                    return ret;
                case 254:
                    convertToDateTime(ref oldValue, ref newValue);
                    ret = "Date Change (Old Date " + oldValue + ")";
                    showValues = false;
                    return ret;
                case 255:
                    // The arguments are passed in the reverse order from the two cases above, so
                    // convertToDateTime receives newValue first. The returned text shows oldValue
                    // after that call.
                    convertToDateTime(ref newValue, ref oldValue);
                    ret = "Time Change (Old Time " + oldValue + ")";
                    showValues = false;
                    return ret;
                default:
                    // Group numbers above 200 map onto the same labels, so 202 is treated as 2 and
                    // labelled "ANALOG IN 1". Exactly 200 is not reduced.
                    if (paramGr > 200)
                    {
                        paramGr -= 200;
                    }
                    switch (paramGr)
                    {
                        case 2:
                            ret = "ANALOG IN 1";
                            break;
                        case 3:
                            ret = "ANALOG IN 2";
                            break;
                        case 4:
                            ret = "ANALOG IN 3";
                            break;
                        case 5:
                            ret = "RTD INPUT";
                            break;
                        case 7:
                            // A tag read from the device takes precedence, and an empty tag falls
                            // back to the fixed name. The fixed fallbacks end in a space, so the
                            // result reads "Analog Output 1 -".
                            add = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_OUT_TAG.ToString()).valueStringLive;
                            if (add.Length > 0)
                            {
                                ret = add;
                            }
                            else
                            {
                                ret = "Analog Output 1 ";
                            }
                            break;
                        case 12:
                            add = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MV_PF_TAG.ToString()).valueStringLive;
                            if (add.Length > 0)
                            {
                                ret = add;
                            }
                            else
                            {
                                ret = "Multivariable Pressure ";
                            }
                            break;
                        case 13:
                            add = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MV_TF_TAG.ToString()).valueStringLive;
                            if (add.Length > 0)
                            {
                                ret = add;
                            }
                            else
                            {
                                ret = "Multivariable Temperature ";
                            }
                            break;
                        case 11:
                            add = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MV_DP_TAG.ToString()).valueStringLive;
                            if (add.Length > 0)
                            {
                                ret = add;
                            }
                            else
                            {
                                ret = "Multivariable DP ";
                            }
                            break;
                        // Every group not listed, including 0, 1, 6 and 8 to 10, is labelled with
                        // the meter name or "Meter 1 ".
                        default:
                            add = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_NAME.ToString()).valueStringLive;
                            if (add.Length > 0)
                            {
                                ret = add;
                            }
                            else
                            {
                                ret = "Meter 1 ";
                            }
                            break;
                    }
                    // The dash separates the label from the description appended below. A code
                    // found in neither table returns just "label-".
                    ret += "-";
                    PRIRONOR_Done = false;
                    // In PRIRONOR format, codes 6, 7, 60, 61, 62 and 155 replace the whole text with a
                    // fixed keyword and drop the group label. Calibration codes append to the
                    // label. Any other code falls through to the generic table.
                    if (_appConfig.appParameters.historicalReports.PRIRONORFormat)
                    {
                        // A keyword match is assumed first; the default case clears the flag so
                        // the code is described by the generic table instead.
                        PRIRONOR_Done = true;
                        switch (value)
                        {
                            case 6:
                                // Assigning rather than appending discards the group label and
                                // dash, so the text is the keyword alone.
                                ret = "TUBE_DIAMETER";
                                break;
                            case 7:
                                ret = "ORIFICE_SIZE";
                                break;
                            case 60:
                                ret = "TEMP_BASE";
                                break;
                            case 61:
                                ret = "CONTRACT_PRES_BASE";
                                break;
                            case 62:
                                ret = "SITE_ATMOS_PRES";
                                break;
                            case 155:
                                ret = "NORMALIZE_Y_FACTOR";
                                break;
                            case 211:
                            case 212:
                            case 213:
                            case 214:
                            case 215:
                            case 216:
                                // Calibration codes keep the label, for example "RTD INPUT-
                                // CALIBRATION DATA".
                                ret += " CALIBRATION DATA";
                                break;
                            default:
                                PRIRONOR_Done = false;
                                break;
                        }
                    }
                    if (!PRIRONOR_Done)
                    {
                        // quant is read from DENS_EQ_TYPE and decides which gas component codes 18
                        // to 21 name. It is read for every code that reaches this table, although
                        // only those four use it.
                        quant = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DENS_EQ_TYPE.ToString()).valueLive);

                        switch (value)
                        {
                            case 1:
                                ret += " DP CUT OFF";
                                break;
                            case 3:
                                ret += " HEATING VALUE";
                                break;
                            case 4:
                                ret += " FLOW DENSITY OVERRIDE";
                                break;
                            case 5:
                                ret += " BASE DENSITY OVERRIDE";
                                break;
                            case 6:
                                ret += " PIPE ID";
                                break;
                            case 7:
                                ret += " ORIFICE ID";
                                break;
                            case 8:
                                ret += " TEMPERATURE OVERRIDE";
                                break;
                            case 9:
                                ret += " PRESSURE OVERRIDE";
                                break;
                            case 10:
                                ret += " DENSITY DRY AIR";
                                break;
                            case 11:
                                ret += " BASE SG";
                                break;
                            case 12:
                                ret += " HEAT RATIO";
                                break;
                            case 13:
                                ret += " VISCOSITY";
                                break;
                            case 14:
                                ret += " PIPE THERMAL E-6";
                                break;
                            case 15:
                                ret += " ORIFICE THERMAL E-6";
                                break;
                            case 16:
                                ret += " REFERENCE TEMP OF PIPE";
                                break;
                            case 17:
                                ret += " REFERENCE TEMP OF ORIFICE";
                                break;
                            case 18:
                                // moll has no leading space, so the text joins the dash directly.
                                // With quant 1 and group 2 this gives "ANALOG IN 1-MOL % OF CO2".
                                ret += moll;
                                switch (quant)
                                {
                                    case 1:
                                        ret += " CO2";
                                        break;
                                    case 2:
                                        ret += " N2";
                                        break;
                                    default:
                                        ret += " METHANE";
                                        break;
                                }
                                break;
                            case 19:
                                ret += moll;
                                switch (quant)
                                {
                                    case 1:
                                        ret += " HYDROGEN";
                                        break;
                                    case 2:
                                        ret += " CO2";
                                        break;
                                    default:
                                        ret += " N2";
                                        break;
                                }
                                break;
                            case 20:
                                ret += moll;
                                switch (quant)
                                {
                                    case 1:
                                        ret += " CO";
                                        break;
                                    case 2:
                                        ret += " HYDROGEN";
                                        break;
                                    default:
                                        ret += " CO2";
                                        break;
                                }
                                break;
                            case 21:
                                ret += moll;
                                // Code 21 has only two outcomes: quant 2 gives CO, and any other
                                // value gives ETHANE.
                                if (quant == 2)
                                {
                                    ret += " CO";
                                }
                                else
                                {
                                    ret += " ETHANE";
                                }
                                break;
                            case 22:
                                ret += " MOL % OF PROPANE";
                                break;
                            case 23:
                                ret += " MOL % OF WATER";
                                break;
                            case 24:
                                ret += " MOL % OF H2S";
                                break;
                            case 25:
                                ret += " MOL % OF HYDROGEN";
                                break;
                            case 26:
                                ret += " MOL % OF CO";
                                break;
                            case 27:
                                ret += " MOL % OF OXYGEN";
                                break;
                            case 28:
                                ret += " MOL % OF I-BUTANE";
                                break;
                            case 29:
                                ret += " MOL % OF N-BUTANE";
                                break;
                            case 58:
                                ret += " DENSITY CORRECTION FACTOR";
                                break;
                            case 60:
                                ret += " BASE TEMPERATURE";
                                break;
                            case 61:
                                ret += " BASE PRESSURE";
                                break;
                            case 62:
                                ret += " ATMOSPHERIC PRESSURE";
                                break;
                            case 63:
                                ret += " PULSE OUTPUT #1 VOLUME";
                                break;
                            case 64:
                                ret += " PULSE OUTPUT #2 VOLUME";
                                break;
                            case 65:
                                ret += " MOL % OF I-PENTANE";
                                break;
                            case 66:
                                ret += " MOL % OF N-PENTANE";
                                break;
                            case 67:
                                ret += " MOL % OF N-HEXANE";
                                break;
                            case 68:
                                ret += " MOL % OF N-HEPTANE";
                                break;
                            case 69:
                                ret += " MOL % OF N-OCTANE";
                                break;
                            case 70:
                                ret += " MOL % OF N-NONANE";
                                break;
                            case 71:
                                ret += " MOL % OF N-DECANE";
                                break;
                            case 72:
                                ret += " MOL % OF HELIUM";
                                break;
                            case 73:
                                ret += " MOL % OF ARGON";
                                break;
                            case 131:
                                ret += " FAIL CODE";
                                break;
                            case 132:
                                ret += " @ 4MA";
                                break;
                            case 133:
                                ret += " @ 20MA";
                                break;
                            case 134:
                                ret += " MAINTENANCE";
                                break;
                            case 135:
                                // Codes 134 and 137, and 135 and 138, produce the same words, so
                                // only the group label tells them apart in the report.
                                ret += " OVERRIDE";
                                break;
                            case 137:
                                ret += " MAINTENANCE";
                                break;
                            case 138:
                                ret += " OVERRIDE";
                                break;
                            case 139:
                                ret += " LOW LIMIT";
                                break;
                            case 140:
                                ret += " HIGH LIMIT";
                                break;
                            case 142:
                                ret += " FLOWRATE THRESHOLD#1";
                                break;
                            case 143:
                                ret += " FLOWRATE THRESHOLD#2";
                                break;
                            case 144:
                                ret += " FLOWRATE THRESHOLD#3";
                                break;
                            case 145:
                                ret += " FLOWRATE THRESHOLD#4";
                                break;
                            case 146:
                                ret += " LINEAR.FACTOR#1";
                                break;
                            case 147:
                                ret += " LINEAR.FACTOR#2";
                                break;
                            case 148:
                                ret += " LINEAR.FACTOR#3";
                                break;
                            case 149:
                                ret += " LINEAR.FACTOR#4";
                                break;
                            case 153:
                                ret += " FLOWRATE DISPLAY";
                                break;
                            case 154:
                                ret += " CALCULATION TYPE";
                                break;
                            case 155:
                                ret += " Y FACTOR SELECT";
                                break;
                            case 161:
                                ret += " DAY START HOUR";
                                break;
                            case 162:
                                ret += " DISABLE ALARMS";
                                break;
                            case 164:
                                ret += " DENSITY CALC. TYPE";
                                break;
                            case 171:
                                ret += " PRESSURE UNIT";
                                break;
                            case 173:
                                ret += " FLOW UNIT";
                                break;
                            case 181:
                                ret += " FLOW CUT OFF";
                                break;
                            case 182:
                                ret += " K FACTOR";
                                break;
                            case 183:
                                ret += " METER FACTOR";
                                break;
                            case 184:
                                ret += " GRAPHIC SETUP-DP MAX";
                                break;
                            case 185:
                                ret += " GRAPHIC SETUP-PRESS MAX";
                                break;
                            case 186:
                                ret += " GRAPHIC SETUP-TEMP MAX.";
                                break;
                            case 187:
                                ret += " GRAPHIC SETUP-FLOW MAX.";
                                break;
                            // These calibration cases are reached only when PRIRONOR format is
                            // off, because the keyword switch handles them otherwise.
                            case 211:
                            case 212:
                            case 213:
                            case 214:
                            case 215:
                            case 216:
                                ret += " CALIBRATION DATA";
                                break;
                        }
                    }
                    // Codes absent from both switches return with only the label and dash.
                    return ret;
            }
        }

        /// <summary>
        /// Uses the same flag layout, group folding and label rules as the eChart converter, but
        /// has no date or time special cases, so showValues always stays true. Its parameter codes
        /// are numbered differently: base temperature is 39 here and 60 on eChart.
        /// </summary>
        private string convertAuditFlagToStringElite(int flag, string oldValue, string newValue, out bool showValues)
        {
            bool PRIRONOR_Done = false;
            string ret = string.Empty;
            string add = string.Empty;
            string moll = "MOL % OF";
            int value = (flag & 65280) >> 8;
            int paramGr = (flag & 16711680) >> 16;      // Hi register
            int quant;
            showValues = true;
            // As with eChart, groups above 200 map onto the same labels by subtracting 200, so 213
            // is labelled as group 13.
            if (paramGr > 200)
            {
                paramGr -= 200;
            }
            switch (paramGr)
            {
                case 2:
                    ret = "ANALOG IN 1";
                    break;
                case 3:
                    ret = "ANALOG IN 2";
                    break;
                case 4:
                    ret = "ANALOG IN 3";
                    break;
                case 5:
                    ret = "RTD INPUT";
                    break;
                case 7:
                    // A non-empty device tag replaces the fixed name; otherwise the fallback name
                    // with its trailing space is used.
                    add = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_OUT_TAG.ToString()).valueStringLive;
                    if (add.Length > 0)
                    {
                        ret = add;
                    }
                    else
                    {
                        ret = "Analog Output 1 ";
                    }
                    break;
                case 12:
                    add = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MV_PF_TAG.ToString()).valueStringLive;
                    if (add.Length > 0)
                    {
                        ret = add;
                    }
                    else
                    {
                        ret = "Multivariable Pressure ";
                    }
                    break;
                case 13:
                    add = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MV_TF_TAG.ToString()).valueStringLive;
                    if (add.Length > 0)
                    {
                        ret = add;
                    }
                    else
                    {
                        ret = "Multivariable Temperature ";
                    }
                    break;
                case 11:
                    add = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MV_DP_TAG.ToString()).valueStringLive;
                    if (add.Length > 0)
                    {
                        ret = add;
                    }
                    else
                    {
                        ret = "Multivariable DP ";
                    }
                    break;
                // Groups not listed fall back to the meter name read from the device, or "Meter 1
                // " when that tag is empty.
                default:
                    add = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_NAME.ToString()).valueStringLive;
                    if (add.Length > 0)
                    {
                        ret = add;
                    }
                    else
                    {
                        ret = "Meter 1 ";
                    }
                    break;
            }
            // The dash always follows the label, so a code with no description still yields
            // "label-".
            ret += "-";
            PRIRONOR_Done = false;
            // In PRIRONOR format, the listed codes are replaced by fixed keywords or get the
            // calibration suffix. All other codes fall through to the Elite table below.
            if (_appConfig.appParameters.historicalReports.PRIRONORFormat)
            {
                // Set true first and cleared by the default case, so only the listed codes skip
                // the Elite table below.
                PRIRONOR_Done = true;
                switch (value)
                {
                    case 6:
                        ret = "TUBE_DIAMETER";
                        break;
                    case 7:
                        ret = "ORIFICE_SIZE";
                        break;
                    // The PRIRONOR keywords follow Elite numbering, using 39 to 41 for base
                    // temperature, base pressure and atmospheric pressure instead of eChart's 60
                    // to 62.
                    case 39:
                        ret = "TEMP_BASE";
                        break;
                    case 40:
                        ret = "CONTRACT_PRES_BASE";
                        break;
                    case 41:
                        ret = "SITE_ATMOS_PRES";
                        break;
                    case 155:
                        ret = "NORMALIZE_Y_FACTOR";
                        break;
                    case 211:
                    case 212:
                    case 213:
                    case 214:
                    case 215:
                    case 216:
                        // The calibration suffix is appended, so the group label stays in front of
                        // it.
                        ret += " CALIBRATION DATA";
                        break;
                    default:
                        PRIRONOR_Done = false;
                        break;
                }
            }
            if (!PRIRONOR_Done)
            {
                // DENS_EQ_TYPE picks the gas component named by codes 18 to 21, exactly as in the
                // eChart table.
                quant = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DENS_EQ_TYPE.ToString()).valueLive);

                switch (value)
                {
                    case 1:
                        ret += " DP CUT OFF";
                        break;
                    // Code 2 exists only in the Elite table. Code 4 has no Elite entry, so it
                    // yields only the label and dash.
                    case 2:
                        ret += " US OR METRIC UNITS";
                        break;
                    case 3:
                        ret += " HEATING VALUE";
                        break;
                    case 5:
                        ret += " BASE DENSITY OVERRIDE";
                        break;
                    case 6:
                        ret += " PIPE ID";
                        break;
                    case 7:
                        ret += " ORIFICE ID";
                        break;
                    case 8:
                        ret += " TEMPERATURE OVERRIDE";
                        break;
                    case 9:
                        ret += " PRESSURE OVERRIDE";
                        break;
                    case 10:
                        ret += " DENSITY DRY AIR";
                        break;
                    case 11:
                        ret += " BASE SG";
                        break;
                    case 12:
                        ret += " HEAT RATIO";
                        break;
                    case 13:
                        ret += " VISCOSITY";
                        break;
                    case 14:
                        ret += " PIPE THERMAL E-6";
                        break;
                    case 15:
                        ret += " ORIFICE THERMAL E-6";
                        break;
                    case 16:
                        ret += " REFERENCE TEMP OF PIPE";
                        break;
                    case 17:
                        ret += " REFERENCE TEMP OF ORIFICE";
                        break;
                    case 18:
                        // Without a leading space in moll, quant 2 under the meter label gives
                        // "Meter 1 -MOL % OF N2".
                        ret += moll;
                        switch (quant)
                        {
                            case 1:
                                ret += " CO2";
                                break;
                            case 2:
                                ret += " N2";
                                break;
                            default:
                                ret += " METHANE";
                                break;
                        }
                        break;
                    case 19:
                        ret += moll;
                        switch (quant)
                        {
                            case 1:
                                ret += " HYDROGEN";
                                break;
                            case 2:
                                ret += " CO2";
                                break;
                            default:
                                ret += " N2";
                                break;
                        }
                        break;
                    case 20:
                        ret += moll;
                        switch (quant)
                        {
                            case 1:
                                ret += " CO";
                                break;
                            case 2:
                                ret += " HYDROGEN";
                                break;
                            default:
                                ret += " CO2";
                                break;
                        }
                        break;
                    case 21:
                        ret += moll;
                        if (quant == 2)
                        {
                            ret += " CO";
                        }
                        else
                        {
                            ret += " ETHANE";
                        }
                        break;
                    case 22:
                        ret += " MOL % OF PROPANE";
                        break;
                    case 23:
                        ret += " MOL % OF WATER";
                        break;
                    case 24:
                        ret += " MOL % OF H2S";
                        break;
                    case 25:
                        ret += " MOL % OF HYDROGEN";
                        break;
                    case 26:
                        ret += " MOL % OF CO";
                        break;
                    case 27:
                        ret += " MOL % OF OXYGEN";
                        break;
                    case 28:
                        ret += " MOL % OF I-BUTANE";
                        break;
                    case 29:
                        ret += " MOL % OF N-BUTANE";
                        break;
                    // Codes 30 to 38 continue the component list that eChart places at 65 to 73.
                    case 30:
                        ret += " MOL % OF I-PENTANE";
                        break;
                    case 31:
                        ret += " MOL % OF N-PENTANE";
                        break;
                    case 32:
                        ret += " MOL % OF N-HEXANE";
                        break;
                    case 33:
                        ret += " MOL % OF N-HEPTANE";
                        break;
                    case 34:
                        ret += " MOL % OF N-OCTANE";
                        break;
                    case 35:
                        ret += " MOL % OF N-NONANE";
                        break;
                    case 36:
                        ret += " MOL % OF N-DECANE";
                        break;
                    case 37:
                        ret += " MOL % OF HELIUM";
                        break;
                    case 38:
                        ret += " MOL % OF ARGON";
                        break;
                    case 39:
                        ret += " BASE TEMPERATURE";
                        break;
                    case 40:
                        ret += " BASE PRESSURE";
                        break;
                    case 41:
                        ret += " ATMOSPHERIC PRESSURE";
                        break;
                    // Codes 51 to 57 name the input in the words themselves, so the text stays
                    // specific even under the default meter label.
                    case 51:
                        ret += " ANALOG IN @ 4MA";
                        break;
                    case 52:
                        ret += " ANALOG IN @ 20MA";
                        break;
                    case 53:
                        ret += " ANALOG IN MAINTENANCE";
                        break;
                    case 54:
                        ret += " RTD MAINTENANCE";
                        break;
                    case 55:
                        ret += " MV DP MAINTENANCE";
                        break;
                    case 56:
                        ret += " MV PRESSURE MAINTENANCE";
                        break;
                    case 57:
                        ret += " MV TEMPER. MAINTENANCE";
                        break;
                    case 58:
                        ret += " GRAPHIC SETUP-DP MAX";
                        break;
                    case 59:
                        ret += " GRAPHIC SETUP-PRESS MAX";
                        break;
                    case 60:
                        ret += " GRAPHIC SETUP-TEMP MAX.";
                        break;
                    case 61:
                        ret += " GRAPHIC SETUP-FLOW MAX.";
                        break;
                    case 62:
                        ret += " RTD FAIL CODE";
                        break;
                    case 63:
                        ret += " ANALOG IN FAIL CODE";
                        break;
                    case 64:
                        ret += " MV DP FAIL CODE";
                        break;
                    case 65:
                        ret += " MV PRESSURE FAIL CODE";
                        break;
                    case 66:
                        ret += " MV TEMPERAT. FAIL CODE";
                        break;
                    case 67:
                        ret += " FLOWRATE DISPLAY";
                        break;
                    case 68:
                        ret += " DAY START HOUR";
                        break;
                    case 69:
                        ret += " DISABLE ALARMS";
                        break;
                    case 70:
                        ret += " CALCULATION TYPE";
                        break;
                    case 71:
                        ret += " Y FACTOR SELECT";
                        break;
                    case 72:
                        ret += " DENSITY CALC. TYPE";
                        break;
                    case 73:
                        ret += " PRESSURE UNIT";
                        break;
                    case 74:
                        ret += " FLOW UNIT";
                        break;
                    // These are reached only when PRIRONOR format is off, because the keyword
                    // switch already handles them otherwise.
                    case 211:
                    case 212:
                    case 213:
                    case 214:
                    case 215:
                    case 216:
                        ret += " CALIBRATION DATA";
                        break;
                }
            }
            // The result is the group label, the dash and at most one description or keyword; the
            // caller decides whether old and new values sit beside it.
            return ret;
        }

        #endregion
    }
}
