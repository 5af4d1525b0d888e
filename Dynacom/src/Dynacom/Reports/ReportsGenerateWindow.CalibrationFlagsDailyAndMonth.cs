/*
 * Builds the historical hour-by-hour, daily total and monthly total reports as HTML text, and maps
 * calibration flag words to channel names. Each generator loads an HTML template from the
 * configured path, or an embedded fallback page if the file can't be read. It then lets _htmlParse
 * collect the register groups the template names, writes request registers to the flow computer,
 * reads groups or packets into _appConfig.modbusTableFunctions and fills the template from those
 * live values. The generators share _backgroundWorker for messages and progress, _canceled for
 * stopping between device steps, and _cfxV5/_cfxV8 for optional CFX history output. A failed read
 * or write, or a cancel, makes a generator return null rather than partial HTML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Dynacom.BasicClasses;
using Dynacom.Settings;
using System.IO;
using System.Xml.Serialization;
using CFXGenerator.V5;
using CFXGenerator;
using System.Reflection;
using Dynacom.AppSettingsClasses;
using Logger;


namespace Dynacom.Reports
{
    /// <summary>
    /// Interaction logic for ReportsGenerateWindow.xaml
    /// </summary>
    public partial class ReportsGenerateWindow : Window
    {
        /// <summary>
        /// Chooses the decoder table by device. ECHART, ELITE and ELITE_EXP have their own tables,
        /// and every other model, including ECHART_PLUS, FLOW_PRO and EPLUS_TS, uses the EPlus
        /// table. isRTD is written by whichever decoder runs.
        /// </summary>
        private string convertCalibrationFlagToString(int flag,ref bool isRTD,FlowComputer flowComputerID)
        {
           
            FlowComputer flc = flowComputerID;
            switch (flc)
            {
                case FlowComputer.ECHART: 
                    return convertCalibrationFlagToStringEChart(flag,ref isRTD);
                case FlowComputer.ELITE :
                    return convertCalibrationFlagToStringELite(flag,ref isRTD);
                case  FlowComputer.ELITE_EXP :
                    return convertCalibrationFlagToStringELiteExp(flag,ref isRTD);
                default:
                    return convertCalibrationFlagToStringEPlus(flag,ref isRTD); 
            }
        }
        
        /// <summary>
        /// Only bits 16–23 of the flag select the channel, so 0x00020000 gives cal 2 and
        /// "Pressure". Any other code, including 0, reads as "Temperature". This table has no RTD
        /// case, so isRTD always comes back false.
        /// </summary>
        private string  convertCalibrationFlagToStringEChart(int flag,ref bool isRTD)
        {
            int cal = (flag & 0x00FF0000) >> 16;
            string ret = string.Empty;

            // isRTD is cleared before the switch, so a caller that reuses one variable across
            // several flags never keeps a true from an earlier call.
            isRTD = false;
            switch (cal)
            {
                case 1:
                    ret = "DP";
                    break;
                case 2:
                   ret = "Pressure";
                    break;
                default:
                    ret = "Temperature";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Uses the same bit 16–23 extraction as the EChart table, and code 4 is the only one that
        /// sets isRTD. For example, flag 0x00040000 gives cal 4, "RTD Input" and isRTD true, while
        /// code 3 or 0 falls to the default "MV. Temperature".
        /// </summary>
        private string convertCalibrationFlagToStringELite(int flag, ref bool isRTD)
        {
            int cal = (flag & 0x00FF0000) >> 16;
            string ret = string.Empty;

            isRTD = false;
            switch (cal)
            {
                case 1:
                    ret = "MV. DP";
                    break;
                case 2:
                    ret = "MV. Pressure";
                    break;
                case 4:
                    ret = "RTD Input";
                    isRTD = true;
                    break;
                case 5:
                    ret = "Analog Input";
                    break;
                default:
                    ret = "MV. Temperature";
                    break;
            }
            return ret;
        }

         /// <summary>
         /// Extends the Elite table with six analog inputs on codes 5 through 10, so code 9 yields
         /// "Analog Input 5". Codes 1, 2, 4 and the default give the same results as the Elite
         /// decoder.
         /// </summary>
         private string convertCalibrationFlagToStringELiteExp(int flag, ref bool isRTD)
        {
            int cal = (flag & 0x00FF0000) >> 16;
            string ret = string.Empty;

             isRTD = false;
            switch (cal)
            {
                case 1:
                    ret = "MV. DP";
                    break;
                case 2:
                    ret = "MV. Pressure";
                    break;
                case 4:
                    ret = "RTD Input";
                    isRTD = true;
                    break;
                case 5:
                    ret = "Analog Input 1";
                    break;
                case 6:
                    ret = "Analog Input 2";
                    break;
                case 7:
                    ret = "Analog Input 3";
                    break;
                case 8:
                    ret = "Analog Input 4";
                    break;
                case 9:
                    ret = "Analog Input 5";
                    break;
                case 10:
                    ret = "Analog Input 6";
                    break;
                default:
                    ret = "MV. Temperature";
                    break;
            }
            return ret;
        }
         
         /// <summary>
         /// The code layout here differs from Elite: codes 4–6 are analog inputs and the RTD input
         /// is code 7. The same flag 0x00040000 therefore decodes as "Analog Input 1" with isRTD
         /// false on this table.
         /// </summary>
         private string convertCalibrationFlagToStringEPlus(int flag, ref bool isRTD)
        {
            int cal = (flag & 0x00FF0000) >> 16;
            string ret = string.Empty;

             isRTD = false;
            switch (cal)
            {
                case 1:
                    ret = "MV. DP";
                    break;
                case 2:
                    ret = "MV. Pressure";
                    break;
                case 4:
                    ret = "Analog Input 1";
                    break;
                case 5:
                    ret = "Analog Input 2";
                    break;
                case 6:
                    ret = "Analog Input 3";
                    break;
                case 7:
                    ret = "RTD Input";
                    isRTD = true;
                    break;
                case 8:
                    // This decoder has no device argument, so the FLOW_PRO check reads the
                    // application's configured device from _appConfig.
                    if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                        ret = "1-5V Input";
                    break;
                
                default:
                    ret = "MV. Temperature";
                    break;
            }
            return ret;
        }
        #region  GENERATE DAILY (HOUR BY HOUR )
       
        #region Generate for Flo pro

        /// <summary>
        /// Builds the hour-by-hour report for FLOW_PRO. Each day is fetched as two packets: 601
        /// first, then 602 at an offset taken from the first half. Rows and CFX records come from
        /// DailyReportHourByHour rather than addDailyHourToHTML. It returns the filled template,
        /// the missing-template page, or null on failure or cancel.
        /// </summary>
        private string generateDailyHourReportFlowPro(AppSettingsClasses.Report report)
        {
            Logger.Logger.Info("Generate Daily (Hour by Hour) Report for FloPro:  Start from: " + report.startFrom + "   Reports: " + report.numberOfReports, "Generate Reports");

            string dailyHourTemplate = string.Empty; string htmlContent = string.Empty;
            // Local copies of the report range let the uncollected-only branch replace start and
            // count without altering the report object.
            ushort numberOfReports = report.numberOfReports; ushort startFrom = report.startFrom;
            List<string> param = new List<string>();
            List<ushort> byteStart = new List<ushort>();
            List<RegisterNamesFC> regs = new List<RegisterNamesFC>();

            // The message text is assigned before the MESSAGE progress call that announces it.
            _backgroundMessage = "Generating Daily (Hour by Hour) Report...";
            _backgroundWorker.ReportProgress(1, bwReportMessages.MESSAGE);

            //get daily by hour html template
            try
            {
                // The path comes from the device-specific getDailyHour lookup. If reading it
                // throws for any reason, the embedded HTMLReportMissing page is returned with its
                // "^Report" marker replaced by the report name, so the caller gets a displayable
                // page instead of null.
                dailyHourTemplate = File.ReadAllText(_appConfig.appParameters.reportTemplates.getDailyHour(_appConfig.flowComputerID));
            }
            catch (Exception ex)
            {
                Logger.Logger.Info("Generate Daily (Hour by Hour) Report: " + ex.Message, "Generate Reports");
                Stream strm = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLReportMissing.htm");
                StreamReader sr = new StreamReader(strm);
                return sr.ReadToEnd().Replace("^Report", "Daily (Hour by Hour)");
            }

            regs.Clear();
            regs.Add(RegisterNamesFC.FLOW_EQ_TYPE);
            // FLOW_EQ_TYPE is read first because its value decides whether the template keeps the
            // "^0112" token, and that must be settled before findRegisters scans the template.
            if (readRegisters(regs) == false)
                return null;
            // For any equation type other than 2 the "^0112" marker is deleted, so findRegisters
            // never sees it and nothing is requested or substituted for it.
            if (Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOW_EQ_TYPE.ToString()).valueLive) != 2)
                dailyHourTemplate = dailyHourTemplate.Replace("^0112", "");

            // findRegisters fills param with the group names to read and byteStart with the data
            // replaceRegWithValues later uses to substitute values into this same template text.
            _htmlParse.findRegisters(dailyHourTemplate, ref param, ref byteStart);
            // In uncollected-only mode the user's range is replaced: reading starts at report 1
            // and the count is the device's RPT_DAY_HR_POINTER value, so a pointer of 5 gives
            // reports 1 through 5. A pointer of 0 leaves the day loop empty and the placeholder
            // row is replaced with nothing.
            if (_appConfig.appParameters.historicalReports.getNotCollected)
            {
                regs.Clear();
                regs.Add(RegisterNamesFC.RPT_DAY_HR_POINTER);
                if (readRegisters(regs) == false)
                    return null;

                if (_canceled == true)
                    return null;

                startFrom = 1;
                numberOfReports = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_DAY_HR_POINTER.ToString()).valueLive);
            }

            //write start for report
            if (writeRegister(RegisterNamesFC.RPT_REQUEST_PTR, numberOfReports) == false)
                return null;

            // _canceled is checked after each device exchange, so a cancel takes effect between
            // steps and the generator returns null instead of a half-built report.
            if (_canceled == true)
                return null;

            // read start for report
            param.Add(GroupsFC.UNITS_R.ToString());
            // This variant requests both UNITS_R and UNITS; removeAlreadyReadGroups then filters
            // the combined list before the single readGroups call.
            param.Add(GroupsFC.UNITS.ToString());
            removeAlreadyReadGroups(ref param);
            if (readGroups(param) == false)
                return null;

            if (_canceled == true)
                return null;

            regs.Clear();
            regs.Add(RegisterNamesFC.FLOW_EQ_TYPE);
            regs.Add(RegisterNamesFC.GAS_OR_LIQUID);
            regs.Add(RegisterNamesFC.DAY_START_HOUR);
            // FLOW_EQ_TYPE was already read above and is filtered here along with any other
            // register already in the table.
            removeAlreadyReadRegisters(ref regs);
            if (readRegisters(regs) == false)
                return null;

            if (_canceled == true)
                return null;

            // generating each day
            int increaseP = 0;
            // calculateProgresBarIncreaseOffset returns the per-report step oneP and sets
            // increaseP, which is sent once after the loop; both are computed against
            // MaxReports.dailyHour and the report count.
            int oneP = calculateProgresBarIncreaseOffset(MaxReports.dailyHour,numberOfReports,ref increaseP);
            for (ushort i = 0; i < numberOfReports; i++)
            {
               // A fresh DailyReportHourByHour per day keeps decoding state from carrying over
               // between days.
               DailyReportHourByHour dailyReport = new DailyReportHourByHour(_appConfig);
                // Packet 601 is requested for report number startFrom + i. Convert.ToUInt16 throws
                // OverflowException if that sum exceeds 65535.
                if (readPacketData(Convert.ToUInt16(601), Convert.ToUInt16(startFrom + i), 1) == false)
                    return null;
                dailyReport.setDateAndStartHour();
                // generateFirstPartOfDay returns the pointer for the packet 602 request, so the
                // second read can only happen after the first half is decoded.
                // generateSecondPartOfDay then completes the day from that packet.
                int secondPartPointer = dailyReport.generateFirstPartOfDay();
                delay();
                if (_canceled == true)
                    return null;
                if (readPacketData(Convert.ToUInt16(602),Convert.ToUInt16(secondPartPointer)) == false)
                   return null;

                dailyReport.generateSecondPartOfDay();

                // getHtml appends this day's rows to htmlContent and is handed _cfxV5 and _cfxV8
                // so it can add the matching CFX history.
                dailyReport.getHtml(ref htmlContent, ref _cfxV5, ref _cfxV8);
                delay();
                _backgroundWorker.ReportProgress(oneP, bwReportMessages.INCREASE);

               }

            // add end of report to background
            _backgroundWorker.ReportProgress(increaseP, bwReportMessages.INCREASE);
            // Register markers are filled from the values now in the table, then the empty <tr
            // id="DailyHour"></tr> row is swapped for all gathered day rows. A template without
            // that exact row text would show none of them.
            return _htmlParse.replaceRegWithValues(dailyHourTemplate, byteStart).Replace("<tr id=\"DailyHour\"></tr>", htmlContent);
        }


        #endregion

        #region Generate for others

        /// <summary>
        /// Builds the hour-by-hour report for the other devices. Each day is a single 601 packet
        /// that addDailyHourToHTML unpacks into 24 rows. The template path is always the EChartPlus
        /// dailyByHourReporthPath setting, whatever the device.
        /// </summary>
        private string generateDailyHourReport(AppSettingsClasses.Report report)
        {
            Logger.Logger.Info("Generate Daily (Hour by Hour) Report:  Start from: " + report.startFrom + "   Reports: " + report.numberOfReports, "Generate Reports");

            string dailyHourTemplate = string.Empty; string htmlContent = string.Empty;
            ushort numberOfReports = report.numberOfReports; ushort startFrom = report.startFrom;
            List<string> param = new List<string>();
            List<ushort> byteStart = new List<ushort>();
            List<RegisterNamesFC> regs = new List<RegisterNamesFC>();

            _backgroundMessage = "Generating Daily (Hour by Hour) Report...";
            _backgroundWorker.ReportProgress(1, bwReportMessages.MESSAGE);

            //get daily by hour html template
            try
            {
                dailyHourTemplate = File.ReadAllText(_appConfig.appParameters.reportTemplates.EChartPlus.dailyByHourReporthPath);
            }
            catch (Exception ex)
            {
                Logger.Logger.Info("Generate Daily (Hour by Hour) Report: " + ex.Message, "Generate Reports");
                Stream strm = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLReportMissing.htm");
                StreamReader sr = new StreamReader(strm);
                return sr.ReadToEnd().Replace("^Report", "Daily (Hour by Hour)");
            }

            regs.Clear();
            regs.Add(RegisterNamesFC.FLOW_EQ_TYPE);
            if (readRegisters(regs) == false)
                return null;

            // flowEQType is kept, not just tested, because addDailyHourToHTML uses it for the
            // extension scaling of every row.
            ushort flowEQType = 0;
            if ((flowEQType = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOW_EQ_TYPE.ToString()).valueLive)) != 2)
                dailyHourTemplate = dailyHourTemplate.Replace("^0112", "");
           
            _htmlParse.findRegisters(dailyHourTemplate, ref param, ref byteStart);

            if (_appConfig.appParameters.historicalReports.getNotCollected)
            {
                regs.Clear();
                regs.Add(RegisterNamesFC.RPT_DAY_HR_POINTER);
                if (readRegisters(regs) == false)
                    return null;

                if (_canceled == true)
                    return null;

                startFrom = 1;
                numberOfReports = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_DAY_HR_POINTER.ToString()).valueLive);
            }

            //write start for report
            if (writeRegister(RegisterNamesFC.RPT_REQUEST_PTR, numberOfReports) == false)
                return null;

            if (_canceled == true)
                return null;
            
            // read start for report
            param.Add(GroupsFC.UNITS_R.ToString());
            removeAlreadyReadGroups(ref param);
            if (readGroups(param) == false)
                return null;

            if (_canceled == true)
                return null;

            regs.Clear();
            regs.Add(RegisterNamesFC.FLOW_EQ_TYPE);
           
            // GAS_OR_LIQUID is requested for every device except ELITE.
            if (_appConfig.flowComputerID != FlowComputer.ELITE)
                regs.Add(RegisterNamesFC.GAS_OR_LIQUID);
            regs.Add(RegisterNamesFC.DAY_START_HOUR);
            removeAlreadyReadRegisters(ref regs);
            if (readRegisters(regs) == false)
                return null;

            if (_canceled == true)
                return null;

            // generating each day
            int increaseP = 0;
            int oneP = calculateProgresBarIncreaseOffset(MaxReports.dailyHour, numberOfReports, ref increaseP);
            for (ushort i=0;i < numberOfReports; i++)
            {
                // Unlike the FLOW_PRO variant, one packet per day is enough here and no count
                // argument is passed.
                if (readPacketData(Convert.ToUInt16(601), Convert.ToUInt16(startFrom + i)) == false)
                    return null;
                delay();
                if (_canceled == true)
                    return null;
                // The packet just read must be decoded before the next iteration reads another day
                // into the same PK3 registers. addDailyHourToHTML also sends the oneP progress
                // step itself.
                addDailyHourToHTML(ref htmlContent, flowEQType, oneP);
                // Blocks the background thread a further 30 ms between days, on top of delay().
                System.Threading.Thread.Sleep(30);
            }

            // add end of report to background
            _backgroundWorker.ReportProgress(increaseP, bwReportMessages.INCREASE);
            return _htmlParse.replaceRegWithValues(dailyHourTemplate, byteStart).Replace("<tr id=\"DailyHour\"></tr>", htmlContent);
        }
        #endregion

        /// <summary>
        /// Unpacks one day of hourly records from the PK3 registers and appends 24 table rows to
        /// dailyHourHtml, optionally adding CFX V5/V8 history. Each hour h is packed across three
        /// registers named PK3_0_h, PK3_1_h and PK3_2_h.
        /// </summary>
        private void addDailyHourToHTML(ref string dailyHourHtml, ushort eqType,int increase)
        {
            ushort hour = 23;
            string date = string.Empty;
            string startPK_3 = RegisterNamesFC.PK3_DATE_HR.ToString();
            string PK3_0_0 = RegisterNamesFC.PK3_0_0.ToString();
            string PK3_1_0 = RegisterNamesFC.PK3_1_0.ToString();
            string PK3_2_0 = RegisterNamesFC.PK3_2_0.ToString();
            // Dropping the last character of the enum name "PK3_0_0" leaves the prefix "PK3_0_",
            // and the loop appends the hour index, giving "PK3_0_23" for i = 23.
            PK3_0_0 = PK3_0_0.Remove(PK3_0_0.Length - 1);
            PK3_1_0 = PK3_1_0.Remove(PK3_1_0.Length - 1);
            PK3_2_0 = PK3_2_0.Remove(PK3_2_0.Length - 1);

            int tempValue0 = 0;
            int tempValue1 = 0;
            int tempValue2 = 0;
            decimal dayAndHourlyTotal = 0;
            decimal avgFlow = 0;
            decimal avgExtension = 0;
            decimal avgPrssue_Plus_Base = 0;
            decimal avgDif = 0;
            decimal avgTemperature = 0;


          

            //start for 23-th hour
            uint  dateData = (Convert.ToUInt32(_appConfig.modbusTableFunctions.getElement(startPK_3).valueLive) & 0xFFFFFF00) >> 8;
            // The low byte of the date register is the hour the row labels count down from. The
            // bits above it, isolated just before, are printed as the date digits.
            int startHour = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(startPK_3).valueLive) & 0x000000FF;
            var IntegerPart = string.Format("{0:000000}",  dateData);
            // The date bits are padded to six digits and split as MMDDYY with "20" prefixed to the
            // year, so 31524 becomes "031524" and then "03/15/2024".
            date = IntegerPart.Substring(0, 2) + "/" + IntegerPart.Substring(2, 2) + "/20" + IntegerPart.Substring(4, 2);

            //cfx   current date before subtraction 24 hour for drow columns
            string dateForCFX = addDay(date);

            // Hours run from index 23 down to 0. startHour is decremented before each row, and
            // rows start dated one day after date. When startHour drops below 0, the row date
            // falls back to date and the hour restarts at 23. With startHour 2 and 03/15/2024,
            // i=23 gives 03/16/2024 hour 01, i=22 hour 00, i=21 03/15/2024 hour 23, ending with
            // hour 02 at i=0.
            for (int i = hour; i > -1; i--)
            {
                startHour--;
                if (startHour < 0)
                {
                    dateForCFX = date;
                    startHour = hour;
                }

                // The three registers of hour i are read from the table filled by the preceding
                // packet read.
                tempValue0 = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(PK3_0_0 + i.ToString()).valueLive);
                tempValue1 = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(PK3_1_0 + i.ToString()).valueLive);
                tempValue2 = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(PK3_2_0 + i.ToString()).valueLive);

                //for first column
                avgFlow = (tempValue0 & 0xFF000000) >> 24;

                //for second column
                dayAndHourlyTotal = (tempValue0 & 0x00FFFF00) >> 8;

                //third column
                avgDif = (tempValue0 & 0x000000FF) << 4;
                // The third column is a 12-bit value split over two registers. The low 8 bits of
                // tempValue0 form its high part and the top 4 bits of tempValue1 its low part, so
                // 0x12 and 0x3 give 0x123 = 291, shown as 29.1000. The masks are uint literals, so
                // these and-operations run in long and stay non-negative even when bit 31 is set.
                avgDif = Convert.ToInt32(avgDif) | ((tempValue1 & 0xF0000000) >> 28);

                //fourth column
                avgTemperature = (tempValue1 & 0x0FFF0000) >> 16;
                // Temperature is the 12-bit field in bits 16–27 and may be negative, so
                // checkIsNegative sign-extends it before it is divided by 10.
                avgTemperature = checkIsNegative(avgTemperature);
               
                //fivth column
                avgPrssue_Plus_Base = (tempValue1 & 0x0000FFF0) >> 4;

                //sixth column
                avgExtension = (tempValue1 & 0x0000000F) << 16;
                // The extension joins bits 0–3 of tempValue1, moved to bits 16–19, with tempValue2
                // as read, so 0x2 and 0x0010 give 0x20010 = 131088.
                avgExtension = Convert.ToInt32(avgExtension) | tempValue2;


                dailyHourHtml += "<tr>\n";
                dailyHourHtml += "<td width=\"50\"><div align=\"center\">" + dateForCFX + "</div></td>\n";
                dailyHourHtml += "<td width=\"50\"><div align=\"center\">" + startHour.ToString("00")  + "</div></td>\n";
                // Flow is divided by 100, total, differential and temperature by 10, and pressure
                // is shown unscaled. An avgFlow of 150 prints as "1.50".
                dailyHourHtml += "<td width=\"50\"><div align=\"right\">" + (avgFlow / 100).ToString("0.00") + "</div></td>\n";
                dailyHourHtml += "<td width=\"50\"><div align=\"right\">" + (dayAndHourlyTotal / 10).ToString("0.0") + "</div></td>\n";
                dailyHourHtml += "<td width=\"50\"><div align=\"right\">" + (avgDif / 10).ToString("0.0000") + "</div></td>\n";
                dailyHourHtml += "<td width=\"50\"><div align=\"right\">" + (avgTemperature / 10).ToString("0.0") + "</div></td>\n";
                dailyHourHtml += "<td width=\"50\"><div align=\"right\">" + avgPrssue_Plus_Base.ToString("0.0") + "</div></td>\n";
                // The extension divisor depends on the equation type: 10 when eqType is 2,
                // otherwise 100. The value 131088 therefore prints as 13108.8000 or 1310.8800.
                if (eqType == 2)
                dailyHourHtml += "<td width=\"50\"><div align=\"right\">" + (avgExtension / 10).ToString("0.0000") + "</div></td>\n";
                else
                 dailyHourHtml += "<td width=\"50\"><div align=\"right\">" + (avgExtension / 100).ToString("0.0000") + "</div></td>\n";
                dailyHourHtml += "</tr>\n";


              
                // With CFX V5 output on, every hourly row is also recorded as a history entry with
                // the same date and hour. Pressure here is the row value plus the MH_ATPRESS
                // register's string value converted to float, and the extension is always divided
                // by 100.
                if (_appConfig.appParameters.historicalReports.cfxFormat)
                {

                    CFXV5HistoryType1 historyCFX = new CFXV5HistoryType1();
                    // The hour is padded to eight characters for the CFX date, so hour 5 becomes
                    // "05:00:00".
                    historyCFX.when = CFXGenerator.CFXHelper.ConvertToCFXDate(dateForCFX, (startHour.ToString() + ":00:00").ToString().PadLeft(8, '0'));
                    historyCFX.flowTime = Convert.ToSingle(avgFlow / 100);
                    historyCFX.avgDiffOrPuls = Convert.ToSingle(avgDif / 10);
                    historyCFX.avgPressure = Convert.ToSingle(avgPrssue_Plus_Base) + Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_ATPRESS.ToString()).valueStringLive);
                    historyCFX.avgTemperature = Convert.ToSingle(avgTemperature / 10);
                    historyCFX.avgExtension = Convert.ToSingle(avgExtension / 100);
                    historyCFX.totalVolume = Convert.ToSingle(dayAndHourlyTotal / 10);

                    _cfxV5.AddHistory(historyCFX);
                }

                if (_appConfig.appParameters.historicalReports.cfxV8Format)
                {
                    // The V8 record mirrors the V5 one, except FlowTime is an integer.
                    // Convert.ToInt32 rounds avgFlow/100 to the nearest whole number with ties to
                    // even, so 1.50 becomes 2 and 0.50 becomes 0.
                    CFXGenerator.V8.CFXV8HistoryType1 historyCFX = new CFXGenerator.V8.CFXV8HistoryType1();
                    historyCFX.TimeStamp = CFXGenerator.CFXHelper.ConvertToCFXDate(dateForCFX, (startHour.ToString() + ":00:00").ToString().PadLeft(8, '0'));
                    historyCFX.FlowTime = Convert.ToInt32(avgFlow / 100);
                    historyCFX.DifferentialPressurePulses = Convert.ToSingle(avgDif / 10);
                    historyCFX.Pressure = Convert.ToSingle(avgPrssue_Plus_Base) + Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_ATPRESS.ToString()).valueStringLive);
                    historyCFX.Temperature = Convert.ToSingle(avgTemperature / 10);
                    historyCFX.ExtensionRawVolumeRawMass = Convert.ToSingle(avgExtension / 100);
                    historyCFX.Volume = Convert.ToSingle(dayAndHourlyTotal / 10);
                    _cfxV8.AddHistory(historyCFX);
                }

              

            }

            //add one day to report
            _backgroundWorker.ReportProgress(increase, bwReportMessages.INCREASE);
        }

        /// <summary>
        /// Returns the day after a "MM/dd/yyyy" date in the same format, rolling months and years:
        /// "02/28/2024" gives "02/29/2024" and "12/31/2023" gives "01/01/2024".
        /// </summary>
        private string addDay(string date)
        {
            try
            {
                // The string is read as month/day/year regardless of the current culture. If it
                // cannot be parsed, it is returned unchanged rather than throwing.
                DateTime d = DateTime.ParseExact(date, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                d = d.AddDays(1);
                return d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return date;
            }
        }

        /// <summary>
        /// Sign-extends a 12-bit two's-complement value. When bit 11 is set, OR-ing with -4096
        /// fills every higher bit, so 4095 (0xFFF) becomes -1 and 2048 (0x800) becomes -2048, while
        /// 2047 is returned unchanged.
        /// </summary>
        private decimal checkIsNegative(decimal temperature)
        {
            decimal value = -4096;
            decimal ret = temperature;

            if (((int)temperature & 0x00000800) == 0x0000800)
            {
                ret = ((int)value | (int)temperature);
            }
            return ret;

        }
        #endregion

        #region Generate Daily

        /// <summary>
        /// The five EChart-family devices share one daily total generator and EPLUS_TS has its own.
        /// Any other device gets null, the same value the generators return on failure.
        /// </summary>
        private string generateDailyReport(AppSettingsClasses.Report report)
        {

            switch (_appConfig.flowComputerID)
            {
                
                  case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    return generateDailyReportEChartFamily(report);
                case  FlowComputer.EPLUS_TS:
                    return generateDailyReportEPlusTS(report);
                default:
                    return null;
            }
     }

        /// <summary>
        /// Builds the EPLUS_TS daily totals with no request-pointer write and no uncollected-only
        /// mode. For each report the day number is written to CAPTURE_HDAY_REQUEST, every group the
        /// template names is read again and a filled copy of the whole template is appended. The
        /// result is those copies joined together.
        /// </summary>
        private string generateDailyReportEPlusTS(AppSettingsClasses.Report report)
        {
          
                Logger.Logger.Info("Generate Daily Total Report EPlusTS:  Start from: " + report.startFrom + "   Reports: " + report.numberOfReports, "Generate Reports");

                string dailyTemplate = string.Empty; string htmlContent = string.Empty;
                ushort numberOfReports = report.numberOfReports; ushort startFrom = report.startFrom;
                List<string> param = new List<string>();
                List<ushort> byteStart = new List<ushort>();
                List<RegisterNamesFC> regs = new List<RegisterNamesFC>();

                _backgroundMessage = "Generating Daily Report...";
                _backgroundWorker.ReportProgress(1, bwReportMessages.MESSAGE);

                //get daily total html template
                try
                {
                    dailyTemplate = File.ReadAllText(_appConfig.appParameters.reportTemplates.getDailyTotal(_appConfig.flowComputerID));
                }
                catch (Exception ex)
                {
                    Logger.Logger.Info("Generate Daily Total Report EPlusTS: " + ex.Message, "Generate Reports");
                    Stream strm = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLReportMissing.htm");
                    StreamReader sr = new StreamReader(strm);
                    return sr.ReadToEnd().Replace("^Report", "Daily");
                }


               
                param.Clear();
                _htmlParse.findRegisters(dailyTemplate, ref param, ref byteStart);

                if (_canceled == true)
                    return null;

                int increaseP = 0;
                int oneP = calculateProgresBarIncreaseOffset(MaxReports.dailyTotal, numberOfReports, ref increaseP);

                for (ushort i = 0; i < numberOfReports; i++)
                {
                    // Selecting the day by register write comes first, and delay() separates it
                    // from the read that returns that day's values.
                    if (writeRegister(RegisterNamesFC.CAPTURE_HDAY_REQUEST, Convert.ToUInt16(startFrom + i)) == false)
                        return null;
                    if (_canceled == true)
                        return null;
                    delay();
                    if (readGroups(param) == false)
                        return null;

                    if (_canceled == true)
                        return null;
                    // The whole template is filled each time, so each day adds one complete copy
                    // of the template.
                    htmlContent += _htmlParse.replaceRegWithValues(dailyTemplate, byteStart);
                    _backgroundWorker.ReportProgress(oneP, bwReportMessages.INCREASE);

                }

                // add end of report to background
                _backgroundWorker.ReportProgress(increaseP, bwReportMessages.INCREASE);
                return htmlContent;
            
        }

        /// <summary>
        /// Builds the daily totals for the EChart family. Groups named by the template are read
        /// once before the loop; after that each day rereads only HISTORICAL_DAILY_MONTH, plus
        /// HISTORY2 on ECHART_PLUS and FLOW_PRO, and appends a filled copy of the template.
        /// </summary>
        private string generateDailyReportEChartFamily(AppSettingsClasses.Report report)
        {
           
           Logger.Logger.Info("Generate Daly Total Report:  Start from: " + report.startFrom + "   Reports: " + report.numberOfReports, "Generate Reports");

            string dailyTemplate = string.Empty; string htmlContent = string.Empty;
            ushort numberOfReports = report.numberOfReports; ushort startFrom = report.startFrom;
            List<string> param = new List<string>();
            List<ushort> byteStart = new List<ushort>();
            List<RegisterNamesFC> regs = new List<RegisterNamesFC>();

            _backgroundMessage = "Generating Daily Report...";
            _backgroundWorker.ReportProgress(1, bwReportMessages.MESSAGE);

            //get daily total html template
            try
            {
                dailyTemplate = File.ReadAllText(_appConfig.appParameters.reportTemplates.getDailyTotal(_appConfig.flowComputerID));
            }
            catch (Exception ex)
            {
                Logger.Logger.Info("Generate Daily Total Report: " + ex.Message, "Generate Reports");
                Stream strm = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLReportMissing.htm");
                StreamReader sr = new StreamReader(strm);
                return sr.ReadToEnd().Replace("^Report", "Daily");
            }

            _htmlParse.findRegisters(dailyTemplate, ref param, ref byteStart);

            if (_appConfig.appParameters.historicalReports.getNotCollected)
            {
                regs.Clear();
                regs.Add(RegisterNamesFC.RPT_DAY_POINTER);
                if (readRegisters(regs) == false)
                    return null;

                if (_canceled == true)
                    return null;

                startFrom = 1;
                numberOfReports = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_DAY_POINTER.ToString()).valueLive);
                // Unlike the hour-by-hour reports, a pointer of 0 here returns the embedded
                // no-data page rather than an empty result.
                if (numberOfReports == 0)
                {
                    Stream strm = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLNoDataForReport.htm");
                    StreamReader sr = new StreamReader(strm);
                    return sr.ReadToEnd().Replace("^Report", "Daily");
                }
            }
            //write start for report
            if (writeRegister(RegisterNamesFC.RPT_REQUEST_PTR, numberOfReports) == false)
                return null;

            if (_canceled == true)
                return null;

            param.Add(GroupsFC.UNITS_R.ToString());
            // ECHART_PLUS also needs the ANALOG_TAGS and MULTI_VAR_TAGS groups, which are read
            // once together with the units.
            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
            {
                param.Add(GroupsFC.ANALOG_TAGS.ToString());
                param.Add(GroupsFC.MULTI_VAR_TAGS.ToString());
            }
            removeAlreadyReadGroups(ref param);

            // read start for report
            if (readGroups(param) == false)
                return null;
            if (_canceled == true)
                return null;


            int increaseP = 0;
            int oneP = calculateProgresBarIncreaseOffset(MaxReports.dailyTotal, numberOfReports,ref increaseP);

            for (ushort i = 0; i < numberOfReports; i++)
            {
                if (writeRegister(RegisterNamesFC.CAPTURE_HDAY_REQUEST, Convert.ToUInt16(startFrom + i)) == false)
                    return null;
                if (_canceled == true)
                    return null;
                // param is reused for the per-day reads. Template values from groups outside the
                // history groups keep what was read before the loop for every day.
                param.Clear();
                param.Add(GroupsFC.HISTORICAL_DAILY_MONTH.ToString());
                if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                    param.Add(GroupsFC.HISTORY2.ToString());

                delay();
                if (readGroups(param) == false)
                    return null;

                if (_canceled == true)
                    return null;
                htmlContent += _htmlParse.replaceRegWithValues(dailyTemplate, byteStart);
                _backgroundWorker.ReportProgress(oneP, bwReportMessages.INCREASE);
            }
            
            // add end of report to background
            _backgroundWorker.ReportProgress(increaseP, bwReportMessages.INCREASE);
            return htmlContent;
        }

        #endregion

        #region Generate Month

        /// <summary>
        /// Builds the month totals by the same pattern as the EChart daily report. It uses
        /// CAPTURE_HMONTH_REQUEST and RPT_MONTH_POINTER, also reads DATE_TIME and BASE_PRESSURE,
        /// and calls updatePointer before the loop. In PRIRONOR format the per-month work goes to
        /// createPRIRONORMonthTotalReport instead of the template.
        /// </summary>
        private string generateMonthReport(AppSettingsClasses.Report report)
        {

            Logger.Logger.Info("Generate Month Total Report:  Start from: " + report.startFrom + "   Reports: " + report.numberOfReports, "Generate Reports");

            string monthTemplate = string.Empty; string htmlContent = string.Empty;
            ushort numberOfReports = report.numberOfReports; ushort startFrom = report.startFrom;
           
            List<string> param = new List<string>();
            List<ushort> byteStart = new List<ushort>();
            List<RegisterNamesFC> regs = new List<RegisterNamesFC>();

            _backgroundMessage = "Generating";
            // In PRIRONOR format no template is loaded, monthTemplate stays empty and the rows are built
            // by createPRIRONORMonthTotalReport, so the value returned here is only the text gathered
            // in htmlContent.
            if (_appConfig.appParameters.historicalReports.PRIRONORFormat)
                _backgroundMessage += " PRIRONOR Month Report...";
            else
                _backgroundMessage += " Month Report...";
            _backgroundWorker.ReportProgress(1, bwReportMessages.MESSAGE);



            //get month total html template
            if (!_appConfig.appParameters.historicalReports.PRIRONORFormat)
            {
                try
                {
                    monthTemplate = File.ReadAllText(_appConfig.appParameters.reportTemplates.getMonthTotal(_appConfig.flowComputerID));
                }
                catch (Exception ex)
                {
                    Logger.Logger.Info("Generate Month Total Report: " + ex.Message, "Generate Reports");
                    Stream strm = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLReportMissing.htm");
                    StreamReader sr = new StreamReader(strm);
                    return sr.ReadToEnd().Replace("^Report", "Month");
                }
                
                
            }

            // The uncollected-only mode is ignored in PRIRONOR format, so the range chosen by the user
            // is always used there.
            if (_appConfig.appParameters.historicalReports.getNotCollected && !_appConfig.appParameters.historicalReports.PRIRONORFormat)
            {
                regs.Clear();
                regs.Add(RegisterNamesFC.RPT_MONTH_POINTER);
                if (readRegisters(regs) == false)
                    return null;

                if (_canceled == true)
                    return null;

                startFrom = 1;
                numberOfReports = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_MONTH_POINTER.ToString()).valueLive);
                if (numberOfReports == 0)
                {
                    Stream strm = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLNoDataForReport.htm");
                    StreamReader sr = new StreamReader(strm);
                    // An empty month pointer returns the embedded no-data page, with "^Report"
                    // replaced by the name text given here.
                    return sr.ReadToEnd().Replace("^Report", "Montly");
                }
            }
            
            
            // read start for report
            _htmlParse.findRegisters(monthTemplate, ref param, ref byteStart);

            param.Add(GroupsFC.UNITS_R.ToString());
            param.Add(GroupsFC.DATE_TIME.ToString());
            removeAlreadyReadGroups(ref param);

            if (readGroups(param) == false)
                return null;

            if (_canceled == true)
                return null;

            // BASE_PRESSURE is read and updatePointer must succeed before the first month is
            // captured; either failing returns null.
            regs.Clear();
            regs.Add(RegisterNamesFC.BASE_PRESSURE);
            if (readRegisters(regs) == false)
                return null;
             if (updatePointer(numberOfReports) == false)
                 return null;

            int increaseP = 0;
            int oneP = calculateProgresBarIncreaseOffset(MaxReports.monthTotal, numberOfReports,ref increaseP);

            for (ushort i = 0; i < numberOfReports; i++)
            {
                // Each month is selected by writing startFrom + i, and the ushort conversion
                // throws if that sum exceeds 65535.
                if (writeRegister(RegisterNamesFC.CAPTURE_HMONTH_REQUEST, Convert.ToUInt16(startFrom + i)) == false)
                    return null;
                if (_canceled == true)
                    return null;
                param.Clear();
                param.Add(GroupsFC.HISTORICAL_DAILY_MONTH.ToString());
                
                if (readGroups(param) == false)
                    return null;

                if (_canceled == true)
                    return null;
                // The PRIRONOR branch adds nothing to htmlContent here, so only the non-PRIRONOR
                // branch grows the returned text.
                if (_appConfig.appParameters.historicalReports.PRIRONORFormat)
                    createPRIRONORMonthTotalReport(startFrom);
                else
                    htmlContent += _htmlParse.replaceRegWithValues(monthTemplate, byteStart);
                _backgroundWorker.ReportProgress(oneP, bwReportMessages.INCREASE);
            }

            // add end of report to background
            _backgroundWorker.ReportProgress(increaseP, bwReportMessages.INCREASE);
            return htmlContent;
        }

        #endregion
  }
}
