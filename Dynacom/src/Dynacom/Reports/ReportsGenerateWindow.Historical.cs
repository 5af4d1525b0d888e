/*
 * Turns flow-computer history into a month/day HTML report and, when the options are on, into CFX
 * V5, CFX V8 and PRIRONOR records. generateLastMonthReport follows a fixed order: it loads the
 * template, reads the registers the template names, writes the report pointer, and then reads
 * history packets one at a time. The packet at 411 plus an offset becomes the TOTAL/AVG row, 415
 * plus the offset gives the month's last days, and 414 down to 412 give the rest.
 * addMonthDayToHTML and addTotalToMonthReport build table rows from the PK2 registers that each
 * packet read leaves behind, while daysOfMonth and daysInPacketMonth supply the month label and
 * the day count. createPRIRONORMonthTotalReport runs apart from this flow and builds monthly
 * totals from the BH registers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Data.OleDb;
using Microsoft.Win32;

using Dynacom.AppSettingsClasses;
using Dynacom.BasicClasses;
using CFXGenerator;
using CFXGenerator.V5;
using CFXGenerator.V8;
using Dynacom.CFX_PRIRONOR;

namespace Dynacom.Reports
{
    partial class ReportsGenerateWindow
    {

        // 1 -last month
        // 2 - month before last

        private void createPRIRONORMonthTotalReport(ushort startFrom)
        {

            // Builds one monthly PRIRONOR volume record and one quality record from the BH registers,
            // and runs only when PRIRONOR output is on. startFrom is 1 for last month and 2 for the
            // month before last; any other value means the current month.
            if (_appConfig.appParameters.historicalReports.PRIRONORFormat)
            {
                // Both records are built on every call, but the try block can stop part way, so
                // later fields may be left unset.
                PRIRONORVolumeDefinition prironorVol = new PRIRONORVolumeDefinition();
                PRIRONORQuality prironorQual = new PRIRONORQuality();
                // dt starts as now but is overwritten by TryParse below; when BH_DATE parses, dt
                // keeps that parsed date and the end date is taken from it.
                DateTime dt = DateTime.Now;
                string s_CURR_ATIME;
                // The device's system date string is used only as a fallback when BH_DATE does not
                // parse, and it is read with en-US rules, so a month-first layout is expected.
                s_CURR_ATIME = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.SYSTEM_DATE.ToString()).valueStringLive;

                #region Volume
                try
                {
                    prironorVol.SampleDateStart = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_DATE.ToString()).valueStringLive;

                    // TryParse uses the current culture, unlike the en-US fallback; when it
                    // succeeds, SampleDateStart keeps the raw BH_DATE text as read.
                    if (!DateTime.TryParse(prironorVol.SampleDateStart, out dt))
                    {
                        if (startFrom == 1)
                        {
                            // Example: a system date in March with startFrom 1 puts dt in
                            // February, so SampleDateStart becomes "2/01/" plus the year;
                            // AddMonths also moves the year, so January with 1 gives December of
                            // the year before.
                            dt = Convert.ToDateTime(s_CURR_ATIME, new System.Globalization.CultureInfo("en-US")).AddMonths(-1);
                        }
                        else if (startFrom == 2)
                        {
                            dt = Convert.ToDateTime(s_CURR_ATIME, new System.Globalization.CultureInfo("en-US")).AddMonths(-2);
                        }
                        else
                        {
                            dt = Convert.ToDateTime(s_CURR_ATIME, new System.Globalization.CultureInfo("en-US"));
                        }

                        // The month is not zero-padded and the day of dt is dropped, so the start
                        // is always the first of the month in a "M/01/yyyy" layout.
                        prironorVol.SampleDateStart = dt.Month.ToString() + "/01/" + dt.Year.ToString();
                    }

                    // The end is the first of the month after dt in either branch; in the example,
                    // February gives "3/01/" plus the year, and December rolls over to January of
                    // the next year.
                    dt = dt.AddMonths(1);
                    prironorVol.SampleDateEnd = dt.Month.ToString() + "/01/" + dt.Year.ToString();
                    // Each field takes the live string of its register with no conversion, so any
                    // formatting comes from the register table.
                    prironorVol.MeterId = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_METER_ID.ToString()).valueStringLive;
                    prironorVol.MinutesFlowingTime = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_FLOW_HOUR.ToString()).valueStringLive;
                    prironorVol.EFMVolume = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_BAT_NET.ToString()).valueStringLive;
                    prironorVol.EFMEnergy = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_BAT_ENG.ToString()).valueStringLive;
                    prironorVol.FlowExtention = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_DP_EXT.ToString()).valueStringLive;
                    prironorVol.DiffPressure = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_DP.ToString()).valueStringLive;
                    prironorVol.GaugePressure = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PF.ToString()).valueStringLive;
                    prironorVol.TemperatureDegress_F = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_TF.ToString()).valueStringLive;
                    prironorVol.F_Mass = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_BAT_MAS.ToString()).valueStringLive;
                    // BH_PERCENT1 to BH_PERCENT21 fill the gas components in the order assigned
                    // here; the quality record below copies all of them except N2_Mol and CO2_Mol.
                    prironorVol.N2_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT1.ToString()).valueStringLive;
                    prironorVol.CO2_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT2.ToString()).valueStringLive;
                    prironorVol.Gravity = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_SG.ToString()).valueStringLive;
                    prironorVol.Energy_Factor = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_HV.ToString()).valueStringLive;
                    prironorVol.BasePress = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BASE_PRESSURE.ToString()).valueStringLive;
                    prironorVol.Methane_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT3.ToString()).valueStringLive;
                    prironorVol.Ethane_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT4.ToString()).valueStringLive;
                    prironorVol.Propane_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT5.ToString()).valueStringLive;
                    prironorVol.H2O_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT6.ToString()).valueStringLive;
                    prironorVol.H2S_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT7.ToString()).valueStringLive;
                    prironorVol.H2_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT8.ToString()).valueStringLive;
                    prironorVol.CO_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT9.ToString()).valueStringLive;
                    prironorVol.O2_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT10.ToString()).valueStringLive;
                    prironorVol.IButane_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT11.ToString()).valueStringLive;
                    prironorVol.NButane_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT12.ToString()).valueStringLive;
                    prironorVol.IPentane_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT13.ToString()).valueStringLive;
                    prironorVol.NPentane_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT14.ToString()).valueStringLive;
                    prironorVol.NHexane_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT15.ToString()).valueStringLive;
                    prironorVol.NHeptane_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT16.ToString()).valueStringLive;
                    prironorVol.NOctane_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT17.ToString()).valueStringLive;
                    prironorVol.NNonane_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT18.ToString()).valueStringLive;
                    prironorVol.NDecane_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT19.ToString()).valueStringLive;
                    prironorVol.He_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT20.ToString()).valueStringLive;
                    prironorVol.Ar_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.BH_PERCENT21.ToString()).valueStringLive;

                    #region Quality
                    // Quality values are copied from the volume record rather than read again, so
                    // both records agree; HeatingValue takes the Energy_Factor value that came
                    // from BH_HV.
                    prironorQual.MeterId = prironorVol.MeterId;
                    prironorQual.Date = prironorVol.SampleDateStart;
                    prironorQual.Methane_Mol = prironorVol.Methane_Mol;
                    prironorQual.Ethane_Mol = prironorVol.Ethane_Mol;
                    prironorQual.Propane_Mol = prironorVol.Propane_Mol;
                    prironorQual.H2O_Mol = prironorVol.H2O_Mol;
                    prironorQual.H2S_Mol = prironorVol.H2S_Mol;
                    prironorQual.H2_Mol = prironorVol.H2_Mol;
                    prironorQual.CO_Mol = prironorVol.CO_Mol;
                    prironorQual.O2_Mol = prironorVol.O2_Mol;
                    prironorQual.IButane_Mol = prironorVol.IButane_Mol;
                    prironorQual.NButane_Mol = prironorVol.NButane_Mol;
                    prironorQual.IPentane_Mol = prironorVol.IPentane_Mol;
                    prironorQual.NPentane_Mol = prironorVol.NPentane_Mol;
                    prironorQual.NHexane_Mol = prironorVol.NHexane_Mol;
                    prironorQual.NHeptane_Mol = prironorVol.NHeptane_Mol;
                    prironorQual.NOctane_Mol = prironorVol.NOctane_Mol;
                    prironorQual.NNonane_Mol = prironorVol.NNonane_Mol;
                    prironorQual.NDecane_Mol = prironorVol.NDecane_Mol;
                    prironorQual.He_Mol = prironorVol.He_Mol;
                    prironorQual.Ar_Mol = prironorVol.Ar_Mol;
                    prironorQual.Gravity = prironorVol.Gravity;
                    prironorQual.BasePress = prironorVol.BasePress;
                    prironorQual.HeatingValue = prironorVol.Energy_Factor;
                    #endregion
                }
                catch (Exception ex)
                {
                    // On any failure the error text replaces MeterId, so the volume record is
                    // still added below and carries the message, while the quality record may be
                    // only partly filled.
                    prironorVol.MeterId = "Error: " + ex.Message;
                    Logger.Logger.Error("Month total - PRIRONOR:   " + prironorVol.MeterId, "Genarating Reports");
                }
                #endregion

                // A volume record is added here only when PGASdetail is 0; any other value skips
                // it.
                if (_appConfig.appParameters.historicalReports.PGASdetail == 0)
                {
                    _prironor.AddPRIRONORVolumeDefinition(prironorVol);
                }

                // The quality record is added whenever PRIRONOR output is on, whatever PGASdetail
                // is set to.
                _prironor.AddQualityElement(prironorQual);
            }
        }

        /// <summary>
        /// Builds the month/day HTML for report.startFrom: 1 is last month, 2 is the month before
        /// last and 3 is the current month. It returns the filled HTML, a missing-template page if
        /// the template cannot be read, or null when a device step fails, the date cannot be parsed
        /// or the run is canceled.
        /// </summary>
        private string generateLastMonthReport(Report report)
        {
            string html = string.Empty;
            string monthDayHtml = string.Empty;
            // This is the pointer written to RPT_REQUEST_PTR; it defaults to startFrom and is
            // replaced by the device's RPT_MTH_DAY_POINTER when getNotCollected is set.
            ushort monthDayPtr = report.startFrom;
            List<string> registerWhitGroups = new List<string>();
            List<ushort> registerAddresses = new List<ushort>();
            List<RegisterNamesFC> registerFxId = new List<RegisterNamesFC>();
            Stream resourceStream;
            StreamReader resourceStreamReader;
            string tmpStr = string.Empty;
            ushort days = 0;
            ushort tmpInt = 0;
            ushort eqType = 0;

            // tmpStr becomes the label used in log text, in progress text and in the
            // missing-template page; for example, PRIRONOR on, checked and PGASdetail 1 with
            // startFrom 1 gives "PRIRONOR  and Last Month".
            if (_appConfig.appParameters.historicalReports.PRIRONORFormat)
            {
                tmpStr = "PRIRONOR ";
            }

            if (_appConfig.appParameters.historicalReports.PRIRONORFormat && report.isChecked && _appConfig.appParameters.historicalReports.PGASdetail == 1)
            {
                tmpStr += " and ";
            }

            // tmpInt offsets the packet numbers read later: 0 reads packets 411 to 415 and 10
            // reads 421 to 425. Other values leave it at 0, but startFrom 3 returns before any
            // packet is read.
            switch (report.startFrom)
            {
                case 1:
                    tmpStr += "Last Month";
                    tmpInt = 0;
                    break;
                case 2:
                    tmpStr += "Month Before Last ";
                    tmpInt = 10;
                    break;
                default:
                    tmpStr += "Current Month";
                    break;
            }

            Logger.Logger.Info("Generate" + tmpStr + "Report:  Start from: ", "Generate Reports");

            _backgroundMessage = "Generating " + tmpStr + " Report...";
            _backgroundWorker.ReportProgress(1, bwReportMessages.MESSAGE);

            try
            {
                // The template path depends on the flow computer type, and any read failure falls
                // back to the embedded page.
                html = File.ReadAllText(_appConfig.appParameters.reportTemplates.getMonthDay(_appConfig.flowComputerID));
            }
            catch (Exception ex)
            {
                Logger.Logger.Info("Generate " + tmpStr + " Report: " + ex.Message, "Generate Reports");

                resourceStream = Assembly.GetExecutingAssembly().
                    GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLReportMissing.htm");
                resourceStreamReader = new StreamReader(resourceStream);

                // The embedded page's ^Report token is replaced with the label, so the page names
                // the report whose template is missing.
                return resourceStreamReader.ReadToEnd().Replace("^Report", tmpStr);
            }

            //check if we need to hide E column on Month/Day report
            registerFxId.Clear();
            // FLOW_EQ_TYPE is read before anything else because eqType decides whether the
            // template keeps its ^0112 token and whether extension values are later scaled by
            // 1000.
            registerFxId.Add(RegisterNamesFC.FLOW_EQ_TYPE);

            if (!readRegisters(registerFxId)) return null;
            // eqType is assigned inside the condition and kept for the rest of the method; any
            // value other than 2 strips every ^0112 token from the template.
            if ((eqType = Convert.ToUInt16(_appConfig.modbusTableFunctions.
                    getElement(RegisterNamesFC.FLOW_EQ_TYPE.ToString()).valueLive)) != 2)
            {//remove E-ID Vol
                html = html.Replace("^0112", "");
            }

            #region currentMonth

            // Collects the group names and register addresses the template refers to; both lists
            // are filled by ref, then used to read groups and, at the end, to substitute values.
            _htmlParse.findRegisters(html, ref registerWhitGroups, ref registerAddresses);
            #endregion

            #region Collect data

            //point to month/day then fill groups
            if (_appConfig.appParameters.historicalReports.getNotCollected)
            {
                registerFxId.Clear();
                registerFxId.Add(RegisterNamesFC.RPT_MTH_DAY_POINTER);

                if (!readRegisters(registerFxId)) return null;
                if (_canceled) return null;

                monthDayPtr = Convert.ToUInt16(_appConfig.modbusTableFunctions.
                    getElement(RegisterNamesFC.RPT_MTH_DAY_POINTER.ToString()).valueLive);
            }

            // The pointer write has to succeed before any history group or packet is read; a
            // failed write ends the report with null.
            if (!writeRegister(RegisterNamesFC.RPT_REQUEST_PTR, monthDayPtr)) return null;
            if (_canceled) return null;

            // UNITS_R is always added to the template's groups, and groups already read earlier
            // are removed so that each one is fetched only once.
            registerWhitGroups.Add(GroupsFC.UNITS_R.ToString());
            removeAlreadyReadGroups(ref registerWhitGroups);
            if (!readGroups(registerWhitGroups)) return null;
            if (_canceled) return null;

            //Last Month/Day (last or only current)
            registerFxId.Clear();
            // SYSTEM_DATE must be loaded here because daysOfMonth parses it next; GAS_OR_LIQUID is
            // skipped for ELITE units, and registers already read are dropped from the list.
            registerFxId.Add(RegisterNamesFC.FLOW_EQ_TYPE);
            if (_appConfig.flowComputerID != FlowComputer.ELITE)
                registerFxId.Add(RegisterNamesFC.GAS_OR_LIQUID);
            registerFxId.Add(RegisterNamesFC.SYSTEM_DATE);
            registerFxId.Add(RegisterNamesFC.DAY_START_HOUR);
            removeAlreadyReadRegisters(ref registerFxId);
            if (!readRegisters(registerFxId)) return null;
            if (_canceled) return null;

            #endregion

            // date becomes "MM/yyyy" for the month chosen by monthDayPtr, and days becomes that
            // month's length, or for type 3 the days already passed; null means the system date
            // did not parse.
            string date = daysOfMonth(ref days, monthDayPtr);
            if (date == null) return null;

            if (report.startFrom == 3)
            {
                // On the current-month path, currentMonth builds the rows from eqType and they
                // replace the MonthDay placeholder row; no history packets are read.
                return _htmlParse.replaceRegWithValues(html, registerAddresses).
                    Replace("<tr id=\"MonthDay\"></tr>", currentMonth(eqType));
            }

            #region Month/Day Report

            // mdPTotal holds the TOTAL/AVG row built from the first packet; it is appended only
            // after all the day rows.
            string mdPTotal = string.Empty;
            //read total group (e.g. 411-414 últimos dois meses l 411-415)

            if (!readPacketData((ushort)(411 + tmpInt))) return null;
            if (_canceled) return null;

            delay();
            addTotalToMonthReport(ref mdPTotal, eqType);

            // Packet 415 plus tmpInt holds the month's last days, and days is reset from that
            // packet's own month and year, replacing the count that daysOfMonth gave.
            if (!readPacketData((ushort)(415 + tmpInt))) return null;
            if (_canceled) return null;

            days = daysInPacketMonth();
            // With lastDays true in a 31-day month, this writes rows for days 31 down to 25 and
            // leaves days at 24.
            addMonthDayToHTML(ref monthDayHtml, true, date, ref days, eqType);

            // Packets 414, 413 and 412 (plus tmpInt) follow with 8 rows each, so days runs 24 to
            // 17, then 16 to 9, then 8 to 1; a 28-day month gets 4 rows from 415 plus these 24.
            for (int i = 0; i < 3; i++)
            {
                delay();
                if (!readPacketData((ushort)(414 - i + tmpInt)))
                {
                    return null;
                }
                if (_canceled) return null;
                delay();
                addMonthDayToHTML(ref monthDayHtml, false, date, ref days, eqType);
            }

            monthDayHtml += mdPTotal;

            // Template register tokens are replaced with their values, and the empty MonthDay row
            // is swapped for the collected rows.
            return _htmlParse.replaceRegWithValues(html, registerAddresses).
                Replace("<tr id=\"MonthDay\"></tr>", monthDayHtml);

            #endregion

        }

        /// <summary>
        /// Emits one HTML row per day, newest day first, and counts "days" down by one per row.
        /// When enabled, it also adds matching CFX V5, CFX V8 and per-day PRIRONOR records from the
        /// same values.
        /// </summary>
        private void addMonthDayToHTML(ref string monthDayForHtml, bool lastDays, string date, ref ushort days, ushort eqType)
        {
            // Each register name ends in _0; its last character is cut below to leave a prefix,
            // and the loop appends the index, so PK2_NETTOT_0 becomes PK2_NETTOT_ and index 6
            // reads PK2_NETTOT_6.
            string rfx_aflTime = RegisterNamesFC.PK2_AFLTIME_0.ToString();
            string rfx_NETTOT = RegisterNamesFC.PK2_NETTOT_0.ToString();
            string rfx_ETOTAL = RegisterNamesFC.PK2_ETOTAL_0.ToString();
            string rfx_ATEMP = RegisterNamesFC.PK2_ATEMP_0.ToString();
            string rfx_APRESS = RegisterNamesFC.PK2_APRESS_0.ToString();
            string rfx_ADP = RegisterNamesFC.PK2_ADP_0.ToString();
            string rfx_ADPEXT = RegisterNamesFC.PK2_ADPEXT_0.ToString();

            string time = string.Empty;
            string avgDiffOrPuls = string.Empty;
            string pressure = string.Empty;
            string temperature = string.Empty;
            string extension = string.Empty;
            string volume = string.Empty;
            string energy = string.Empty;
            int num = 0;

            #region truncate last char

            rfx_aflTime = rfx_aflTime.Remove(rfx_aflTime.Length - 1);
            rfx_NETTOT = rfx_NETTOT.Remove(rfx_NETTOT.Length - 1);
            rfx_ETOTAL = rfx_ETOTAL.Remove(rfx_ETOTAL.Length - 1);
            rfx_ATEMP = rfx_ATEMP.Remove(rfx_ATEMP.Length - 1);
            rfx_APRESS = rfx_APRESS.Remove(rfx_APRESS.Length - 1);
            rfx_ADP = rfx_ADP.Remove(rfx_ADP.Length - 1);
            rfx_ADPEXT = rfx_ADPEXT.Remove(rfx_ADPEXT.Length - 1);


            #endregion

            // The date argument is replaced here by the packet's own month and year: the month is
            // padded to two digits, then "/20" is added along with the year padded to two digits,
            // so a year value of 9 becomes 09.
            date = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_MONTH.ToString()).valueStringLive.
                     PadLeft(2, '0');
            date += '/' + "20" + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_YEAR.ToString()).valueStringLive.
                PadLeft(2, '0');

            // num is the highest packet index used: for the last packet it is days minus 25, which
            // is 6 for a 31-day month or 3 for a 28-day month, and otherwise it is 7. The loop
            // writes num+1 rows, from index num down to 0.
            if (lastDays)
            {
                num = days - 25;
            }
            else
            {
                num = 7;
            }

            for (int i = num; i > -1; i--)
            {
                extension = _appConfig.modbusTableFunctions.getElement(rfx_ADPEXT + i.ToString()).valueStringLive;

                // For eqType 2 the extension is multiplied by 1000 and shown with at most one
                // decimal, so 0.0123 becomes 12.3; a non-numeric string throws here and leaves the
                // method.
                if (eqType == 2)//Uncertis
                {
                    decimal tmpDecimal = Convert.ToDecimal(extension);
                    tmpDecimal *= 1000;
                    extension = tmpDecimal.ToString("0.#");
                }

                // Each row prints days and then decrements it; the values captured into volume,
                // energy, time and the others are reused by the records below.
                monthDayForHtml += "<tr>\n";
                monthDayForHtml += "<td width=\"85\"><div align=\"center\">" + date + "</div></td>\n";
                monthDayForHtml += "<td width=\"85\"><div align=\"center\">" + (days--).ToString() + "</div></td>\n";
                monthDayForHtml += "<td width=\"66\"><div align=\"right\">" + (volume = _appConfig.modbusTableFunctions.getElement(rfx_NETTOT + i.ToString()).valueStringLive) + "</div></td>\n";
                monthDayForHtml += "<td width=\"66\"><div align=\"right\">" + (energy = _appConfig.modbusTableFunctions.getElement(rfx_ETOTAL + i.ToString()).valueStringLive) + "</div></td>\n";
                monthDayForHtml += "<td width=\"66\"><div align=\"right\">" + extension + "</div></td>\n";
                monthDayForHtml += "<td width=\"66\"><div align=\"right\">" + (avgDiffOrPuls = _appConfig.modbusTableFunctions.getElement(rfx_ADP + i.ToString()).valueStringLive) + "</div></td>\n";
                monthDayForHtml += "<td width=\"66\"><div align=\"right\">" + (temperature = _appConfig.modbusTableFunctions.getElement(rfx_ATEMP + i.ToString()).valueStringLive) + "</div></td>\n";
                monthDayForHtml += "<td width=\"66\"><div align=\"right\">" + (pressure = _appConfig.modbusTableFunctions.getElement(rfx_APRESS + i.ToString()).valueStringLive) + "</div></td>\n";
                monthDayForHtml += "<td width=\"66\"><div align=\"right\">" + (time = _appConfig.modbusTableFunctions.getElement(rfx_aflTime + i.ToString()).valueStringLive) + "</div></td>\n";

                monthDayForHtml += "</tr>\n";


                #region CFX

                if (_appConfig.appParameters.historicalReports.cfxFormat)
                {
                    CFXV5HistoryType1 ht = new CFXV5HistoryType1();

                    // days was already decremented for this row, so days + 1 is the row's day;
                    // inserting it at index 3 of "MM/20YY" gives "MM/D/20YY", so day 25 yields
                    // "MM/25/20YY".
                    ht.when = CFXGenerator.CFXHelper.ConvertToCFXDate(date.Insert(3, (days + 1) + "/"), "00:00:00");
                    ht.flowTime = Convert.ToSingle(time);
                    ht.avgDiffOrPuls = Convert.ToSingle(avgDiffOrPuls);
                    // The stored pressure is the row's pressure plus the MH_ATPRESS register
                    // value.
                    ht.avgPressure = Convert.ToSingle(pressure) + Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_ATPRESS.ToString()).valueStringLive);
                    ht.avgTemperature = Convert.ToSingle(temperature);
                    ht.avgExtension = Convert.ToSingle(extension);
                    ht.totalVolume = Convert.ToSingle(volume);

                    _cfxV5.AddHistory(ht);
                }
                #endregion

                #region CFX_V8
                if (_appConfig.appParameters.historicalReports.cfxV8Format)
                {
                    CFXV8HistoryType1 ht = new CFXV8HistoryType1();

                    ht.TimeStamp = CFXGenerator.CFXHelper.ConvertToCFXDate(date.Insert(3, (days + 1) + "/"), "00:00:00");
                    // FlowTime goes through decimal so that fractional text converts;
                    // Convert.ToInt32 then rounds to the nearest integer, sending halves to the
                    // even value.
                    ht.FlowTime = Convert.ToInt32(Convert.ToDecimal(time));
                    ht.DifferentialPressurePulses = Convert.ToSingle(avgDiffOrPuls);
                    ht.Pressure = Convert.ToSingle(pressure) + Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_ATPRESS.ToString()).valueStringLive);
                    ht.Temperature = Convert.ToSingle(temperature);
                    ht.ExtensionRawVolumeRawMass = Convert.ToSingle(extension);
                    ht.Volume = Convert.ToSingle(volume);

                    _cfxV8.AddHistory(ht);
                }
                #endregion

                #region PRIRONOR
                // Per-day PRIRONOR volumes are only written when PGASdetail is 1. With 0,
                // createPRIRONORMonthTotalReport adds a single monthly volume instead.
                if (_appConfig.appParameters.historicalReports.PRIRONORFormat && _appConfig.appParameters.historicalReports.PGASdetail == 1)
                {
                    PRIRONORVolumeDefinition v = new PRIRONORVolumeDefinition();
                    // MeterId comes from METER_NAME here, while the monthly record in
                    // createPRIRONORMonthTotalReport uses BH_METER_ID.
                    v.MeterId = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_NAME.ToString()).valueStringLive;
                    v.SampleDateStart = date.Insert(3, (days + 1) + "/");
                    // The end is one day after the start; the start is parsed as en-US month-first
                    // text and the end is printed in the current culture's short date form.
                    v.SampleDateEnd = Convert.ToDateTime(v.SampleDateStart, new System.Globalization.CultureInfo("en-US")).AddDays(1).ToShortDateString();
                    v.MinutesFlowingTime = time;
                    v.EFMVolume = volume;
                    v.EFMEnergy = energy;
                    v.FlowExtention = extension;
                    v.DiffPressure = avgDiffOrPuls;
                    v.GaugePressure = pressure;
                    v.TemperatureDegress_F = temperature;

                    // Gas make-up and base values come from single PK2 registers rather than
                    // indexed ones, so every day from one packet shares the same values.
                    v.N2_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_N2.ToString()).valueStringLive;
                    v.CO2_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_CO2.ToString()).valueStringLive;
                    v.Gravity = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_SG.ToString()).valueStringLive;
                    v.Energy_Factor = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_HV.ToString()).valueStringLive;
                    v.BasePress = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_BPRESS.ToString()).valueStringLive;

                    _prironor.AddPRIRONORVolumeDefinition(v);

                }

                #endregion

            }
            // Progress advances once per packet, not once per row.
            _backgroundWorker.ReportProgress(1, bwReportMessages.INCREASE);
        }

        /// <summary>
        /// Writes the TOTAL/AVG row from the PK2 totals left by the preceding packet read; the day
        /// cell is left empty, and the extension gets the same scaling for eqType 2 as the day
        /// rows.
        /// </summary>
        private void addTotalToMonthReport(ref string monthDayForHtml, ushort eqType)
        {
            string extension = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_DPEXT.ToString()).valueStringLive;

            if (eqType == 2)//Uncertis
            {
                decimal tmpDecimal = Convert.ToDecimal(extension);
                tmpDecimal *= 1000;
                extension = tmpDecimal.ToString("0.#");
            }

            monthDayForHtml += "<tr>\n";
            monthDayForHtml += "<td width=\"85\"><div align=\"center\"><b>TOTAL/AVG</b></div></td>\n";
            monthDayForHtml += "<td width=\"85\"><div align=\"center\"></div></td>\n";
            monthDayForHtml += "<td width=\"66\"><div align=\"right\">" + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_NET.ToString()).valueStringLive + "</div></td>\n";
            monthDayForHtml += "<td width=\"66\"><div align=\"right\">" + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_ENERGY.ToString()).valueStringLive + "</div></td>\n";
            monthDayForHtml += "<td width=\"66\"><div align=\"right\">" + extension + "</div></td>\n";
            monthDayForHtml += "<td width=\"66\"><div align=\"right\">" + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_DP.ToString()).valueStringLive + "</div></td>\n";
            monthDayForHtml += "<td width=\"66\"><div align=\"right\">" + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_TEMP.ToString()).valueStringLive + "</div></td>\n";
            monthDayForHtml += "<td width=\"66\"><div align=\"right\">" + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_PRESS.ToString()).valueStringLive + "</div></td>\n";
            monthDayForHtml += "<td width=\"66\"><div align=\"right\">" + _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_FLTIME.ToString()).valueStringLive + "</div></td>\n";
            monthDayForHtml += "</tr>\n";

            _backgroundWorker.ReportProgress(1, bwReportMessages.INCREASE);
        }

        /// <summary>
        /// Parses SYSTEM_DATE as a two-digit month at 0, a day at 3 and a four-digit year at 6, as
        /// in "MM/DD/YYYY". It returns "MM/yyyy" for the chosen month and sets days, or reports an
        /// error and returns null when parsing fails.
        /// </summary>
        private string daysOfMonth(ref ushort days, int typeOfMonthReport)
        {
            days = 0;
            ushort month, year, tmpDay;
            string systemDate = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.SYSTEM_DATE.ToString()).valueStringLive;

            try
            {
                month = Convert.ToUInt16(systemDate.Substring(0, 2));
                tmpDay = Convert.ToUInt16(systemDate.Substring(3, 2));
                year = Convert.ToUInt16(systemDate.Substring(6, 4));
            }
            catch (Exception)
            {
                _backgroundMessage = "System date is wrong!";
                _backgroundWorker.ReportProgress(1, bwReportMessages.ERROR);

                return null;
            }

            // Type 1 steps back one month, so January becomes December of the previous year.
            if (typeOfMonthReport == 1)
            {
                if (month == 1)
                {
                    month = 12;
                    year--;
                }
                else
                {
                    month--;
                }
            }
            // Type 2 steps back two months: January becomes November and February becomes December
            // of the previous year, while March becomes January.
            if (typeOfMonthReport == 2)
            {
                if (month == 1)
                {
                    month = 11;
                    year--;
                }
                else if (month == 2)
                {
                    month = 12;
                    year--;
                }
                else
                {
                    month -= 2;
                }
            }

            // Month lengths are fixed except for February, which gets 29 days whenever the year is
            // divisible by 4; a month outside 1 to 12 leaves days at 0.
            switch (month)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    days = 31;
                    break;
                case 4:
                case 6:
                case 9:
                case 11:
                    days = 30;
                    break;
                case 2:
                    if (year % 4 == 0)
                    {
                        days = 29;
                    }
                    else
                    {
                        days = 28;
                    }
                    break;
            }
            // For the current month, days is today's day minus one, so the 2nd gives 1; this
            // replaces the month length set above.
            if (typeOfMonthReport == 3)
            {
                days = --tmpDay;
            }

            return month.ToString("00") + "/" + year.ToString();
        }

        /// <summary>
        /// Returns the length of the month named by PK2_MONTH and PK2_YEAR, falling back to 30 when
        /// the month cannot be converted or is out of range.
        /// </summary>
        private ushort daysInPacketMonth()
        {
            int month = 0;
            int year = 0;
            ushort days = 30;

            // Conversion failures are swallowed: a bad month stays 0, matches no case and keeps
            // 30, while a bad year stays 0, so February counts 29 days.
            try
            {
                month = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_MONTH.ToString()).valueStringLive);
                year = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_YEAR.ToString()).valueStringLive);
            }
            catch (Exception)
            {
            }

            switch (month)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    days = 31;
                    break;
                case 4:
                case 6:
                case 9:
                case 11:
                    days = 30;
                    break;
                case 2:
                    // PK2_YEAR holds the year without its century, since addMonthDayToHTML
                    // prefixes "20"; because 2000 is divisible by 4, YY % 4 gives the same result
                    // as 20YY % 4.
                    if (year % 4 == 0)
                    {
                        days = 29;
                    }
                    else
                    {
                        days = 28;
                    }
                    break;
            }

            return days;
        }
    }
}
