/*
 * Builds the hourly, hourly-total and calibration HTML reports by asking the flow computer for
 * history records over Modbus and merging them into HTML templates. Each generator loads a
 * template, or returns an embedded "report missing" page if the load fails. It then reads the
 * groups and registers that the template and header refer to. Next it writes a request register,
 * so the device loads the wanted records, before reading the matching group or packet. Row
 * builders walk the loaded register table by index and append HTML rows; hourly rows can also feed
 * CFX V5, CFX V8 and PRIRONOR exports. A failed read or write, or the shared _canceled flag, makes
 * the generators return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Dynacom.AppSettingsClasses;
using Dynacom.BasicClasses;
using ModBusDriver;
using System.IO;
using CFXGenerator;
using CFXGenerator.V5;
using CFXGenerator.V8;
using ProgramVariablesParser;
using Dynacom.CFX_PRIRONOR;

namespace Dynacom.Reports
{
    /// <summary>
    /// Interaction logic for ReportsGenerateWindow.xaml
    /// </summary>
    public partial class ReportsGenerateWindow : Window
    {
        /// <summary>
        /// Returns the hourly report HTML, or null after a failed read or write or a cancel. In
        /// PRIRONOR mode no template file is loaded, so the template stays an empty string and the
        /// rows matter mainly for the PRIRONOR lines gathered in addHourlyToHTML.
        /// </summary>
        private string generateHourlyReport(Report report)
        {
            Logger.Logger.Info("Generate Hourly Report:  Start from: " + report.startFrom + "   Reports: " + report.numberOfReports, "Generate Reports");
            // Resets the shared counter that readProgVariable increments before each capture
            // request, so this report's program variable requests start again at 1.
            programVariableIndex = 0;
            string template = string.Empty;
            string hourlyHtml = string.Empty;
            // fromHistory is the number of records and startFrom is the 1-based position of the
            // first one. Both can be replaced below when uncollected records are asked for.
            ushort fromHistory = report.numberOfReports;
            ushort startFrom = report.startFrom;

            List<string> groups2read = new List<string>();
            List<ushort> registers2offset = new List<ushort>();
            List<RegisterNamesFC> registers = new List<RegisterNamesFC>();

            _backgroundMessage = "Generating ";
            if (_appConfig.appParameters.historicalReports.PRIRONORFormat)
            {
                _backgroundMessage += " PRIRONOR Hourly Report...";
            }
            else
            {
                _backgroundMessage += " Hourly Report...";
            }
            // Sends the message built above through the background worker. The MESSAGE tag sets it
            // apart from the INCREASE steps sent later.
            _backgroundWorker.ReportProgress(1, bwReportMessages.MESSAGE);
            //
            //Read first template
            if (!_appConfig.appParameters.historicalReports.PRIRONORFormat)
            {
                try
                {
                    // The template path depends on the flow computer model. Any failure to read
                    // the file lands in the catch below.
                    template = File.ReadAllText(_appConfig.appParameters.reportTemplates.getHourly(_appConfig.flowComputerID));
                }
                catch (Exception exe)
                {
                    Logger.Logger.Info("Generate Hourly Report: " + exe.Message, "Generate Reports");
                    // Instead of null, the caller gets the embedded HTMLReportMissing page with
                    // its ^Report token set to "Hourly".
                    Stream streamArchive = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLReportMissing.htm");
                    StreamReader srReport = new StreamReader(streamArchive);
                    return srReport.ReadToEnd().Replace("^Report", "Hourly");
                }
            }
            //read HourPointer if getNotCollected is selected
            if (!_appConfig.appParameters.historicalReports.PRIRONORFormat)
            {
                // With getNotCollected, the device's hour pointer sets the range. Reading starts
                // at record 1 and covers as many records as the pointer value, so the report's own
                // range is overridden.
                if (_appConfig.appParameters.historicalReports.getNotCollected)
                {
                    // Clearing the list here means only the pointer is read now. Later additions
                    // append to this same list.
                    registers.Clear();
                    registers.Add(RegisterNamesFC.RPT_HOUR_POINTER);
                    if (!readRegisters(registers))
                    {
                        return null;
                    }
                    if (_canceled)
                    {
                        return null;
                    }
                    startFrom = 1;
                    // valueLive comes from the register table that readRegisters just filled.
                    // Convert.ToUInt16 throws OverflowException for a value outside 0 to 65535.
                    fromHistory = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_HOUR_POINTER.ToString()).valueLive);
                }
            }
            //Script Variable check
            if (_appConfig.appParameters.historicalReports.programVariable)
            {
                // The program variable tags supply the five extra column headings built in
                // setTableHeaderHourly.
                groups2read.Add(GroupsFC.PROGRAM_VARIABLE_TAGS.ToString());
            }
            //BOD Groups
            groups2read.Add(GroupsFC.UNITS_R.ToString());
            // Units and date/time groups are read before the header is built and before the header
            // tokens are resolved.
            groups2read.Add(GroupsFC.DATE_TIME.ToString());
            //
            removeAlreadyReadGroups(ref groups2read);
            //Populate Groups from FlowComputer
            if (!readGroups(groups2read))
            {
                //Error reading groups
                return null;
            }
            if (_canceled)
            {
                return null;
            }
            //populate register names
            if (_appConfig.flowComputerID != FlowComputer.ELITE)
            {
                // Elite devices skip GAS_OR_LIQUID. Every other model reads it together with
                // DAY_START_HOUR.
                registers.Add(RegisterNamesFC.GAS_OR_LIQUID);
            }
            registers.Add(RegisterNamesFC.DAY_START_HOUR);
            //
            removeAlreadyReadRegisters(ref registers);
            //Populate Registers from FlowComputer
            if (!readRegisters(registers))
            {
                //Error reading registers
                return null;
            }
            if (_canceled)
            {
                return null;
            }

            // The header opens the <table> element and carries tokens such as ^0101. It has to
            // exist before the packet loop, because rows are appended to the same string.
            setTableHeaderHourly(ref hourlyHtml);

            // Resolves the header's own tokens: findRegisters gathers the groups and register
            // offsets they use, and replaceRegWithValues puts in the current values.
            _htmlParse.findRegisters(hourlyHtml, ref groups2read, ref registers2offset);
            hourlyHtml = _htmlParse.replaceRegWithValues(hourlyHtml, registers2offset);
            // Both lists are cleared so the template scan below starts empty. Otherwise the header
            // offsets would also be substituted into the template at the end.
            registers2offset.Clear();
            groups2read.Clear();

            // The offsets from this scan are kept until the final return, where the template
            // tokens get their values. The record count is written to RPT_REQUEST_PTR next, before
            // the template groups are read.
            _htmlParse.findRegisters(template, ref groups2read, ref registers2offset);
            //
            //write requaer for this report
            if (!writeRegister(RegisterNamesFC.RPT_REQUEST_PTR, fromHistory))
            {
                return null;
            }
            if (_canceled)
            {
                return null;
            }
            // The template groups are read only after the request pointer write has succeeded.
            if (!readGroups(groups2read))
            {
                return null;
            }
            if (_canceled)
            {
                return null;
            }
            int increase = 0;
            // increaseOffset is the progress step passed to addHourlyToHTML for each slot.
            // increase is filled here and sent once after the loop.
            int increaseOffset = calculateProgresBarIncreaseOffset(MaxReports.hourly, fromHistory, ref increase);
            
             int modulusFirstPacket = 0;
             int modulusLastPacket = 0;

            // Packets hold hourlyPerPacket records each and are numbered from 1; DivRem finds the
            // packet holding record startFrom and its 1-based slot. With 10 per packet and
            // startFrom 15: 15/10 is 1 remainder 5, so packet 2, slot 5. With startFrom 10 the
            // remainder is 0, which means slot 10 of packet 1.
            int firstPacket = Math.DivRem(startFrom, hourlyPerPacket, out modulusFirstPacket);
            if (modulusFirstPacket == 0) { modulusFirstPacket = hourlyPerPacket; } else { firstPacket++; }
            // The last record is startFrom + fromHistory - 1. With startFrom 15 and fromHistory 20
            // that is 34: 34/10 is 3 remainder 4, so packet 4, slot 4. Packets 2 through 4 are
            // read, three in all.
            int lastPacket = Math.DivRem(fromHistory + startFrom - 1, hourlyPerPacket, out modulusLastPacket);
            if (modulusLastPacket == 0) { modulusLastPacket = hourlyPerPacket; } else { lastPacket++; }

            int numberOfPacketsToRead = lastPacket - firstPacket + 1;
            ushort packetIndex;
            for (packetIndex = 0; packetIndex < numberOfPacketsToRead; packetIndex++)
            {
                // Packets are addressed as 100 plus the packet number, so the example reads 102,
                // 103 and 104.
                if (!readPacketData(Convert.ToUInt16(100 + firstPacket + packetIndex)))
                {
                    return null;
                }
                // The order is read the packet, wait, then check for cancel, and only then emit
                // its rows.
                delay();
                if (_canceled)
                {
                    return null;
                }
                if (packetIndex == 0)
                {
                    if (lastPacket > firstPacket)
                    {
                        // When more packets follow, the first packet runs from slot
                        // modulusFirstPacket to its end. In the example that is slots 5 to 10,
                        // records 15 to 20.
                        if (!addHourlyToHTML(ref hourlyHtml, hourlyPerPacket, modulusFirstPacket, increaseOffset))
                        {
                            return null;
                        }
                    }
                    else
                    {
                        // When the whole range fits in one packet, it ends at slot fromHistory +
                        // modulusFirstPacket - 1. With startFrom 3 and fromHistory 4 that is slots
                        // 3 to 6, records 3 to 6.
                        if (!addHourlyToHTML(ref hourlyHtml, fromHistory + modulusFirstPacket - 1, modulusFirstPacket, increaseOffset))
                        {
                            return null;
                        }
                    }
                }
                else if (packetIndex == numberOfPacketsToRead - 1 && packetIndex != 0)
                {
                    // The last packet covers slots 1 to modulusLastPacket: slots 1 to 4, records
                    // 31 to 34 in the example.
                    if (!addHourlyToHTML(ref hourlyHtml, modulusLastPacket, 1, increaseOffset))
                    {
                        return null;
                    }
                }
                else
                {
                    // Middle packets are emitted whole: slots 1 to 10, records 21 to 30. The
                    // example thus yields at most 6 + 10 + 4 = 20 rows, fewer when slots are
                    // empty.
                    if (!addHourlyToHTML(ref hourlyHtml, hourlyPerPacket, 1, increaseOffset))
                    {
                        return null;
                    }
                }
                if (_cancancel)
                {
                    return null;
                }
            }
            //end read
            _backgroundWorker.ReportProgress(increase, bwReportMessages.INCREASE);

            //End HTML
            return _htmlParse.replaceRegWithValues(template, registers2offset).Replace("<pre id=\"hourly\"></pre>", hourlyHtml + "</table>");
        }

        /// <summary>
        /// startFrom is a 1-based offset inside the packet that was just read, and numberOfHistory
        /// is the last offset included, so the offsets startFrom-1 through numberOfHistory-1 are
        /// emitted. This returns false only when a program-variable read fails or a PRIRONOR record is
        /// older than the target month.
        /// </summary>
        private bool addHourlyToHTML(ref string hourlyHtml, int numberOfHistory, int startFrom, int increase)
        {
            // Each name ends in "00". Dropping the last character leaves a prefix such as
            // "PK1_DATE_0", and adding the index gives "PK1_DATE_03" for index 3.
            string registerData = RegisterNamesFC.PK1_DATE_00.ToString();
            string registerTime = RegisterNamesFC.PK1_TIME_00.ToString();
            string registerFlow = RegisterNamesFC.PK1_FLOW_00.ToString();
            string registerGross = RegisterNamesFC.PK1_GRO_00.ToString();
            string registerNet = RegisterNamesFC.PK1_NET_00.ToString();
            string registerMax = RegisterNamesFC.PK1_MAX_00.ToString();
            string registerEnergy = RegisterNamesFC.PK1_ENG_00.ToString();
            string registerTF = RegisterNamesFC.PK1_TF_00.ToString();
            string registerPF = RegisterNamesFC.PK1_PF_00.ToString();
            string registerDP = RegisterNamesFC.PK1_DP_00.ToString();
            string registerDPExt = RegisterNamesFC.PK1_DP_EXT_00.ToString();
            string registerSG = RegisterNamesFC.PK1_SG_00.ToString();

            uint DateTimeMultiRegister = 0;
            uint hour = 0;
            // The string values are kept after they go into the HTML, so the CFX and PRIRONOR
            // records below reuse them without another table lookup.
            string dateString = string.Empty;
            string flowString = string.Empty;
            string netString = string.Empty;
            string grossOrMaxRegStr = string.Empty;
            string dpString = "";
            string t_factorString = "";
            string p_factorString = "";
            string energyString = "";
            string dpExtString = "";
            string gravityString = "";
            //
            registerData = registerData.Remove(registerData.Length - 1);
            registerTime = registerTime.Remove(registerTime.Length - 1);
            registerFlow = registerFlow.Remove(registerFlow.Length - 1);
            registerGross = registerGross.Remove(registerGross.Length - 1);
            registerNet = registerNet.Remove(registerNet.Length - 1);
            registerMax = registerMax.Remove(registerMax.Length - 1);
            registerEnergy = registerEnergy.Remove(registerEnergy.Length - 1);
            registerTF = registerTF.Remove(registerTF.Length - 1);
            registerPF = registerPF.Remove(registerPF.Length - 1);
            registerDP = registerDP.Remove(registerDP.Length - 1);
            registerDPExt = registerDPExt.Remove(registerDPExt.Length - 1);
            registerSG = registerSG.Remove(registerSG.Length - 1);

            // A date value of 0 or below marks an unused slot. Such a slot adds no row and no
            // export record, but it still steps the progress bar at the end of the loop.
            for (int index = startFrom - 1; index < numberOfHistory; index++)
            {
                //not empty records to be printed
                if (Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(registerData + index.ToString()).valueLive) > 0)
                {
                    // The time register packs two 16-bit fields. The high half (mask 0xFFFF0000,
                    // shifted right 16) fills the Default Bits column, and the low half (mask
                    // 0xFFFF) is the hour. A value of 0x00050011 gives bits "00000101" and hour
                    // 17.
                    DateTimeMultiRegister = (Convert.ToUInt32(_appConfig.modbusTableFunctions.getElement(registerTime + index.ToString()).valueLive) & 4294901760) >> 16;
                    hour = (Convert.ToUInt32(_appConfig.modbusTableFunctions.getElement(registerTime + index.ToString()).valueLive) & 65535);

                    // Cells are appended in the same order as the headings in
                    // setTableHeaderHourly. Changing the order in one place and not the other
                    // misaligns the columns.
                    hourlyHtml += "<tr>\n";

                    hourlyHtml = hourlyHtml + "<td width=\"50\"><div align=\"left\">" + (dateString = _appConfig.modbusTableFunctions.getElement(registerData + index.ToString()).valueStringLive) + "</div></td>\n";
                    hourlyHtml = hourlyHtml + "<td width=\"50\"><div align=\"center\">" + hour.ToString() + "</div></td>\n";
                    hourlyHtml = hourlyHtml + "<td width=\"50\"><div align=\"center\">" + (flowString = _appConfig.modbusTableFunctions.getElement(registerFlow + index.ToString()).valueStringLive) + "</div></td>\n";
                    hourlyHtml = hourlyHtml + "<td width=\"50\"><div align=\"center\">" + (netString = _appConfig.modbusTableFunctions.getElement(registerNet + index.ToString()).valueStringLive) + "</div></td>\n";
                    // The same grossHourlyReport flag picks the Gross or Mass Total heading, so
                    // this column and its heading stay paired.
                    if (_appConfig.appParameters.historicalReports.grossHourlyReport)
                    {
                        hourlyHtml = hourlyHtml + "<td width=\"50\"><div align=\"center\">" + (grossOrMaxRegStr = _appConfig.modbusTableFunctions.getElement(registerGross + index.ToString()).valueStringLive) + "</div></td>\n";
                    }
                    else
                    {
                        hourlyHtml = hourlyHtml + "<td width=\"50\"><div align=\"center\">" + (grossOrMaxRegStr = _appConfig.modbusTableFunctions.getElement(registerMax + index.ToString()).valueStringLive) + "</div></td>\n";
                    }
                    hourlyHtml = hourlyHtml + "<td width=\"50\"><div align=\"center\">" + (energyString = _appConfig.modbusTableFunctions.getElement(registerEnergy + index.ToString()).valueStringLive) + "</div></td>\n";
                    hourlyHtml = hourlyHtml + "<td width=\"50\"><div align=\"center\">" + (t_factorString = _appConfig.modbusTableFunctions.getElement(registerTF + index.ToString()).valueStringLive) + "</div></td>\n";
                    hourlyHtml = hourlyHtml + "<td width=\"50\"><div align=\"center\">" + (p_factorString = _appConfig.modbusTableFunctions.getElement(registerPF + index.ToString()).valueStringLive) + "</div></td>\n";
                    hourlyHtml = hourlyHtml + "<td width=\"70\"><div align=\"center\">" + (dpString = _appConfig.modbusTableFunctions.getElement(registerDP + index.ToString()).valueStringLive) + "</div></td>\n";
                    hourlyHtml = hourlyHtml + "<td width=\"50\"><div align=\"center\">" + (dpExtString = _appConfig.modbusTableFunctions.getElement(registerDPExt + index.ToString()).valueStringLive) + "</div></td>\n";
                    hourlyHtml = hourlyHtml + "<td width=\"70\"><div align=\"center\">" + (gravityString = _appConfig.modbusTableFunctions.getElement(registerSG + index.ToString()).valueStringLive) + "</div></td>\n";
                    // Convert.ToString with base 2 gives the binary digits. PadLeft pads to at
                    // least 8 characters, but a wider value is shown in full.
                    hourlyHtml = hourlyHtml + "<td width=\"70\"><div align=\"center\">" + Convert.ToString(DateTimeMultiRegister, 2).PadLeft(8, '0') + "</div></td>\n";
                    //read program variable
                    if (_appConfig.appParameters.historicalReports.programVariable)
                    {
                        // Each non-empty row triggers its own capture request and group read. A
                        // failure there ends the whole report with null.
                        if (!readProgVariable(index))
                        {
                            return false;
                        }
                        // The five program variable cells are read from the register table right
                        // after readProgVariable refreshed it, in heading order 1 to 5.
                        hourlyHtml = hourlyHtml + "<td width=\"70\"><div align=\"center\">" + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.HR_PROG_VAR_01.ToString()).valueStringLive + "</div></td>\n";
                        hourlyHtml = hourlyHtml + "<td width=\"70\"><div align=\"center\">" + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.HR_PROG_VAR_02.ToString()).valueStringLive + "</div></td>\n";
                        hourlyHtml = hourlyHtml + "<td width=\"70\"><div align=\"center\">" + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.HR_PROG_VAR_03.ToString()).valueStringLive + "</div></td>\n";
                        hourlyHtml = hourlyHtml + "<td width=\"70\"><div align=\"center\">" + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.HR_PROG_VAR_04.ToString()).valueStringLive + "</div></td>\n";
                        hourlyHtml = hourlyHtml + "<td width=\"70\"><div align=\"center\">" + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.HR_PROG_VAR_05.ToString()).valueStringLive + "</div></td>\n";
                    }
                    hourlyHtml += "</tr>\n";

                    // The CFX values are parsed from the display strings. Convert.ToSingle throws
                    // FormatException on non-numeric text, and nothing in this method catches it.
                    if (_appConfig.appParameters.historicalReports.cfxFormat)
                    {
                        CFXV5HistoryType1 cfxHistoryLine = new CFXV5HistoryType1();
                        // The hour is padded to two digits for the CFX time, so hour 7 becomes
                        // "07:00:00".
                        cfxHistoryLine.when = CFXGenerator.CFXHelper.ConvertToCFXDate(dateString, hour.ToString().PadLeft(2, '0') + ":00:00");
                        cfxHistoryLine.flowTime = Convert.ToSingle(flowString);
                        cfxHistoryLine.avgDiffOrPuls = Convert.ToSingle(dpString);
                        // The CFX pressure is the sum of the pressure column and the MH_ATPRESS
                        // value, both parsed from strings.
                        cfxHistoryLine.avgPressure = Convert.ToSingle(p_factorString) + Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_ATPRESS.ToString()).valueStringLive);
                        cfxHistoryLine.avgTemperature = Convert.ToSingle(t_factorString);
                        cfxHistoryLine.avgExtension = Convert.ToSingle(dpExtString);
                        cfxHistoryLine.totalEnergy = Convert.ToSingle(energyString);
                        cfxHistoryLine.totalVolume = Convert.ToSingle(netString);
                        _cfxV5.AddHistory(cfxHistoryLine);
                    }
                    if (_appConfig.appParameters.historicalReports.cfxV8Format)
                    {
                        // Uses the same fields as the V5 line, under V8 names, so both exports can
                        // be filled from one row.
                        CFXV8HistoryType1 cfxHistoryLine = new CFXV8HistoryType1
                        {
                            TimeStamp = CFXGenerator.CFXHelper.ConvertToCFXDate(dateString, hour.ToString().PadLeft(2, '0') + ":00:00"),
                            FlowTime = Convert.ToInt32(Convert.ToDecimal(flowString)),
                            DifferentialPressurePulses = Convert.ToSingle(dpString),
                            Pressure = Convert.ToSingle(p_factorString) + Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_ATPRESS.ToString()).valueStringLive),
                            Temperature = Convert.ToSingle(t_factorString),
                            ExtensionRawVolumeRawMass = Convert.ToSingle(dpExtString),
                            Energy = Convert.ToSingle(energyString),
                            Volume = Convert.ToSingle(netString)
                        };
                        _cfxV8.AddHistory(cfxHistoryLine);
                    }
                    // PRIRONOR lines are taken from hourly rows only when the chosen detail level
                    // is HOURLY.
                    if (_appConfig.appParameters.historicalReports.PRIRONORFormat && _appConfig.appParameters.historicalReports.PGASdetail == API.Controller.Reports.PRIRONOR_REPORT_DETAIL.HOURLY)
                    {
                        int periodPRIRONOR = 0;
                        int yearFromPeriodPRIRONOR = 0;
                        int cacheMonth = 0;
                        int cacheYear = 0;

                        PRIRONORVolumeDefinition prironorLine = new PRIRONORVolumeDefinition();
                        try
                        {

                            // Both the device system date and the record date are parsed with
                            // en-US rules, so the month comes before the day.
                            DateTime systemDate = Convert.ToDateTime(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.SYSTEM_DATE.ToString()).valueStringLive, new System.Globalization.CultureInfo("en-US"));
                            cacheMonth = Convert.ToDateTime(dateString, new System.Globalization.CultureInfo("en-US")).Month;
                            cacheYear = Convert.ToDateTime(dateString, new System.Globalization.CultureInfo("en-US")).Year;
                            // The target period is the month before the system date for
                            // LAST_COMPLETED_MONTH, two months before for TWO_MONTH_PRIOR, and the
                            // current month otherwise. AddMonths moves the year back when needed,
                            // so from a January system date LAST_COMPLETED_MONTH gives December of
                            // the prior year.
                            switch (_appConfig.appParameters.historicalReports.PGASperiod)
                            {
                                case API.Controller.Reports.PRIRONOR_REPORT_PERIOD.LAST_COMPLETED_MONTH:
                                    yearFromPeriodPRIRONOR = systemDate.AddMonths(-1).Year;
                                    periodPRIRONOR = systemDate.AddMonths(-1).Month;
                                    break;
                                case API.Controller.Reports.PRIRONOR_REPORT_PERIOD.TWO_MONTH_PRIOR:
                                    yearFromPeriodPRIRONOR = systemDate.AddMonths(-2).Year;
                                    periodPRIRONOR = systemDate.AddMonths(-2).Month;
                                    break;
                                default:
                                    yearFromPeriodPRIRONOR = systemDate.Year;
                                    periodPRIRONOR = systemDate.Month;
                                    break;
                            }
                            // Only records whose month and year match the selected PRIRONOR period are
                            // exported.
                            if (periodPRIRONOR == cacheMonth && yearFromPeriodPRIRONOR == cacheYear)
                            {
                                // The start time is built without padding the hour, e.g. "7:00".
                                // The end is parsed back, moved one hour later and formatted
                                // "MM/dd/yyyy HH:mm", so hour 23 ends at 00:00 on the next day.
                                prironorLine.SampleDateStart = dateString + " " + hour + ":00";
                                prironorLine.SampleDateEnd = Convert.ToDateTime(prironorLine.SampleDateStart, new System.Globalization.CultureInfo("en-US")).AddHours(1).ToString("MM/dd/yyyy HH:mm");
                                prironorLine.MeterId = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_NAME.ToString()).valueStringLive;
                                prironorLine.MinutesFlowingTime = flowString;
                                prironorLine.EFMVolume = netString;
                                prironorLine.EFMEnergy = energyString;
                                prironorLine.FlowExtention = dpExtString;
                                prironorLine.DiffPressure = dpString;
                                prironorLine.GaugePressure = p_factorString;

                                prironorLine.TemperatureDegress_F = t_factorString;
                                // F_Mass takes whichever of the gross or mass values filled the
                                // fifth column.
                                prironorLine.F_Mass = grossOrMaxRegStr;
                                // Gas composition, heating value and base pressure come from the
                                // register table's current values, not from the packet slot.
                                prironorLine.N2_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_N2.ToString()).valueStringLive;
                                prironorLine.CO2_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_CO2.ToString()).valueStringLive;
                                prironorLine.Gravity = gravityString;
                                prironorLine.Energy_Factor = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_HV.ToString()).valueStringLive;
                                prironorLine.BasePress = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_BPRESS.ToString()).valueStringLive;

                                _prironor.AddPRIRONORVolumeDefinition(prironorLine);
                            }
                            // A record from an earlier month of the target's year stops the scan:
                            // returning false makes generateHourlyReport return null. Only records
                            // within the same year are compared, so a December record against a
                            // January target does not stop it.
                            if (cacheMonth < periodPRIRONOR && cacheYear == yearFromPeriodPRIRONOR)
                                return false;
                        }
                        catch (Exception ex)
                        {
                            // A parse or add failure drops this PRIRONOR line, logs the message
                            // and lets the loop go on. The HTML row has already been written.
                            prironorLine.MeterId = "Error: " + ex.Message;
                            Logger.Logger.Error("Hourly - PRIRONOR:   " + prironorLine.MeterId, "Genarating Reports");
                        }
                    }
                }
                // Progress moves once per slot, empty or not, using the step worked out by the
                // caller.
                _backgroundWorker.ReportProgress(increase, bwReportMessages.INCREASE);
            }
            return true;
        }

        /// <summary>
        /// Appends the opening table tag and the heading row. The table is closed by
        /// generateHourlyReport, which also resolves the ^ unit tokens in the headings through
        /// _htmlParse.
        /// </summary>
        private void setTableHeaderHourly(ref string hourlyHtml)
        {
            string scrVar1 = "";
            string scrVar2 = "";
            string scrVar3 = "";
            string scrVar4 = "";
            string scrVar5 = "";
            //
            if (_appConfig.appParameters.historicalReports.programVariable)
            {
                // Tags 9 through 13 name the five program variable columns. An empty tag falls
                // back to "Prog.1" through "Prog.5".
                scrVar1 = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_9.ToString()).valueStringLive;
                scrVar2 = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_10.ToString()).valueStringLive;
                scrVar3 = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_11.ToString()).valueStringLive;
                scrVar4 = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_12.ToString()).valueStringLive;
                scrVar5 = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_13.ToString()).valueStringLive;
                //
                if (scrVar1 == "")
                {
                    scrVar1 = "Prog.1";
                }
                if (scrVar2 == "")
                {
                    scrVar2 = "Prog.2";
                }
                if (scrVar3 == "")
                {
                    scrVar3 = "Prog.3";
                }
                if (scrVar4 == "")
                {
                    scrVar4 = "Prog.4";
                }
                if (scrVar5 == "")
                {
                    scrVar5 = "Prog.5";
                }
            }
            // The wider 1050 table leaves room for the five extra program variable columns.
            if (_appConfig.appParameters.historicalReports.programVariable)
            {
                hourlyHtml = hourlyHtml + "<table id=\"Detail\" width=\"1050\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">";
            }
            else
            {
                hourlyHtml = hourlyHtml + "<table id=\"Detail\" width=\"700\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">";
            }
            hourlyHtml = hourlyHtml + "<tr bgcolor=\"#336699\">" +
                                      "<td width=\"50\" ><div align=\"center\"><b>Date</b></div></td>" +
                                      "<td width=\"50\" ><div align=\"center\"><b>Hour</b></div></td>" +
                                      "<td width=\"50\" ><div align=\"center\"><b>Flow Time (Mins.)</b></div></td>" +
                                      "<td width=\"50\" ><div align=\"center\"><b>Net Total (^0101)</b></div></td>";
            
            if (_appConfig.appParameters.historicalReports.grossHourlyReport)
            {
                hourlyHtml = hourlyHtml + "<td width=\"50\" ><div align=\"center\"><b>Gross (^0100)</b></div></td>";
            }
            else
            {
                hourlyHtml = hourlyHtml + "<td width=\"50\" ><div align=\"center\"><b>Mass Total (^0102)</b></div></td>";
            }
            hourlyHtml = hourlyHtml + "<td width=\"50\" ><div align=\"center\"><b>Energy (^0103)</b></div></td>" +
                                      "<td width=\"50\" ><div align=\"center\"><b>Temp. (^0107)</b></div></td>" +
                                      "<td width=\"50\" ><div align=\"center\"><b>Pressure (^0108)</b></div></td>" +
                                      "<td width=\"70\" ><div align=\"center\"><b>DP (^0106)</b></div></td>" +
                                      "<td width=\"50\" ><div align=\"center\"><b>DP Extension</b></div></td>" +
                                      "<td width=\"70\" ><div align=\"center\"><b>SG</b></div></td>" +
                                      "<td width=\"70\" ><div align=\"center\"><b>Default Bits</b></div></td>";
            if (_appConfig.appParameters.historicalReports.programVariable)
            {
                hourlyHtml = hourlyHtml + "<td width=\"70\" ><div align=\"center\"><b>" + scrVar1 + "</b></div></td>" +
                                          "<td width=\"70\" ><div align=\"center\"><b>" + scrVar2 + "</b></div></td>" +
                                          "<td width=\"70\" ><div align=\"center\"><b>" + scrVar3 + "</b></div></td>" +
                                          "<td width=\"70\" ><div align=\"center\"><b>" + scrVar4 + "</b></div></td>" +
                                          "<td width=\"70\" ><div align=\"center\"><b>" + scrVar5 + "</b></div></td>";
            }
            hourlyHtml = hourlyHtml + "</tr>";
        }

        /// <summary>
        /// The record number comes from the shared programVariableIndex counter, not from index.
        /// The counter is incremented before it is written, so the first call after
        /// generateHourlyReport resets it requests 1. The order is request write, delay, then PVAR1
        /// read; false is returned and logged if either step fails.
        /// </summary>
        private bool readProgVariable(int index)
        {
            List<string> groups = new List<string>();
            groups.Add(GroupsFC.PVAR1.ToString());
            //reqest records with program variables
            if (!writeRegister(RegisterNamesFC.CAPTURE_HHOUR_REQUEST, programVariableIndex += 1))
            {
                Logger.Logger.Error("Program Variable request", "Generate Reports");
                return false;
            }
            delay();
            //populate data
            if (!readGroups(groups))
            {
                Logger.Logger.Error("Reading Program Variable groups", "Generate Reports");
                return false;
            }
            //
            return true;
        }

        /// <summary>
        /// Builds the hourly total report by filling the whole template once per record and
        /// concatenating the copies, instead of building a table of rows. Returns null after a
        /// failed write or read or a cancel, and an empty string when fromHistory is 0.
        /// </summary>
        private string generateHourlyReportEPlusTS(Report report)
        {
            Logger.Logger.Info("Generate Hourly Total Report EPlusTS:  Start from: " + report.startFrom + "   Reports: " + report.numberOfReports, "Generate Reports");

            string template = string.Empty;
            string hourlyHtml = string.Empty;
            ushort fromHistory = report.numberOfReports;
            ushort startFrom = report.startFrom;

            List<string> groups2read = new List<string>();
            List<ushort> registers2offset = new List<ushort>();
            List<RegisterNamesFC> registers = new List<RegisterNamesFC>();

            _backgroundMessage = "Generating Hourly Report...";
            _backgroundWorker.ReportProgress(1, bwReportMessages.MESSAGE);
            //
            //Read first template
            try
            {
                // Uses the same hourly template path as generateHourlyReport. On failure the
                // embedded missing page is returned with "Hourly" put in.
                template = File.ReadAllText(_appConfig.appParameters.reportTemplates.getHourly(_appConfig.flowComputerID));
            }
            catch (Exception exe)
            {
                Logger.Logger.Info("Generate Hourly Total Report EPlusTS: " + exe.Message, "Generate Reports");
                Stream streamArchive = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLReportMissing.htm");
                StreamReader srReport = new StreamReader(streamArchive);
                return srReport.ReadToEnd().Replace("^Report", "Hourly");
            }
            //Template found find registers
            groups2read.Clear();
            // The full group list from the template is kept, with no pruning of groups already
            // read, and it is read again after every request below.
            _htmlParse.findRegisters(template, ref groups2read, ref registers2offset);
            //
            if (_canceled)
            {
                return null;
            }
            int changerOffSetPerGenetation = 0;
            // Each pass writes the record number to CAPTURE_HHOUR_REQUEST, waits, reads the groups
            // and appends a filled copy of the template. With startFrom 5 and fromHistory 3 the
            // requests are 5, 6 and 7.
            for (changerOffSetPerGenetation = 0; changerOffSetPerGenetation < fromHistory; changerOffSetPerGenetation++)
            {
                //write requaer for this report
                if (!writeRegister(RegisterNamesFC.CAPTURE_HHOUR_REQUEST, startFrom + changerOffSetPerGenetation))
                {
                    return null;
                }
                if (_canceled)
                {
                    return null;
                }
                delay();
                if (!readGroups(groups2read))
                {
                    return null;
                }
                if (_canceled)
                {
                    return null;
                }
                hourlyHtml += _htmlParse.replaceRegWithValues(template, registers2offset);
                // One progress step is sent per record.
                _backgroundWorker.ReportProgress(1, bwReportMessages.INCREASE);

            }
            return hourlyHtml;
        }

        /// <summary>
        /// Returns the calibration report HTML, or null after a failed read or write or a cancel.
        /// Rows are read packet by packet and put in place of the template's calibration
        /// placeholder.
        /// </summary>
        private string generateCalibrationReport(Report report)
        {
            Logger.Logger.Info("Generate Calibration Report:  Reports: " + report.numberOfReports, "Generate Reports");

            string template = string.Empty;
            string calibrationHtml = string.Empty;
            ushort fromHistory = report.numberOfReports;
            // Calibration history is always read from record 1; only the count comes from the
            // report.
            ushort startFrom = 1;

            List<string> groups2read = new List<string>();
            List<ushort> registers2offset = new List<ushort>();
            List<RegisterNamesFC> registers = new List<RegisterNamesFC>();

            _backgroundMessage = "Generating Calibration Report...";
            _backgroundWorker.ReportProgress(1, bwReportMessages.MESSAGE);
            //
            //Read first template
            try
            {
                template = File.ReadAllText(_appConfig.appParameters.reportTemplates.getCalibration(_appConfig.flowComputerID));
            }
            catch (Exception exe)
            {
                Logger.Logger.Info("Generate Calibration Report: " + exe.Message, "Generate Reports");
                Stream streamArchive = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLReportMissing.htm");
                StreamReader srReport = new StreamReader(streamArchive);
                return srReport.ReadToEnd().Replace("^Report", "Calibration");
            }
            //Template found find registers
            _htmlParse.findRegisters(template, ref groups2read, ref registers2offset);
            //remove readed groups;
            removeAlreadyReadGroups(ref groups2read);
            if (!readGroups(groups2read))
            {
                //end porcedure
                return null;
            }
            if (_canceled)
            {
                return null;
            }
            //RegisterNameslist
            registers.Clear();
            // US_OR_METRIC is read here because addCalibrationToHTML uses it to choose °F or °C
            // for temperature entries.
            registers.Add(RegisterNamesFC.US_OR_METRIC);
            registers.Add(RegisterNamesFC.DAY_START_HOUR);
            //
            removeAlreadyReadRegisters(ref registers);
            if (!readRegisters(registers))
            {
                return null;
            }
            if (_canceled)
            {
                return null;
            }
            int increase = 0;
            // increaseOffset is passed to addCalibrationToHTML for each slot, and increase is sent
            // once after the loop.
            int increaseOffset = calculateProgresBarIncreaseOffset(MaxReports.calibration, fromHistory, ref increase);

            int modulus = 0;
            // The packet count is the report count divided by calibrationsPerPacket, rounded up.
            // With 10 per packet and 25 reports, 25/10 is 2 remainder 5, so 3 packets.
            int numberOfPacket = Math.DivRem(report.numberOfReports, calibrationsPerPacket, out modulus);
            if (modulus > 0)
            {
                numberOfPacket++;
            }
            ushort packetIndex;
            for (packetIndex = 0; packetIndex < numberOfPacket; packetIndex++)
            {
                // Each packet's request is the number of its first record: 1, 11 and 21 in that
                // example.
                if (!writeRegister(RegisterNamesFC.CAPTURE_VERIFY_REQUEST, startFrom + packetIndex * calibrationsPerPacket))
                {
                    return null;
                }
                if (_canceled)
                {
                    return null;
                }
                // The template's group list is replaced by the two calibration history groups, and
                // these are read again for each packet after its request and delay.
                groups2read.Clear();
                groups2read.Add(GroupsFC.HISTORICAL_CALIBRATION.ToString());
                groups2read.Add(GroupsFC.HISTORICAL_CALIBRATION2.ToString());
                delay();
                if (!readGroups(groups2read))
                {
                    return null;
                }
                if (_canceled)
                {
                    return null;
                }
                // A partial last packet passes modulus + 1, so indices 0 through modulus are
                // scanned (0 to 5 for a remainder of 5). Full packets scan 0 through
                // calibrationsPerPacket - 1.
                if (packetIndex == numberOfPacket - 1 && modulus != 0)
                {
                    addCalibrationToHTML(ref calibrationHtml, modulus + 1, increaseOffset);
                }
                else
                {
                    addCalibrationToHTML(ref calibrationHtml, calibrationsPerPacket, increaseOffset);
                }
            }
            //
            _backgroundWorker.ReportProgress(increase, bwReportMessages.INCREASE);

            //End HTML
            return _htmlParse.replaceRegWithValues(template, registers2offset).Replace("<tr id=\"calibration\"></tr>", calibrationHtml + "</table>");
        }

        /// <summary>
        /// Appends one row for each non-empty calibration slot in the loaded packet, and steps the
        /// progress bar for every slot.
        /// </summary>
        private void addCalibrationToHTML(ref string calibrationHtml, int numberOfCalibration, int increase)
        {
            // These names end in "0". Dropping it leaves a prefix such as "VERF_DATE_", and adding
            // the index means slot 3 is read from VERF_DATE_3.
            string registerDate = RegisterNamesFC.VERF_DATE_0.ToString();
            string registerTime = RegisterNamesFC.VERF_TIME_0.ToString();
            string registerOld = RegisterNamesFC.VERF_OLD_0.ToString();
            string registerNew = RegisterNamesFC.VERF_NEW_0.ToString();
            string registerCode = RegisterNamesFC.VERF_CODE_0.ToString();
            string registerNewString = string.Empty;
            string registerOldString = string.Empty;
            string changedType = string.Empty;
            int codeValue = 0;
            bool isTPorTC = false;
            //
            registerDate = registerDate.Remove(registerDate.Length - 1);
            registerTime = registerTime.Remove(registerTime.Length - 1);
            registerOld = registerOld.Remove(registerOld.Length - 1);
            registerNew = registerNew.Remove(registerNew.Length - 1);
            // Slots whose date value is 0 or below are skipped; they add no row.
            registerCode = registerCode.Remove(registerCode.Length - 1);
            //
            for (int index = 0; index < numberOfCalibration; index++)
            {
                //print varification that is not empty
                if (Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(registerDate + index.ToString()).valueLive) > 0)
                {
                    registerNewString = _appConfig.modbusTableFunctions.getElement(registerNew + index.ToString()).valueStringLive;
                    registerOldString = _appConfig.modbusTableFunctions.getElement(registerOld + index.ToString()).valueStringLive;
                    codeValue = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(registerCode + index.ToString()).valueLive);
                    // Bits 8 to 15 of the code (mask 0xFF00) give the kind of change: zero means
                    // Calibration, anything else Verification. So 0x0007 is a Calibration and
                    // 0x0103 a Verification.
                    if (((codeValue & 65280) >> 8) == 0)
                    {
                        changedType = "Calibration";
                    }
                    else
                    {
                        changedType = "Verification";
                    }
                    // The old and new strings are passed by ref, so setInferredToOldNewValues can
                    // rewrite them from the code. It has to run before the cells below are built.
                    setInferredToOldNewValues(ref registerOldString, ref registerNewString, codeValue);
                    //
                    calibrationHtml += "<tr>\n";
                    calibrationHtml = calibrationHtml + "<td width=\"85\"><div align=\"left\">" + _appConfig.modbusTableFunctions.getElement(registerDate + index.ToString()).valueStringLive + "</div></td>\n";
                    calibrationHtml = calibrationHtml + "<td width=\"75\"><div align=\"left\">" + _appConfig.modbusTableFunctions.getElement(registerTime + index.ToString()).valueStringLive + "</div></td>\n";
                    // convertCalibrationFlagToString also sets isTPorTC, which picks the
                    // temperature format below, so this cell must be built before that check.
                    calibrationHtml = calibrationHtml + "<td width=\"200\"><div align=\"left\">" + convertCalibrationFlagToString(codeValue, ref isTPorTC, _appConfig.flowComputerID) + "</div></td>\n";
                    calibrationHtml = calibrationHtml + "<td width=\"100\"><div align=\"center\">" + changedType + "</div></td>\n";
                    // figure out if was metric do c to k to convert
                    if (isTPorTC)
                    {
                        // For temperature entries, the raw value is shown with its OhmsToDegrees
                        // conversion to two decimals. The unit argument is 1 with °F when the
                        // device is set to US customary, and 0 with °C otherwise.
                        if (Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.US_OR_METRIC.ToString()).valueLive) == (ushort)Configure_Device.Meter_Configuration.MeterDrawings.MeasurementSystem.US_CUSTOMARY )
                        {
                            // F Units
                            calibrationHtml += "<td width=\"150\"><div align=\"right\">" + registerOldString + " (" + Converter.OhmsToDegrees(registerOldString, 1).ToString("0.00") + " &deg;F)</div></td>\n";
                            calibrationHtml += "<td width=\"150\"><div align=\"right\">" + registerNewString + " (" + Converter.OhmsToDegrees(registerNewString, 1).ToString("0.00") + " &deg;F)</div></td>\n";
                        }
                        else
                        {
                            // Celsius Units
                            calibrationHtml += "<td width=\"150\"><div align=\"right\">" + registerOldString + " (" + Converter.OhmsToDegrees(registerOldString, 0).ToString("0.00") + " &deg;C)</div></td>\n";
                            calibrationHtml += "<td width=\"150\"><div align=\"right\">" + registerNewString + " (" + Converter.OhmsToDegrees(registerNewString, 0).ToString("0.00") + " &deg;C)</div></td>\n";
                        }
                    }
                    else
                    {
                        // for all other types normal printing
                        calibrationHtml = calibrationHtml + "<td width=\"150\"><div align=\"right\">" + registerOldString + "</div></td>\n";
                        // All other types print the old and new strings exactly as
                        // setInferredToOldNewValues left them.
                        calibrationHtml = calibrationHtml + "<td width=\"150\"><div align=\"right\">" + registerNewString + "</div></td>\n";
                    }
                    //
                    calibrationHtml += "</tr>\n";
                }
                // Progress moves once per slot, including empty ones.
                _backgroundWorker.ReportProgress(increase, bwReportMessages.INCREASE);
            }
        }
    }
}
