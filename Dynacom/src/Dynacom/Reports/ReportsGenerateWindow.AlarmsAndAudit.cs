/*
 * Reads historical alarm and audit records from the flow computer in fixed-size packets and turns
 * them into HTML table rows, PRIRONOR alarm entries and CFX V5/V8 alarms and events. Each packet
 * is fetched by writing a capture request register with a 1-based start index, pausing with
 * delay(), and then reading a group. The group's slot registers (HA_* for alarms, HAU_* for
 * audits) are looked up in the modbus table by a name prefix plus the slot number. Alarm codes
 * become text through a decoder chosen from the flow computer type, and audit old/new values are
 * rescaled by an implied decimal count taken from the audit code. The alarm CFX flags link the
 * HTML alarm pass to the PRIRONOR pass, which then skips CFX alarms the HTML pass already added.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Dynacom.BasicClasses;
using System.IO;
using System.Windows.Controls;
using CFXGenerator;
using CFXGenerator.V5;
using CFXGenerator.V8;
using System.Reflection;
using Dynacom.CFX_PRIRONOR;

namespace Dynacom.Reports
{
    /// <summary>
    /// Interaction logic for ReportsGenerateWindow.xaml
    /// </summary>
    public partial class ReportsGenerateWindow : Window
    {
        /// <summary>
        /// Appends one HTML table row for each filled slot among slots 1 through perPacket of the
        /// alarm packet already in the modbus table, and hands each alarm to the CFX V5/V8 writers
        /// when those formats are on. The caller must read the HISTORICAL_ALARM group for this
        /// packet first, because every value here comes straight from the live table. increase is
        /// reported once per slot, whether the slot is filled or not.
        /// </summary>
        private void addAlarmsToHTML(ref string alarmHTML, int perPacket, int increase)
        {
            string alarmDate = RegisterNamesFC.HA_DATE1.ToString();
            string alarmTime = RegisterNamesFC.HA_TIME1.ToString();
            string alarmPoint = RegisterNamesFC.HA_ID1.ToString();
            string alarmString = string.Empty;
            string alarmDateValue = string.Empty;
            string alarmTimeValue = string.Empty;
            int alarmID = 0;
            int istatus = 0;
            int iID = 0;


            // Enum ToString gives names such as HA_DATE1; dropping the last character leaves a
            // prefix, and appending the slot number rebuilds each slot's register name, e.g. slot
            // 12 gives HA_DATE12.
            alarmDate = alarmDate.Remove(alarmDate.Length - 1);
            alarmTime = alarmTime.Remove(alarmTime.Length - 1);
            alarmPoint = alarmPoint.Remove(alarmPoint.Length - 1);
            int numberOfAlarms = 0;
            for (int i = 1; i < perPacket + 1; i++)
            {
                // The date register's numeric value doubles as an occupancy test: zero or less
                // marks an empty slot, which adds no row and no CFX alarm.
                numberOfAlarms = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(alarmDate + i.ToString()).valueLive);
                if (numberOfAlarms > 0)
                {
                    // The alarm code is parsed from the string form of the HA_ID register; a
                    // non-numeric string makes Convert.ToInt32 throw FormatException, which
                    // nothing here catches.
                    alarmID = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(alarmPoint + i.ToString()).valueStringLive);
                    alarmDateValue = _appConfig.modbusTableFunctions.getElement(alarmDate + i.ToString()).valueStringLive;
                    alarmTimeValue = _appConfig.modbusTableFunctions.getElement(alarmTime + i.ToString()).valueStringLive;
                    // iID and istatus come back from the decoder and go only to the CFX writers;
                    // the EPLUS_TS decoder always sets both to 0.
                    alarmString = convertAlarmFlagToString(alarmID, out iID, out istatus, _appConfig.flowComputerID);

                    alarmHTML += "<tr>\n";
                    alarmHTML += "<td width=\"85\"><div align=\"left\">" + alarmDateValue + "</div></td>\n";
                    alarmHTML += "<td width=\"75\"><div align=\"left\">" + alarmTimeValue + "</div></td>\n";
                    alarmHTML += "<td width=\"440\"><div align=\"left\">" + alarmString + "</div></td>\n";
                    alarmHTML += "</tr>\n";

                    if (_appConfig.appParameters.historicalReports.cfxFormat)
                    {
                        // Marks that alarms for these formats were already collected here. The
                        // PRIRONOR pass checks these flags so it does not add the same alarms a second
                        // time.
                        alarmCFXV5ReportGenerated = true;
                        _cfxV5.AddAlarm(alarmDateValue, alarmTimeValue, alarmString, iID, istatus);
                    }
                    if (_appConfig.appParameters.historicalReports.cfxV8Format)
                    {
                        alarmCFXV8ReportGenerated = true;
                        _cfxV8.AddAlarm(alarmDateValue, alarmTimeValue, alarmString, iID, istatus);
                    }
                }
                // Progress advances for every slot, empty ones included, so one packet always adds
                // perPacket times increase.
                _backgroundWorker.ReportProgress(increase, bwReportMessages.INCREASE);
            }

        }

        /// <summary>
        /// Builds the PRIRONOR alarm list for a single month chosen by the PRIRONOR period setting. It
        /// returns false on any read or write failure, on cancel, or on an unparsable alarm date.
        /// It returns true when all packets are read or as soon as it reaches an alarm older than
        /// the target month.
        /// </summary>
        private bool generateAlarmReportPRIRONOR()
        {
            List<RegisterNamesFC> registers = new List<RegisterNamesFC>();
            List<string> groups = new List<string>();
            int month = 0;
            int year = 0;
            int dbMonth = 0;
            int dbYear = 0;
            int alarmID = 0;
            int istatus = 0;
            int iID = 0;

            string alarmDate = RegisterNamesFC.HA_DATE1.ToString();
            string alarmTime = RegisterNamesFC.HA_TIME1.ToString();
            string alarmPoint = RegisterNamesFC.HA_ID1.ToString();
            string alarmString = string.Empty;
            string alarmDateValue = string.Empty;
            string alarmTimeValue = string.Empty;
            int packetCounter = 0;
            string str;

            // Same prefix trimming as in addAlarmsToHTML, so slot numbers can be appended to
            // HA_DATE, HA_TIME and HA_ID.
            alarmDate = alarmDate.Remove(alarmDate.Length - 1);
            alarmTime = alarmTime.Remove(alarmTime.Length - 1);
            alarmPoint = alarmPoint.Remove(alarmPoint.Length - 1);

            _backgroundMessage = "Generating Alarm PRIRONOR Report...";
            _backgroundWorker.ReportProgress(1, bwReportMessages.MESSAGE);

            //get system time
            registers.Add(RegisterNamesFC.SYSTEM_DATE);
            //get flow meter type
            registers.Add(RegisterNamesFC.FLOW_EQ_TYPE);
            // FLOW_EQ_TYPE is the register isGross parses when a meter flowrate alarm is decoded
            // below; SYSTEM_DATE is read in the same call, before the period is resolved.
            if (!readRegisters(registers)) return false;
            if (_canceled) return false;

            //calculate dates
            ushort days = 0;
            // A null result means the period could not be turned into a month, so no PRIRONOR alarms
            // are produced.
            if ((str = daysOfMonth(ref days, _appConfig.appParameters.historicalReports.PGASperiod)) == null)
            {
                return false;
            }
            // The period string holds the month at positions 0–1 and the year at positions 3–6. A
            // shorter or non-numeric string throws here, outside any try block in this method.
            month = Convert.ToInt32(str.Substring(0, 2));
            year = Convert.ToInt32(str.Substring(3, 4));

            // Integer division: only whole packets are requested. For example, 105 alarms at 10
            // per packet give 10 packets, and slots beyond 100 are never asked for.
            int packets = MaxReports.alarm / alarmsPerPacket;
            // Each pass asks for the packet starting at the 1-based index 1 + k * alarmsPerPacket
            // (1, 11, 21, ... with 10 per packet), waits, and then reads that packet into the
            // HISTORICAL_ALARM registers.
            for (int k = 0; k < packets; k++)
            {

                //1. Write HALARM capture
                if (!writeRegister(RegisterNamesFC.CAPTURE_HALARM_REQUEST, 1 + (ushort)(k * alarmsPerPacket)))
                {
                    return false;
                }

                // The group read must come after the capture write; delay() keeps the two apart.
                delay();
                if (_canceled) return false;

                //2. Read HALARM
                groups.Clear();
                // Only the HISTORICAL_ALARM group is re-read for each packet, since it holds every
                // slot register used below.
                groups.Add(GroupsFC.HISTORICAL_ALARM.ToString());
                if (!readGroups(groups)) return false;
                if (_canceled) return false;

                for (int i = 1; i < alarmsPerPacket + 1; i++)
                {
                    // Same empty-slot test as addAlarmsToHTML: a live date value of zero or less
                    // skips the slot before any date check.
                    if (Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(alarmDate + i.ToString()).valueLive) > 0)
                    {
                        alarmID = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(alarmPoint + i.ToString()).valueStringLive);
                        alarmDateValue = _appConfig.modbusTableFunctions.getElement(alarmDate + i.ToString()).valueStringLive;
                        alarmTimeValue = _appConfig.modbusTableFunctions.getElement(alarmTime + i.ToString()).valueStringLive;
                        alarmString = convertAlarmFlagToString(alarmID, out iID, out istatus, _appConfig.flowComputerID);

                        try
                        {
                            // Alarm date strings carry the month at positions 0–1 and the year at
                            // positions 6–9. A string too short or non-numeric there ends the
                            // whole pass with false and an error message.
                            dbMonth = Convert.ToInt32(alarmDateValue.Substring(0, 2));
                            dbYear = Convert.ToInt32(alarmDateValue.Substring(6, 4));
                        }
                        catch (Exception)
                        {
                            _backgroundMessage = "Problem with date converting";
                            _backgroundWorker.ReportProgress(1, bwReportMessages.ERROR);
                            return false;
                        }

                        // compare dates to get whitin period
                        if (year == dbYear)
                        {
                            if (dbMonth == month)
                            {
                                // Every PRIRONOR alarm gets priority "1"; date, time and text are
                                // copied unchanged from the slot and the decoder.
                                PRIRONORAlarm prironorAlarm = new PRIRONORAlarm();
                                prironorAlarm.Date = alarmDateValue;
                                prironorAlarm.Time = alarmTimeValue;
                                prironorAlarm.Alarm_Text = alarmString;
                                prironorAlarm.PriorityLevel = "1";
                                _prironor.AddAlarmElement(prironorAlarm);

                                // CFX alarms are added here only when addAlarmsToHTML has not set
                                // the matching flag, so a run that already built the HTML alarm
                                // table does not add each alarm twice.
                                if (_appConfig.appParameters.historicalReports.cfxFormat && !alarmCFXV5ReportGenerated)
                                {
                                    _cfxV5.AddAlarm(alarmDateValue, alarmTimeValue, alarmString, iID, istatus);

                                }
                                if (_appConfig.appParameters.historicalReports.cfxV8Format && !alarmCFXV8ReportGenerated)
                                {
                                    _cfxV8.AddAlarm(alarmDateValue, alarmTimeValue, alarmString, iID, istatus);
                                }


                            }
                            else if (dbMonth < month)
                            {
                                // The early exit reports all packets not yet counted, the current
                                // one included, in one step, so progress ends where a full run
                                // would. Example: 10 packets, stopping in the 4th (packetCounter
                                // 3) adds 7 to the 3 already reported.
                                _backgroundWorker.ReportProgress((MaxReports.alarm / alarmsPerPacket) - packetCounter, bwReportMessages.INCREASE);
                                return true;
                            }
                        }
                        else
                        {
                            // When the years differ, only an earlier year ends the pass. A later
                            // year is treated like a newer alarm and skipped.
                            if (dbYear < year)
                            {
                                _backgroundWorker.ReportProgress((MaxReports.alarm / alarmsPerPacket) - packetCounter, bwReportMessages.INCREASE);
                                return true;
                            }
                        }

                    }
                }
                // One progress step per finished packet; packetCounter keeps the same count for
                // the early-exit sums above.
                _backgroundWorker.ReportProgress(1, bwReportMessages.INCREASE);

                packetCounter++;
            }


            // Reaching here means all whole packets were read without meeting an alarm older than
            // the target month.
            return true;
        }

        /// <summary>
        /// Picks the alarm decoder from the flow computer type, and any type without its own case
        /// uses the EPlus table. Each decoder returns the alarm text and fills alarmID and
        /// alarmStatus through the out parameters.
        /// </summary>
        private string convertAlarmFlagToString(int flag, out int alarmID, out int alarmStatus, FlowComputer flowComputerID)
        {
            switch (flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    return convertAlarmFlagToStringTableEPlusTS(flag, out alarmID, out alarmStatus);

                case FlowComputer.ECHART:
                    return convertAlarmFlagToStringTableEChart(flag, out alarmID, out alarmStatus);

                case FlowComputer.ELITE:
                    return convertAlarmFlagToStringTableElite(flag, out alarmID, out alarmStatus);

                case FlowComputer.ELITE_EXP:
                    return convertAlarmFlagToStringTableEliteExp(flag, out alarmID, out alarmStatus);

                default:
                    return convertAlarmFlagToStringTableEPlus(flag, out alarmID, out alarmStatus);
            }
        }
        /// <summary>
        /// Treats the code as an eight-digit, zero-padded decimal string. Digits 0–2 name the
        /// point, digits 3–4 give the condition for meter points only, and digit 7 gives the
        /// status; digits 5 and 6 are not read. Example: flag 10002 becomes "00010002", point "000"
        /// gives Analog Input 1 with its tag, and the final "2" adds " - LOW". Both out values are
        /// always 0.
        /// </summary>
        private string convertAlarmFlagToStringTableEPlusTS(int flag, out int alarmID, out int alarmStatus)
        {
            alarmID = 0;
            alarmStatus = 0;

            bool retVal = false;
            string strAlarm = "";

            // A code above 99,999,999 gives more than eight digits and shifts every fixed position
            // read below.
            string strFlag = string.Format("{0:00000000}", flag);
            string strPoint = strFlag.Substring(0, 3);

            switch (strPoint)
            {
                case "000":
                    // Analog input text appends that input's tag from the modbus table, with NUL
                    // characters turned into spaces and the result trimmed.
                    strAlarm += "Analog Input 1 - " + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ALARM_TAG_A_IN_1.ToString()).valueStringLive.Replace('\0', ' ').Trim();
                    break;

                case "010":
                    strAlarm += "Analog Input 2 - " + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ALARM_TAG_A_IN_2.ToString()).valueStringLive.Replace('\0', ' ').Trim();
                    break;

                case "020":
                    strAlarm += "Analog Input 3 - " + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ALARM_TAG_A_IN_3.ToString()).valueStringLive.Replace('\0', ' ').Trim();
                    break;

                case "100":
                    strAlarm += "Multivariable DP";
                    break;

                case "120":
                    strAlarm += "Multivariable Pressure";
                    break;

                case "110":
                    strAlarm += "Multivariable Temperature";
                    break;

                case "160":
                    strAlarm += "Gas Meter 1";
                    // Only the four meter points set retVal, and only retVal turns on the
                    // condition lookup on digits 3–4.
                    retVal = true;
                    break;

                case "170":
                    strAlarm += "Gas Meter 2";
                    retVal = true;
                    break;

                case "180":
                    strAlarm += "Oil Meter";
                    retVal = true;
                    break;

                case "190":
                    strAlarm += "Water Meter";
                    retVal = true;
                    break;

                // An unknown point contributes a single space, and the status text is still
                // appended after it.
                default:
                    strAlarm += " ";
                    break;
            }

            if (retVal)
            {
                switch (strFlag.Substring(3, 2))
                {
                    case "10":
                        strAlarm += "Calculation Temperature Out of Range";
                        break;

                    case "20":
                        strAlarm += "Gravity Out of Range";
                        break;

                    case "30":
                        strAlarm += "AGA8 Out of Range";
                        break;

                    default:
                        strAlarm += " ";
                        break;
                }
            }

            // The status digit is appended for every point, including unknown ones; a digit other
            // than 0, 1 or 2 adds a space.
            switch (strFlag.Substring(7, 1))
            {
                case "0":
                    strAlarm += " - OK";
                    break;

                case "1":
                    strAlarm += " - HIGH";
                    break;

                case "2":
                    strAlarm += " - LOW";
                    break;

                default:
                    strAlarm += " ";
                    break;
            }

            return strAlarm;
        }
        /// <summary>
        /// Splits the code into decimal fields by successive division: high = flag / 1,000,000,
        /// medium = the next four digits / 100, low = the two digits after that, and status = the
        /// last two digits. Example: 11010001 gives high 11, medium 1, low 0 and status 1, which
        /// reads as a meter flowrate alarm followed by "HI ". alarmID receives high and alarmStatus
        /// receives status; low takes no part in the text.
        /// </summary>
        private string convertAlarmFlagToStringTableEChart(int flag, out int alarmID, out int alarmStatus)
        {
            string strAlarm = string.Empty;
            
            //---------- flag to binary ----------
            int remainder = 0;
            int high = Math.DivRem(flag, 1000000, out remainder);
            int medium = Math.DivRem(remainder, 10000, out remainder);
            int low = Math.DivRem(remainder, 100, out remainder);

            int alarmStatusValue = remainder;
            int alarmIDValue = high;
            int alarmIDValueMedium = medium;
            int alarmIDValueLow = low;
            //----------

            bool okOverrangeValue = false;

            string alarmNameValue = string.Empty;
            alarmID = alarmIDValue;
            alarmStatus = alarmStatusValue;

            // An ID without a case leaves the name empty, so only the status word, if any, is
            // returned.
            switch (alarmIDValue)
            {
                case 0:
                    alarmNameValue = "ANALOG OUTPUT ";

                    // Status 0 on an analog output gives OVERRANGE OK and suppresses the generic
                    // status word; any other status falls through to it.
                    if (alarmStatusValue == 0)
                    {
                        alarmNameValue += "OVERRANGE OK ";
                        okOverrangeValue = true;
                    }
                    break;
                case 11:
                    alarmNameValue = "METER ";

                    // Meter alarms take their sub-type from the medium field; a medium value
                    // without a case adds nothing after "METER ".
                    switch (alarmIDValueMedium)
                    {
                        case 1:
                            // isGross reads FLOW_EQ_TYPE from the table to choose between GROSS
                            // and NET.
                            if (isGross())
                            {
                                alarmNameValue += "GROSS FLOWRATE ";
                            }
                            else
                            {
                                alarmNameValue += "NET FLOWRATE ";
                            }
                            break;
                        case 2:
                        case 3:
                            alarmNameValue += "DENSITY OUT OF RANGE ";
                            break;

                        case 7:
                            alarmNameValue += "DOWN ";
                            break;

                        case 8:
                            alarmNameValue += "START ";
                            break;
                    }
                    break;
                case 18:
                    alarmNameValue = "CALIBRATION MODE ";


                    // Convert.ToBoolean on an int is true for any nonzero value, so a nonzero
                    // status reads ON and 0 reads OFF; the status word is then suppressed.
                    if (Convert.ToBoolean(alarmStatusValue))
                    {
                        alarmNameValue += "ON ";
                    }
                    else
                    {
                        alarmNameValue += "OFF ";
                    }

                    okOverrangeValue = true;
                    break;
                case 20:
                    alarmNameValue = "MULTI.VAR DP ";
                    break;

                case 21:
                    alarmNameValue = "MULTI.VAR PRESSURE ";
                    break;

                case 22:
                    alarmNameValue = "MULTI.VAR TEMPERATURE ";
                    break;

                case 27:
                    alarmNameValue = "BATTERY LOW ";
                    break;
            }

            // Adds the status word unless a case above has already described the state; statuses
            // other than 0, 1, 2, 4 and 5 add nothing.
            if (okOverrangeValue == false)
            {
                switch (alarmStatusValue)
                {
                    case 0:
                        alarmNameValue += "OK ";
                        break;

                    case 1:
                        alarmNameValue += "HI ";
                        break;

                    case 2:
                        alarmNameValue += "LO ";
                        break;

                    case 4:
                        alarmNameValue += "FAILED ";
                        break;

                    case 5:
                        alarmNameValue += "OVERRANGE ";
                        break;
                }
            }

            return alarmNameValue;
        }
        /// <summary>
        /// Uses the same decimal split and out values as the ECHART decoder with its own ID table.
        /// Status 4 gets no word in this table.
        /// </summary>
        private string convertAlarmFlagToStringTableElite(int flag, out int alarmID, out int alarmStatus)
        {
            string strAlarm = string.Empty;
            //---------- flag to binary ----------
            int remainder = 0;
            int high = Math.DivRem(flag, 1000000, out remainder);
            int medium = Math.DivRem(remainder, 10000, out remainder);
            int low = Math.DivRem(remainder, 100, out remainder);

            int alarmStatusValue = remainder;
            int alarmIDValue = high;
            int alarmIDValueMedium = medium;
            int alarmIDValueLow = low;
            //----------

            bool okOverrangeValue = false;

            string alarmNameValue = string.Empty;
            alarmID = alarmIDValue;
            alarmStatus = alarmStatusValue;

            switch (alarmIDValue)
            {
                case 1:
                    alarmNameValue = "RTD INPUT ";
                    break;

                case 2:
                    alarmNameValue = "ANALOG INPUT ";
                    break;

                case 11:
                    alarmNameValue = "METER ";

                    // Here the flowrate sub-type is always NET, because this table does not call
                    // isGross. Sub-types 2 and 3 mean AGA8 out of range.
                    switch (alarmIDValueMedium)
                    {
                        case 1:
                            alarmNameValue += "NET FLOWRATE ";
                            break;

                        case 2:
                        case 3:
                            alarmNameValue += "AGA8 OUT OF RANGE ";
                            break;

                        case 7:
                            alarmNameValue += "DOWN ";
                            break;

                        case 8:
                            alarmNameValue += "START ";
                            break;
                    }
                    break;

                case 18:
                    alarmNameValue = "CALIBRATION MODE ";

                    // In this table a zero status gives ON and any other value gives OFF; the
                    // status word is then suppressed.
                    if (alarmStatusValue == 0)
                    {
                        alarmNameValue += "ON ";
                    }
                    else
                    {
                        alarmNameValue += "OFF ";
                    }

                    okOverrangeValue = true;
                    break;

                case 20:
                    alarmNameValue = "MULTI.VAR DP ";
                    break;

                case 21:
                    alarmNameValue = "MULTI.VAR PRESSURE ";
                    break;

                case 22:
                    alarmNameValue = "MULTI.VAR TEMPERATURE ";
                    break;

                case 23:
                    alarmNameValue = "BATTERY ";
                    break;

                // ID 19 is listed but sets no name, so only the status word comes back.
                case 19:
                    break;

            }

            if (okOverrangeValue == false)
            {
                // Only statuses 0, 1, 2 and 5 add a word here; any other status leaves the text as
                // the name alone.
                switch (alarmStatusValue)
                {
                    case 0:
                        alarmNameValue += "OK ";
                        break;

                    case 1:
                        alarmNameValue += "HI ";
                        break;

                    case 2:
                        alarmNameValue += "LO ";
                        break;

                    case 5:
                        alarmNameValue += "OVERRANGE ";
                        break;
                }
            }

            return alarmNameValue;
        }
        /// <summary>
        /// Same decimal split and out values as the other tables. IDs 2 through 7 map to analog
        /// inputs 1 through 6, and IDs 23 and 24 map to battery and solar voltage.
        /// </summary>
        private string convertAlarmFlagToStringTableEliteExp(int flag, out int alarmID, out int alarmStatus)
        {
            string strAlarm = string.Empty;

            //---------- flag to binary ----------
            int remainder = 0;
            int high = Math.DivRem(flag, 1000000, out remainder);
            int medium = Math.DivRem(remainder, 10000, out remainder);
            int low = Math.DivRem(remainder, 100, out remainder);

            int alarmStatusValue = remainder;
            int alarmIDValue = high;
            int alarmIDValueMedium = medium;
            int alarmIDValueLow = low;
            //----------

            bool okOverrangeValue = false;

            string alarmNameValue = string.Empty;
            alarmID = alarmIDValue;
            alarmStatus = alarmStatusValue;

            switch (alarmIDValue)
            {
                case 0:
                    alarmNameValue = "ANALOG OUTPUT ";

                    if (alarmStatusValue == 0)
                    {
                        alarmNameValue += "OVERRANGE OK ";
                        okOverrangeValue = true;
                    }
                    break;

                case 1:
                    alarmNameValue = "RTD INPUT ";
                    break;
                case 2:
                    alarmNameValue = "ANALOG INPUT 1 ";
                    break;
                case 3:
                    alarmNameValue = "ANALOG INPUT 2 ";
                    break;
                case 4:
                    alarmNameValue = "ANALOG INPUT 3 ";
                    break;
                case 5:
                    alarmNameValue = "ANALOG INPUT 4 ";
                    break;
                case 6:
                    alarmNameValue = "ANALOG INPUT 5 ";
                    break;
                case 7:
                    alarmNameValue = "ANALOG INPUT 6 ";
                    break;


                case 11:
                    alarmNameValue = "METER ";

                    // Meter sub-types match the ECHART table, including the isGross choice between
                    // GROSS and NET.
                    switch (alarmIDValueMedium)
                    {
                        case 1:
                            if (isGross())
                            {
                                alarmNameValue += "GROSS FLOWRATE ";
                            }
                            else
                            {
                                alarmNameValue += "NET FLOWRATE ";
                            }
                            break;
                        case 2:
                        case 3:
                            alarmNameValue += "DENSITY OUT OF RANGE ";
                            break;

                        case 7:
                            alarmNameValue += "DOWN ";
                            break;

                        case 8:
                            alarmNameValue += "START ";
                            break;
                    }
                    break;
                case 18:
                    alarmNameValue = "CALIBRATION MODE ";


                    // Any nonzero status reads ON and 0 reads OFF, and the generic status word is
                    // skipped.
                    if (Convert.ToBoolean(alarmStatusValue))
                    {
                        alarmNameValue += "ON ";
                    }
                    else
                    {
                        alarmNameValue += "OFF ";
                    }

                    okOverrangeValue = true;
                    break;
                case 20:
                    alarmNameValue = "MULTI.VAR DP ";
                    break;

                case 21:
                    alarmNameValue = "MULTI.VAR PRESSURE ";
                    break;

                case 22:
                    alarmNameValue = "MULTI.VAR TEMPERATURE ";
                    break;

                case 23:
                    alarmNameValue = "BATTERY VOLTAGE ";
                    break;

                case 24:
                    alarmNameValue = "SOLAR VOLTAGE ";
                    break;

            }

            if (okOverrangeValue == false)
            {
                // This table has no FAILED word, so status 4 adds nothing.
                switch (alarmStatusValue)
                {
                    case 0:
                        alarmNameValue += "OK ";
                        break;

                    case 1:
                        alarmNameValue += "HI ";
                        break;

                    case 2:
                        alarmNameValue += "LO ";
                        break;

                    case 5:
                        alarmNameValue += "OVERRANGE ";
                        break;
                }
            }



            return alarmNameValue;
        }
        /// <summary>
        /// Fallback decoder for every type without its own case in convertAlarmFlagToString. It
        /// uses the same decimal split as the ECHART table and adds IDs for slave communication,
        /// three analog inputs, a 1-5V input and an RTD input.
        /// </summary>
        private string convertAlarmFlagToStringTableEPlus(int flag, out int alarmID, out int alarmStatus)
        {
            string strAlarm = string.Empty;

            //---------- flag to binary ----------
            int remainder = 0;
            int high = Math.DivRem(flag, 1000000, out remainder);
            int medium = Math.DivRem(remainder, 10000, out remainder);
            int low = Math.DivRem(remainder, 100, out remainder);

            int alarmStatusValue = remainder;
            int alarmIDValue = high;
            int alarmIDValueMedium = medium;
            int alarmIDValueLow = low;
            //----------

            bool okOverrangeValue = false;

            string alarmNameValue = string.Empty;
            alarmID = alarmIDValue;
            alarmStatus = alarmStatusValue;

            switch (alarmIDValue)
            {
                case 0:
                    alarmNameValue = "ANALOG OUTPUT ";

                    if (alarmStatusValue == 0)
                    {
                        alarmNameValue += "OVERRANGE OK ";
                        okOverrangeValue = true;
                    }
                    break;
                case 11:
                    alarmNameValue = "METER ";

                    switch (alarmIDValueMedium)
                    {
                        case 1:
                            if (isGross())
                            {
                                alarmNameValue += "GROSS FLOWRATE ";
                            }
                            else
                            {
                                alarmNameValue += "NET FLOWRATE ";
                            }
                            break;
                        case 2:
                        case 3:
                            alarmNameValue += "DENSITY OUT OF RANGE ";
                            break;

                        case 7:
                            alarmNameValue += "DOWN ";
                            break;

                        case 8:
                            alarmNameValue += "START ";
                            break;
                    }
                    break;

                case 17:
                    alarmNameValue = "SLAVE COMM. ";
                    break;

                case 18:
                    alarmNameValue = "CALIBRATION MODE ";


                    if (Convert.ToBoolean(alarmStatusValue))
                    {
                        alarmNameValue += "ON ";
                    }
                    else
                    {
                        alarmNameValue += "OFF ";
                    }

                    okOverrangeValue = true;
                    break;
                case 20:
                    alarmNameValue = "MULTI.VAR DP ";
                    break;

                case 21:
                    alarmNameValue = "MULTI.VAR PRESSURE ";
                    break;

                case 22:
                    alarmNameValue = "MULTI.VAR TEMPERATURE ";
                    break;

                case 23:
                    alarmNameValue = "ANALOG INPUT 1 ";
                    break;

                case 24:
                    alarmNameValue = "ANALOG INPUT 2 ";
                    break;

                case 25:
                    alarmNameValue = "ANALOG INPUT 3 ";
                    break;

                case 4:
                    alarmNameValue = "1-5V INPUT ";
                    break;

                case 26:
                    alarmNameValue = "RTD INPUT ";
                    break;

                case 27:
                    alarmNameValue = "BATTERY LOW ";
                    break;

                // IDs 12–16 and 19 have no name, so they return only the status word.
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 19:
                    break;
            }

            if (okOverrangeValue == false)
            {
                // Same status words as the ECHART table, FAILED for 4 included.
                switch (alarmStatusValue)
                {
                    case 0:
                        alarmNameValue += "OK ";
                        break;

                    case 1:
                        alarmNameValue += "HI ";
                        break;

                    case 2:
                        alarmNameValue += "LO ";
                        break;

                    case 4:
                        alarmNameValue += "FAILED ";
                        break;

                    case 5:
                        alarmNameValue += "OVERRANGE ";
                        break;
                }
            }

            return alarmNameValue;
        }

        /// <summary>
        /// True only when the live FLOW_EQ_TYPE string parses as an unsigned 16-bit number equal to
        /// 2. A failed parse or any other number gives false, which the decoders turn into NET
        /// FLOWRATE. The register must already be in the table, as generateAlarmReportPRIRONOR
        /// makes sure before decoding.
        /// </summary>
        private bool isGross()
        {
            ushort val = 0;
            if (ushort.TryParse(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOW_EQ_TYPE.ToString()).valueStringLive, out val))
            {
                if (val == 2)
                {
                    return true;
                }
                
            }

            return false;
        }



        /// <summary>
        /// Builds the audit report HTML. It loads the template for the current flow computer, reads
        /// the registers the template references, fetches audit records packet by packet into table
        /// rows, and then fills the template. It returns null on any failed read or write or on
        /// cancel, and the embedded report-missing page when the template file cannot be read.
        /// </summary>
        private string generateAuditReport(Dynacom.AppSettingsClasses.Report report)
        {
            Logger.Logger.Info("Generate Audit Report:  Start from: " + report.startFrom + "   Reports: " + report.numberOfReports, "Generate Reports");
            string html = string.Empty;
            string htmlTableAudits = string.Empty;
            ushort numberOfReports = report.numberOfReports;
            ushort startFrom = report.startFrom;
            List<string> groups = new List<string>();
            List<ushort> positions = new List<ushort>();
            List<RegisterNamesFC> registers = new List<RegisterNamesFC>();

            _backgroundMessage = "Generating Audit Report...";
            _backgroundWorker.ReportProgress(1, bwReportMessages.MESSAGE);

            try
            {
                // A failed template read is logged and answered with the embedded missing-report
                // page, its ^Report marker replaced by Audit, rather than null.
                html = File.ReadAllText(_appConfig.appParameters.reportTemplates.getAudit(_appConfig.flowComputerID));
            }
            catch (Exception ex)
            {
                Logger.Logger.Info("Generate Audit Report: " + ex.Message, "Generate Reports");
                Stream HTMLFile = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLReportMissing.htm");
                StreamReader Sr = new StreamReader(HTMLFile);
                return Sr.ReadToEnd().Replace("^Report", "Audit");
            }

            // findRegisters fills groups and positions from the template; the groups are read
            // before the packets, and positions are used at the end to put the values into the
            // HTML.
            _htmlParse.findRegisters(html, ref groups, ref positions);

            // if we dont want to collect all from the device, but only new values
            if (_appConfig.appParameters.historicalReports.getNotCollected)
            {
                registers.Clear();
                registers.Add(RegisterNamesFC.RPT_AUDIT_POINTER);
                if (!readRegisters(registers))
                {
                    return null;
                }
                if (_canceled)
                {
                    return null;
                }

                // In this mode the range starts at record 1 and covers as many records as
                // RPT_AUDIT_POINTER holds, overriding the report's own start and count.
                startFrom = 1;
                numberOfReports = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_AUDIT_POINTER.ToString()).valueLive);
            }

            //Write RPT_REQUEST_PTR
            if (!writeRegister(RegisterNamesFC.RPT_REQUEST_PTR, numberOfReports))
            {
                // A failed write of RPT_REQUEST_PTR, which carries the record count, ends the
                // report with null.
                return null;
            }
            if (_canceled)
            {
                return null;
            }

            // MULTI_VAR_TAGS is added to the template's groups, and the combined list goes through
            // removeAlreadyReadGroups before the single readGroups call.
            groups.Add(GroupsFC.MULTI_VAR_TAGS.ToString());

            removeAlreadyReadGroups(ref groups);
            if (!readGroups(groups))
            {
                return null;
            }
            if (_canceled)
            {
                return null;
            }
            registers.Clear();
            // These three registers are read whatever the template contains, after the same
            // removeAlreadyRead pre-filter the groups get.
            registers.Add(RegisterNamesFC.DENS_EQ_TYPE);
            registers.Add(RegisterNamesFC.METER_NAME);
            registers.Add(RegisterNamesFC.DAY_START_HOUR);

            removeAlreadyReadRegisters(ref registers);
            if (!readRegisters(registers))
            {
                return null;
            }
            if (_canceled)
            {
                return null;
            }

            //progress parameters
            int offset = 0;
            // increase is what addAuditToHTML reports per slot, and offset is reported once after
            // the loop; both come from calculateProgresBarIncreaseOffset for MaxReports.audit and
            // the record count.
            int increase = calculateProgresBarIncreaseOffset(MaxReports.audit, numberOfReports, ref offset);

            int rest = 0;
            // Ceiling division: 25 records at 10 per packet give 2 full packets and rest 5, so 3
            // packets. A count of 0 gives no packets, and the marker row is replaced by an empty
            // string.
            int packets = (int)((int)numberOfReports / (int)auditPerPacket);
            if ((rest = (int)numberOfReports % (int)auditPerPacket) > 0)
            {
                packets++;
            }

            // Each packet writes its 1-based start, startFrom + i * auditPerPacket (1, 11, 21 for
            // startFrom 1 and 10 per packet), and then reads HISTORICAL_AUDIT after delay().
            for (ushort i = 0; i < packets; i++)
            {
                //Write
                if (!writeRegister(RegisterNamesFC.CAPTURE_AUDIT_REQUEST, (ushort)(startFrom + (ushort)(i * auditPerPacket))))
                {
                    return null;
                }
                if (_canceled)
                {
                    return null;
                }

                groups.Clear();
                groups.Add(GroupsFC.HISTORICAL_AUDIT.ToString());
                delay();
                if (!readGroups(groups))
                {
                    return null;
                }
                if (_canceled)
                {
                    return null;
                }

                // Only the last packet of an uneven count is short and processes rest slots (5 in
                // the example above); every other packet processes auditPerPacket slots.
                if ((i == packets - 1) && (rest != 0))
                {
                    addAuditToHTML(ref htmlTableAudits, rest, increase);
                }
                else
                {
                    addAuditToHTML(ref htmlTableAudits, auditPerPacket, increase);
                }

            }

            // replaceRegWithValues fills the template's registers, and then the exact <tr
            // id="audit"></tr> marker row is replaced by the built rows. A template without that
            // marker gets no audit rows.
            _backgroundWorker.ReportProgress(offset, bwReportMessages.INCREASE);

            //replace registers with values
            return _htmlParse.replaceRegWithValues(html, positions).Replace(@"<tr id=""audit""></tr>", htmlTableAudits);
        }
        /// <summary>
        /// Appends a five-column row (date, time, description, old, new) for each filled slot among
        /// the first numberOfAudit slots of the packet already read. When enabled, the same values
        /// go to the CFX writers. increase is reported once per slot, empty or not.
        /// </summary>
        private void addAuditToHTML(ref string auditHTML, int numberOfAudit, int increase)
        {
            string auditDate = RegisterNamesFC.HAU_DATE1.ToString();
            string auditTime = RegisterNamesFC.HAU_TIME1.ToString();
            string auditOld = RegisterNamesFC.HAU_OLD1.ToString();
            string auditNew = RegisterNamesFC.HAU_NEW1.ToString();
            string auditCode = RegisterNamesFC.HAU_CODE1.ToString();
            string auditOldValue = string.Empty;
            string auditNewValue = string.Empty;
            string auditDateValue = string.Empty;
            string auditTimeValue = string.Empty;
            string auditValue = string.Empty;
            int auditCodeValue = 0;
            bool writeValueOldNew = true;

            // Trailing "1" removed from each HAU_* name, so the slot number can be appended to
            // rebuild the register name.
            auditDate = auditDate.Remove(auditDate.Length - 1);
            auditTime = auditTime.Remove(auditTime.Length - 1);
            auditOld = auditOld.Remove(auditOld.Length - 1);
            auditNew = auditNew.Remove(auditNew.Length - 1);
            auditCode = auditCode.Remove(auditCode.Length - 1);

            int numberOfAudits = 0;
            for (int i = 1; i < numberOfAudit + 1; i++)
            {
                // A live date value of zero or less marks an empty slot, which adds no row and no
                // CFX event.
                numberOfAudits = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(auditDate + i.ToString()).valueLive);
                if (numberOfAudits > 0)
                {
                    auditNewValue = _appConfig.modbusTableFunctions.getElement(auditNew + i.ToString()).valueStringLive;
                    auditOldValue = _appConfig.modbusTableFunctions.getElement(auditOld + i.ToString()).valueStringLive;
                    // The code is taken from the register's numeric value, while the old and new
                    // values are taken as strings.
                    auditCodeValue = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(auditCode + i.ToString()).valueLive);

                    // Old and new are rescaled before both the HTML and the CFX calls, so both
                    // receive the decimal form.
                    setInferredToOldNewValues(ref auditOldValue, ref auditNewValue, auditCodeValue);

                    auditHTML += "<tr>\n";
                    // The date, time and description variables are assigned inside these
                    // concatenations, and the CFX calls below read them, so these lines must stay
                    // ahead of those calls.
                    auditHTML += "<td width=\"85\"><div align=\"left\">" + (auditDateValue = _appConfig.modbusTableFunctions.getElement(auditDate + i.ToString()).valueStringLive) + "</div></td>\n";
                    auditHTML += "<td width=\"75\"><div align=\"left\">" + (auditTimeValue = _appConfig.modbusTableFunctions.getElement(auditTime + i.ToString()).valueStringLive) + "</div></td>\n";
                    // convertAuditFlagToString also sets writeValueOldNew; false leaves the old
                    // and new cells blank.
                    auditHTML += "<td width=\"350\"><div align=\"left\">" + (auditValue = convertAuditFlagToString(auditCodeValue, auditOldValue, auditNewValue, out writeValueOldNew, _appConfig.flowComputerID)) + "</div></td>\n";
                    if (writeValueOldNew == true)
                    {
                        auditHTML += "<td width=\"100\"><div align=\"left\">" + auditOldValue.ToString() + "</div></td>\n";
                        auditHTML += "<td width=\"100\"><div align=\"left\">" + auditNewValue.ToString() + "</div></td>\n";
                    }
                    else
                    {
                        auditHTML += "<td width=\"100\"><div align=\"left\"></div></td>\n";
                        auditHTML += "<td width=\"100\"><div align=\"left\"></div></td>\n";
                    }
                    auditHTML += "</tr>\n";

                    // CFX events receive the old and new values even when the HTML cells were left
                    // blank.
                    if (_appConfig.appParameters.historicalReports.cfxFormat)
                    {
                        auditCFXV5ReportGenerated = true;
                        _cfxV5.AddEvent(auditValue, auditDateValue, auditTimeValue, auditOldValue, auditNewValue, auditCodeValue);
                    }
                    if (_appConfig.appParameters.historicalReports.cfxV8Format)
                    {
                        auditCFXV8ReportGenerated = true;
                        _cfxV8.AddEvent(auditValue, auditDateValue, auditTimeValue, auditOldValue, auditNewValue, auditCodeValue);
                    }
                    
                }
                _backgroundWorker.ReportProgress(increase, bwReportMessages.INCREASE);

            }


        }

        /// <summary>
        /// Takes the low byte of the audit code (0–255) as the number of implied decimals. When
        /// that number is above 0, it divides both values by 10 to that power and formats them with
        /// exactly that many decimals. Example: code 0x0302 gives 2, so old "12345" becomes
        /// "123.45" and new "5" becomes "0.05". With 0 the strings stay as they were.
        /// </summary>
        private void setInferredToOldNewValues(ref string oldValue, ref string newValue, int flag)
        {
            int inferred = flag & 0xff;
            // Both strings are converted even when no scaling follows, so a non-numeric value
            // throws from Convert.ToDecimal here, uncaught. Parsing and the output format follow
            // the current culture.
            decimal oldV = Convert.ToDecimal(oldValue);
            decimal newV = Convert.ToDecimal(newValue);

            if (inferred > 0)
            {
                // Above 28 decimals, 10 to that power exceeds the decimal range, and
                // Convert.ToDecimal throws OverflowException.
                oldV = oldV / Convert.ToDecimal(Math.Pow(10.0, (double)inferred));
                newV = newV / Convert.ToDecimal(Math.Pow(10.0, (double)inferred));

                // Builds a format such as {0:0.00} for 2 decimals, with one zero per implied
                // decimal.
                string format = @"{0:0.";
                for (int i = 0; i < inferred; i++)
                {
                    format += '0';
                }
                format += '}';

                oldValue = string.Format(format, oldV);
                newValue = string.Format(format, newV);
            }
        }
        
    }
}
