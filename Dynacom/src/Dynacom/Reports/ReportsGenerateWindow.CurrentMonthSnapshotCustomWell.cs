/*
 * Builds HTML report content for the ReportsGenerateWindow from flow computer data read over
 * Modbus. It produces a current-month daily history table, a snapshot report and a well report
 * filled from HTML templates, and a custom data table built from 120 packets. Each generator loads
 * data through the wrapper methods at the end (readGroups, readRegisters, readPacketData,
 * writeRegister), then picks values out of _appConfig.modbusTableFunctions with
 * getElement(...).valueLive or valueStringLive. When a wrapper fails it sets _backgroundMessage
 * and sends an ERROR progress report, and the generator returns null. The shared _canceled flag is
 * set by the Cancel button or a refused window close and is checked between device steps, so a
 * running generator returns null soon after a cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.IO.Ports;
using System.Globalization;
using Dynacom.BasicClasses;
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
        /// <summary>
        /// Builds the HTML rows of the current-month daily history, one row per record dated in the
        /// system month and year, followed by a TOTAL/AVG row. It also queues the same days for the
        /// CFX V5, CFX V8 and PRIRONOR exports when those are enabled. It returns null when days is
        /// null, when any Modbus read fails, or when the user cancels.
        /// </summary>
        private string currentMonth(ushort eqType)
        {
            // Filled by daysOfMonth through ref; it is the number of records the loop below reads,
            // and 0 means only the empty TOTAL/AVG row is built.
            ushort numberOfReports = 0;                    
            // Slot number of the next record to read; the loop reads from it and walks downwards.
            ushort pointer = Convert.ToUInt16(0);
            String returnString = string.Empty;            
            // The returned month text later gets the day inserted at index 3 to form the CFX and
            // PRIRONOR dates; a null result skips everything and the method returns null.
            String days = daysOfMonth(ref numberOfReports, 3);
            List<RegisterNamesFC> list = new List<RegisterNamesFC>();
            if (days != null)
            {
                string day = string.Empty;
                string date = string.Empty;
                // These per-record values live outside the loop, so a record whose conversions
                // fail keeps the values left by the record before it.
                float netTot = 0;
                float vol = 0;
                float tot_gross = 0;
                float mass = 0;
                float Temp = 0;
                float Press = 0;
                float FT = 0;
                float totNetTot = 0;
                float totVol = 0;
                float totTot_gross = 0;
                float totmass = 0;
                float totTemp = 0;
                float totPress = 0;
                float totFT = 0;
                // Number of records with non-zero flow time; it is the divisor for the averaged
                // columns in the TOTAL/AVG row.
                ushort totacc = 0;


                // The current-month pointer register is read first because its value gives the
                // slot where the loop starts.
                list.Add(RegisterNamesFC.CURR_MONTH_POINTER);
                if (!readRegisters(list)) return null;
                pointer = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURR_MONTH_POINTER.ToString()).valueLive);                
                
                if (_canceled) return null;

                // Packet 703 is read once at slot 1 before the loop; a failure here returns null
                // like the reads inside the loop.
                if (!readPacketData(Convert.ToUInt16(703), Convert.ToUInt16(1)))
                    return null;

                // numOfProgresStep is the remainder of 31 divided by the record count and is
                // reported after the loop: 10 records give 1, 20 give 11, 31 give 0.
                int numOfProgresStep = 0;
                if (numberOfReports > 0)
                {
                    numOfProgresStep = 31 % numberOfReports;
                }

                // With no records the whole 31 progress steps are reported here instead.
                if (numberOfReports == 0)
                    _backgroundWorker.ReportProgress(31, bwReportMessages.INCREASE);


                for (int i = 0; i < numberOfReports; i++)
                {                    
                    // Post-decrement: the read uses the current slot and the next pass uses the
                    // one below, e.g. pointer 2 reads slot 2, then slot 1.
                    if (!readPacketData(Convert.ToUInt16(703), pointer--))
                        return null;

                    if (_canceled) return null;

                    // Slots run 1 to 64; after slot 1 is read the pointer becomes 0 and is wrapped
                    // to 64, so the next read takes slot 64.
                    if (pointer == 0) pointer = 64;

                    // Any conversion error is swallowed, so the field that failed and those after
                    // it keep the previous record's values, or 0 and empty text on the first pass.
                    try
                    {
                        // The values below are taken from the table right after the packet for
                        // this slot was read.
                        date = convertToDate(out day);
                        netTot = Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURR_MONTH_NET_TOTAL.ToString()).valueLive);
                        vol = Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURR_MONTH_ENEGRY.ToString()).valueLive);

                        // eqType 2 fills the fifth column and the CFX extension with the gross
                        // total; every other type uses the average DP extension register.
                        if (eqType == 2)
                        {
                            tot_gross = Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURR_MONTH_GROSS_TOTAL.ToString()).valueLive);
                        }
                        else
                        {
                            tot_gross = Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURR_MONTH_AVG_DPEXP.ToString()).valueLive);
                        }
                        mass = Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURR_MONTH_AVG_DP.ToString()).valueLive);
                        Temp = Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURR_MONTH_AVG_TF.ToString()).valueLive);
                        Press = Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURR_MONTH_AVG_PF.ToString()).valueLive);
                        FT = Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURR_MONTH_FLOWTIME.ToString()).valueLive);
                    }
                    catch (Exception)
                    {
                    }

                    

                    // Only records whose month and year match the device's SYSTEM_DATE give a row,
                    // totals, exports and a progress step; other records are read and dropped.
                    if (checkIsValidMonthCurrentMonth())
                    {
                        returnString += "<tr>\n";
                        returnString += "<td width=\"66\"><div align=\"right\">" + date + "</div></td>\n";
                        returnString += "<td width=\"85\"><div align=\"center\">" + day + "</div></td>\n";
                        returnString += "<td width=\"66\"><div align=\"right\">" + netTot.ToString("0.#") + "</div></td>\n";
                        returnString += "<td width=\"66\"><div align=\"right\">" + vol.ToString("0.#") + "</div></td>\n";
                        returnString += "<td width=\"66\"><div align=\"right\">" + tot_gross.ToString("0.####") + "</div></td>\n";
                        returnString += "<td width=\"66\"><div align=\"right\">" + mass.ToString("0.####") + "</div></td>\n";
                        returnString += "<td width=\"66\"><div align=\"right\">" + Temp.ToString("0.##") + "</div></td>\n";
                        returnString += "<td width=\"66\"><div align=\"right\">" + Press.ToString("0.##") + "</div></td>\n";
                        returnString += "<td width=\"66\"><div align=\"right\">" + FT.ToString("0.#") + "</div></td>\n";
                        returnString += "</tr>\n";

                        // Only days with flow time count toward the totals and totacc, so a day
                        // with no flow still shows its row but does not pull the averages down.
                        if (FT != 0)
                        {
                            totNetTot += netTot;
                            totVol += vol;
                            totTot_gross += tot_gross;
                            totmass += mass;
                            totTemp += Temp;
                            totPress += Press;
                            totFT += FT;

                            totacc++;
                        }
                        
                        //Generate CFXV5 historical
                        if (_appConfig.appParameters.historicalReports.cfxFormat && day != "00")
                        {                            
                            CFXV5HistoryType1 cfxHistory = new CFXV5HistoryType1();
                                // days.Insert(3, day + "/") puts the day after the first three
                                // characters; with days "03/2024" and day "15" the date becomes
                                // "03/15/2024", at midnight.
                                cfxHistory.when                 = CFXGenerator.CFXHelper.ConvertToCFXDate(days.Insert(3, day + "/"), "00:00:00");
                                cfxHistory.flowTime             = Convert.ToSingle(FT);
                                cfxHistory.avgDiffOrPuls        = Convert.ToSingle(mass);
                                // The CFX exports add the MH_ATPRESS value to the averaged
                                // pressure. The PRIRONOR GaugePressure below uses Press without it.
                                cfxHistory.avgPressure              = Convert.ToSingle(Press) + Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_ATPRESS.ToString()).valueStringLive);
                                cfxHistory.avgTemperature       = Convert.ToSingle(Temp);
                                cfxHistory.avgExtension         = Convert.ToSingle(tot_gross);
                                cfxHistory.totalVolume          = Convert.ToSingle(netTot);
                            
                            _cfxV5.AddHistory(cfxHistory);
                        }

                        //Generate CFXV8.1.0 historical
                        if (_appConfig.appParameters.historicalReports.cfxV8Format && day != "00")
                        {                            
                            CFXV8HistoryType1 cfxHistory = new CFXV8HistoryType1();
                                cfxHistory.TimeStamp                            = CFXGenerator.CFXHelper.ConvertToCFXDate(days.Insert(3, day + "/"), "00:00:00");
                                // Convert.ToInt32 rounds the float flow time to the nearest whole
                                // number, halves going to the even one, so 12.5 becomes 12.
                                cfxHistory.FlowTime                             = Convert.ToInt32(FT);
                                cfxHistory.DifferentialPressurePulses           = Convert.ToSingle(mass);
                                // Same pressure sum as the V5 record above, so both CFX exports
                                // carry the same pressure.
                                cfxHistory.Pressure                             = Convert.ToSingle(Press) + Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_ATPRESS.ToString()).valueStringLive);
                                cfxHistory.Temperature                          = Convert.ToSingle(Temp);
                                cfxHistory.ExtensionRawVolumeRawMass            = Convert.ToSingle(tot_gross);
                                cfxHistory.Volume = Convert.ToSingle(netTot);
                            
                            _cfxV8.AddHistory(cfxHistory);
                        }

                        //Generate PRIRONOR default report
                        if (_appConfig.appParameters.historicalReports.PRIRONORFormat && _appConfig.appParameters.historicalReports.PGASdetail == 1 && day != "00")
                        {
                            PRIRONORVolumeDefinition report = new PRIRONORVolumeDefinition();
                            report.MeterId = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_NAME.ToString()).valueStringLive;
                            // SampleDateStart keeps the month/day/year text, while SampleDateEnd
                            // is the next calendar day written by ToShortDateString in the current
                            // culture, e.g. 03/31/2024 rolls over to the first of April.
                            report.SampleDateStart = days.Insert(3, day + "/");
                            // The inserted date is parsed as month/day/year, whatever the
                            // machine's date order.
                            report.SampleDateEnd = DateTime.ParseExact(report.SampleDateStart, "MM/dd/yyyy", CultureInfo.InvariantCulture).AddDays(1).ToShortDateString();
                            // These fields use the default float ToString, not the rounded formats
                            // used in the HTML table.
                            report.MinutesFlowingTime = FT.ToString();
                            report.EFMVolume = netTot.ToString();
                            report.EFMEnergy = vol.ToString();
                            report.FlowExtention = tot_gross.ToString();
                            report.DiffPressure = mass.ToString();
                            report.GaugePressure = Press.ToString();
                            report.TemperatureDegress_F = Temp.ToString();
                            report.N2_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_N2.ToString()).valueStringLive;
                            report.CO2_Mol = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_CO2.ToString()).valueStringLive;
                            report.Gravity = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_SG.ToString()).valueStringLive;
                            report.Energy_Factor = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_HV.ToString()).valueStringLive;
                            report.BasePress = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PK2_BPRESS.ToString()).valueStringLive;

                            _prironor.AddPRIRONORVolumeDefinition(report);
                        }
                        
                        // One progress step for each record that passed the month check.
                        _backgroundWorker.ReportProgress(Convert.ToInt32(1), bwReportMessages.INCREASE);
                    }

                    
                }


                // A divisor of 1 when no day had flow time keeps the averages at 0 instead of
                // dividing by zero.
                if (totacc == 0) totacc = 1;

                // Net total, the energy column and flow time are sums; the fifth to eighth columns
                // are averages over flowing days, e.g. temperatures 60 and 70 on two flowing days
                // show 65.
                returnString += "<tr>\n";
                returnString += "<td width=\"66\"><div align=\"right\"><b>TOTAL/AVG</b></div></td>\n";
                returnString += "<td width=\"85\"><div align=\"center\"></div></td>\n";
                returnString += "<td width=\"66\"><div align=\"right\">" + totNetTot.ToString("0.#") + "</div></td>\n";
                returnString += "<td width=\"66\"><div align=\"right\">" + totVol.ToString("0.#") + "</div></td>\n";
                returnString += "<td width=\"66\"><div align=\"right\">" + (totTot_gross / totacc).ToString("0.####") + "</div></td>\n";
                returnString += "<td width=\"66\"><div align=\"right\">" + (totmass / totacc).ToString("0.####") + "</div></td>\n";
                returnString += "<td width=\"66\"><div align=\"right\">" + (totTemp / totacc).ToString("0.##") + "</div></td>\n";
                returnString += "<td width=\"66\"><div align=\"right\">" + (totPress / totacc).ToString("0.##") + "</div></td>\n";
                returnString += "<td width=\"66\"><div align=\"right\">" + totFT.ToString("0.#") + "</div></td>\n";                
                returnString += "</tr>\n";

                // Adds the remainder step worked out before the loop.
                _backgroundWorker.ReportProgress(Convert.ToInt32(numOfProgresStep), bwReportMessages.INCREASE);
                return returnString;
            }
            return null;
        }

        /// <summary>
        /// Turns the CURR_MONTH_DATE text into "MM/20YY" and returns the two day digits in day. It
        /// drops the last five characters and pads the rest to six digits read as month, day, year:
        /// "3152412345" leaves "31524", padded to "031524", giving "03/2024" and day "15". Text
        /// shorter than five characters makes Substring throw, which currentMonth's try block
        /// absorbs.
        /// </summary>
        private string convertToDate(out string day)
        {
            string date = String.Empty;

            date = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURR_MONTH_DATE.ToString()).valueStringLive;
            date = date.Substring(0, date.Length - 5);
            date = date.PadLeft(6, '0');

            day = date.Substring(2, 2);

            return date.Substring(0, 2) + "/20" + date.Substring(4, 2);            
        }

        /// <summary>
        /// Parses CURR_MONTH_DATE as convertToDate does, so readedDay holds the record's first two
        /// digits (the month position there). It compares those digits and the 20-prefixed year
        /// with the first two characters and characters 6 to 9 of SYSTEM_DATE. A record "031524..."
        /// against a system date "03/20/2024" gives "03" and "2024" on both sides, so it returns
        /// true. It runs outside currentMonth's try block, so text too short for Substring throws
        /// to the caller.
        /// </summary>
        private bool checkIsValidMonthCurrentMonth()
        {            
            string readedMonth = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CURR_MONTH_DATE.ToString()).valueStringLive;
            string systemDate = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.SYSTEM_DATE.ToString()).valueStringLive;

            readedMonth = readedMonth.Substring(0,readedMonth.Length-5);
            readedMonth = readedMonth.PadLeft(6, '0');
            
            string readedDay = readedMonth.Substring(0,2);
            string readedYear = "20"+readedMonth.Substring(4,2);
            string sysDay = systemDate.Substring(0, 2);
            string sysYear = systemDate.Substring(6, 4);

            if (readedYear == sysYear && readedDay == sysDay)
                return true;
            else
                return false;
        }

        #region Reports Generators
        /// <summary>
        /// Fills the snapshot template for the current flow computer with live register values.
        /// </summary>
        private String generateSnapshotReport(Dynacom.AppSettingsClasses.Report report)
        {
            Logger.Logger.Info("Generate Snapshot Report:", "Generate Reports");

            String HTMLSource = String.Empty;
            String HTMLReturn = String.Empty;            

            ushort numberOfReports = report.numberOfReports;
            ushort startFrom = report.startFrom;

            List<String> groupsToRead = new List<string>();
            List<ushort> adressToRead = new List<ushort>();
            List<RegisterNamesFC> registersToRead = new List<RegisterNamesFC>();

            _backgroundMessage = "Generating Snapshot Report...";
            _backgroundWorker.ReportProgress(Convert.ToInt32(1), bwReportMessages.MESSAGE);
            try
            {
                // The template path depends on the flow computer ID. Any read failure is logged
                // and answered with the embedded missing-report page, its ^Report placeholder set
                // to Snapshot, rather than null.
                HTMLSource = System.IO.File.ReadAllText(_appConfig.appParameters.reportTemplates.getSnapshot(_appConfig.flowComputerID));
            }
            catch (Exception exp)
            {
                Logger.Logger.Info("Generate Snapshot Report: " + exp.Message, "GenerateReports");
                // The embedded page is returned as the report text, so the caller gets a readable
                // page instead of an error.
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLReportMissing.htm");
                System.IO.StreamReader streamReader = new System.IO.StreamReader(stream);
                return streamReader.ReadToEnd().Replace("^Report","Snapshot");
            }
            
            // findRegisters fills groupsToRead and adressToRead from the template markers. The
            // three fixed groups are added to that list before removeAlreadyReadGroups filters it.
            _htmlParse.findRegisters(HTMLSource, ref groupsToRead, ref adressToRead);

            groupsToRead.Add(GroupsFC.UNITS_R.ToString());
            groupsToRead.Add(GroupsFC.CFG_3.ToString());
            groupsToRead.Add(GroupsFC.PROGRAM_VARIABLE_TAGS.ToString());

            removeAlreadyReadGroups(ref groupsToRead);

            // A failed group read has already reported its error through readGroups, so null is
            // all that is left to return.
            if (!readGroups(groupsToRead))
                return null;
            
            // readGroups returns true when it stops for a cancel, so this check is what turns a
            // cancel into null.
            if (_canceled) return null;
                       
            // Replaces the template's register markers using the values now held in the table.
            HTMLReturn += _htmlParse.replaceRegWithValues(HTMLSource, adressToRead);            
            _backgroundWorker.ReportProgress(Convert.ToInt32(1), bwReportMessages.INCREASE);

            return HTMLReturn;
        }
        /// <summary>
        /// Builds the custom data table from the 120 custom storage packets and places it into the
        /// custom template.
        /// </summary>
        private String generateCustomReport(Dynacom.AppSettingsClasses.Report report)
        {
            StringBuilder constructString = new StringBuilder();

            String HTMLSource = String.Empty;
            String HTMLReturn = String.Empty;            

            // Fixed at 120: the loop reads packets 801 to 920, and the same 120 is passed to
            // addCustomToHTML as the number of register slots it divides into records.
            ushort numberOfReports = 120;
            ushort startFrom = report.startFrom;

            List<String> groupsToRead = new List<string>();
            List<ushort> adressToRead = new List<ushort>();
            List<RegisterNamesFC> registersToRead = new List<RegisterNamesFC>();

            _backgroundMessage = "Generating Custom Data Report...";
            _backgroundWorker.ReportProgress(Convert.ToInt32(1), bwReportMessages.MESSAGE);
            try
            {
                // Any failure reading the template returns the embedded missing-report page with
                // ^Report set to Custom.
                HTMLSource = System.IO.File.ReadAllText(_appConfig.appParameters.reportTemplates.EChartPlus.currentDataReporthPath);
            }
            catch (Exception)
            {
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLReportMissing.htm");
                System.IO.StreamReader streamReader = new System.IO.StreamReader(stream);
                return streamReader.ReadToEnd().Replace("^Report", "Custom");
            }

            _htmlParse.findRegisters(HTMLSource, ref groupsToRead, ref adressToRead);
            groupsToRead.Add(GroupsFC.CUSTOM_DATA_STORAGE.ToString());
            removeAlreadyReadGroups(ref groupsToRead);

            if (!readGroups(groupsToRead))
                return null;

            if (_canceled) return null;
            int tableWidth = 600;
            // The variable count and the four variable selectors are read from the table after
            // readGroups; they fix the number of columns in the header and in every row.
            int numberOfVariables = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CUSTOM_NUMBER_OF_VARIABLES.ToString()).valueStringLive);
            int var1 = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CUSTOM_VARIABLE_1.ToString()).valueStringLive);
            int var2 = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CUSTOM_VARIABLE_2.ToString()).valueStringLive);
            int var3 = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CUSTOM_VARIABLE_3.ToString()).valueStringLive);
            int var4 = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CUSTOM_VARIABLE_4.ToString()).valueStringLive);

            // The header and opening table tag go into constructString first, so data rows are
            // appended after them.
            setTableHeaderCustom(ref constructString,tableWidth, numberOfVariables, var1, var2, var3, var4);

            for (int i = 0; i < numberOfReports; i++)
            {
                // addCustomToHTML reads the CUSTOM_ registers right after each packet is loaded,
                // before the next packet is read.
                if (!readPacketData(Convert.ToUInt16(801 + i)))
                    return null;

                if (_canceled) return null;
                
                addCustomToHTML(ref constructString,numberOfReports, tableWidth, numberOfVariables, var1, var2, var3, var4);

                // Ten progress steps per packet, so a full run reports 1200.
                _backgroundWorker.ReportProgress(Convert.ToInt32(10), bwReportMessages.INCREASE);
            }

            // The built table replaces the empty <pre id="custom"></pre> element; if the template
            // lacks that exact text, Replace changes nothing and the table is left out.
            return _htmlParse.replaceRegWithValues(HTMLSource, adressToRead).Replace("<pre id=\"custom\"></pre>", constructString.ToString());
        }
        /// <summary>
        /// Appends one row for each filled record in the packet just read. Registers are named
        /// CUSTOM_ plus a three-digit index, and each record takes numberOfVariable + 2 consecutive
        /// slots: date, time, then one value per variable. With 120 slots and 2 variables that is
        /// 120 / 4 = 30 records, starting at indexes 1, 5, 9 and so on.
        /// </summary>
        private void addCustomToHTML(ref StringBuilder str, int numberOfReports, int tableWidth, int numberOfVariable,int var1,int var2,int var3,int var4)
        {
            String tHTML = String.Empty;
            Decimal value = 0;
           
            int variableIndex = 1;
            int buffer = 0;

                variableIndex = 1;

                // Dropping the last three characters of CUSTOM_001 leaves CUSTOM_, to which padded
                // indexes such as 001 or 042 are appended.
                string cutReg = RegisterNamesFC.CUSTOM_001.ToString();
                cutReg = cutReg.Remove(cutReg.Length - 3);               

                for (int i = 0; i < numberOfReports / (numberOfVariable+2) ; i++)
                {
                    buffer = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(cutReg + variableIndex.ToString().PadLeft(3, '0')).valueLive);
                    // A zero date marks an empty record: no row is written and the index jumps
                    // past the whole record in the else branch.
                    if (buffer != 0)
                    {
                        tHTML += "<tr>\n";
                        // The date is padded to four digits and split with a dash, e.g. 315
                        // becomes "03-15"; the time below is padded and split with a colon, e.g.
                        // 930 becomes "09:30".
                        tHTML += "<td width=\"" + tableWidth / (numberOfVariable+2) + "\"><div align=\"center\">" + Convert.ToString(buffer).PadLeft(4, '0').Insert(2, "-") + "</div></td>\n";
                        variableIndex++;

                        tHTML += "<td width=\"" + tableWidth / (numberOfVariable+2) + "\"><div align=\"center\">" + _appConfig.modbusTableFunctions.getElement(cutReg + variableIndex.ToString().PadLeft(3, '0')).valueStringLive.PadLeft(4, '0').Insert(2, ":") + "</div></td>\n";
                        variableIndex++;

                        value = Convert.ToDecimal(_appConfig.modbusTableFunctions.getElement(cutReg + variableIndex.ToString().PadLeft(3, '0')).valueLive);
                        // The cell text comes from CustomReportData.getVariableInferredValue,
                        // given the raw decimal value and the selector of the matching variable.
                        tHTML += "<td width=\"" + tableWidth / (numberOfVariable+2) + "\"><div align=\"center\">" + CustomReportData.getVariableInferredValue(value, var1) + "</div></td>\n";
                        variableIndex++;

                        // Each extra variable adds one cell and one slot, so a written record
                        // advances the index by numberOfVariable + 2 for one to four variables.
                        if (numberOfVariable >= 2)
                        {
                            value = Convert.ToDecimal(_appConfig.modbusTableFunctions.getElement(cutReg + variableIndex.ToString().PadLeft(3, '0')).valueLive);
                            tHTML += "<td width=\"" + tableWidth / (numberOfVariable+2) + "\"><div align=\"center\">" + CustomReportData.getVariableInferredValue(value, var2) + "</div></td>\n";
                            variableIndex++;
                        }
                        if (numberOfVariable >= 3)
                        {
                            value = Convert.ToDecimal(_appConfig.modbusTableFunctions.getElement(cutReg + variableIndex.ToString().PadLeft(3, '0')).valueLive);
                            tHTML += "<td width=\"" + tableWidth / (numberOfVariable+2) + "\"><div align=\"center\">" + CustomReportData.getVariableInferredValue(value, var3) + "</div></td>\n";
                            variableIndex++;
                        }
                        if (numberOfVariable >= 4)
                        {
                            value = Convert.ToDecimal(_appConfig.modbusTableFunctions.getElement(cutReg + variableIndex.ToString().PadLeft(3, '0')).valueLive);
                            tHTML += "<td width=\"" + tableWidth / (numberOfVariable+2) + "\"><div align=\"center\">" + CustomReportData.getVariableInferredValue(value,var4) + "</div></td>\n";
                            variableIndex++;
                        }

                        tHTML += "</tr>\n";
                    }
                    else
                    {
                        // The skip has to equal a written record's size, or the next record would
                        // start on the wrong register. Counts other than 2, 3 or 4 skip three
                        // slots, the size of a one-variable record.
                        switch (numberOfVariable)
                        {
                            case 2://2 variables
                                variableIndex +=4;
                                break;
                            case 3://3 variables
                                variableIndex +=5;
                                break;
                            case 4://4 variables
                                variableIndex +=6;
                                break;
                            default://1 variable
                                variableIndex +=3;
                                break;
                        }
                    }
                }
                str.Append(tHTML);
        }
        /// <summary>
        /// Opens the Detail table and writes its header row: Date, Time and one column for each of
        /// the first numberOfVariable selectors (up to four), named by
        /// CustomReportData.getVariableName. Every cell is tableWidth / (numberOfVariable + 2)
        /// wide, e.g. 600 / 4 = 150 for two variables, the same width addCustomToHTML uses for data
        /// cells.
        /// </summary>
        private void setTableHeaderCustom(ref StringBuilder str, int tableWidth, int numberOfVariable, int var1, int var2, int var3, int var4)
        {
            String tHTML = String.Empty;

            tHTML += "<table id=\"Detail\" width=\"" + tableWidth + "\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">";
            tHTML += "<tr bgcolor=\"#336699\">" +
                            "<td width=\"" + tableWidth / (numberOfVariable+2) + "\" >" +
                                "<div align=\"center\">" +
                                    "<b>Date</b>" +
                                "</div>" +
                            "</td>" +
                            "<td width=\"" + tableWidth / (numberOfVariable+2) + "\" >" +
                                "<div align=\"center\">" +
                                    "<b>Time</b>" +
                                "</div>" +
                            "</td>" +
                            "<td width=\"" + tableWidth / (numberOfVariable+2) + "\" >" +
                                "<div align=\"center\">" +
                                    "<b>" + CustomReportData.getVariableName(var1) + "</b>" +
                                "</div>" +
                            "</td>";
                if (numberOfVariable >= 2)
                {
                    tHTML += "<td width=\"" + tableWidth / (numberOfVariable+2) + "\" >" +
                                "<div align=\"center\">" +
                                        "<b>" + CustomReportData.getVariableName(var2) + "</b>" +
                                    "</div>" +
                                "</td>";
                }
                if (numberOfVariable >= 3)
                {
                    tHTML += "<td width=\"" + tableWidth / (numberOfVariable+2) + "\" >" +
                                "<div align=\"center\">" +
                                        "<b>" + CustomReportData.getVariableName(var3) + "</b>" +
                                    "</div>" +
                                "</td>";
                }
                if (numberOfVariable >= 4)
                {
                    tHTML += "<td width=\"" + tableWidth / (numberOfVariable+2) + "\" >" +
                                "<div align=\"center\">" +
                                        "<b>" + CustomReportData.getVariableName(var4) + "</b>" +
                                    "</div>" +
                                "</td>";
                }
                            
            tHTML += "</tr>";            

            str.Append(tHTML);
        }

        /// <summary>
        /// Asks the device to capture well records, waits, then fills the well template with the
        /// values read.
        /// </summary>
        private String generateWellReport(Dynacom.AppSettingsClasses.Report report)
        {
            Logger.Logger.Info("Generate Well Report:  Start from: " + report.startFrom + "   Reports: " + report.numberOfReports, "Generate Reports");

            String HTMLSource = String.Empty;
            String HTMLReturn = String.Empty;            
            
            ushort numberOfReports = report.numberOfReports;            
            ushort startFrom = report.startFrom;
            
            List<String> groupsToRead = new List<string>();
            List<ushort> adressToRead = new List<ushort>();
            List<RegisterNamesFC> registersToRead = new List<RegisterNamesFC>();

            _backgroundMessage = "Generating Well Report...";
            _backgroundWorker.ReportProgress(Convert.ToInt32(1), bwReportMessages.MESSAGE);
            try
            {
                // Any failure reading the template is logged and returns the embedded
                // missing-report page with ^Report set to Well.
                HTMLSource = System.IO.File.ReadAllText(_appConfig.appParameters.reportTemplates.getWell(_appConfig.flowComputerID));
            }
            catch (Exception exp)
            {
                Logger.Logger.Info("Generate Well Report: " + exp.Message, "Generate Reports");
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.HTMLTemplates.HTMLReportMissing.htm");
                System.IO.StreamReader streamReader = new System.IO.StreamReader(stream);
                return streamReader.ReadToEnd().Replace("^Report","Well");
            }
            
            groupsToRead.Clear();

            _htmlParse.findRegisters(HTMLSource, ref groupsToRead, ref adressToRead);
            
            if (_canceled) return null;

            // liveReading is off while RESIDUAL_OIL and RESIDUAL_OIL_UNIT are written with the
            // values already in the table, then turned back on. These writes call
            // modbusTableFunctions directly, so a failure returns null without the ERROR report
            // the writeRegister wrapper sends.
            _appConfig.modbusTableFunctions.liveReading = false;
            if (!_appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.RESIDUAL_OIL.ToString())) 
                return null;
            if (!_appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.RESIDUAL_OIL_UNIT.ToString()))
                return null;
            _appConfig.modbusTableFunctions.liveReading = true;
            
            // The record count is written before the request flag is set to 1; the template groups
            // are read only after the request and delay().
            if (!writeRegister(RegisterNamesFC.CAPTURE_WELL_NUMBER, numberOfReports))
                return null;
            
            if (!writeRegister(RegisterNamesFC.CAPTURE_WELL_REQUEST, 1))
                return null;
             
            if (_canceled) return null;
                        
            delay();

            if (!readGroups(groupsToRead))
                return null;

            if (_canceled) return null;
                        
            HTMLReturn += _htmlParse.replaceRegWithValues(HTMLSource, adressToRead);            
            _backgroundWorker.ReportProgress(Convert.ToInt32(1), bwReportMessages.INCREASE);

            return HTMLReturn;
        }
        #endregion
        
        #region TCP/IP MODBUS Read/Write
        /// <summary>
        /// Reads each group in order through modbusTableFunctions. A null list reads nothing and
        /// returns true. The first failed group ends the loop: the table's error text goes to
        /// _backgroundMessage, the failure is logged, an ERROR progress report is sent and false is
        /// returned. A cancel also ends the loop but returns true, so callers check _canceled
        /// afterwards.
        /// </summary>
        public Boolean readGroups(List<String> groups)
        {
            if (groups != null)
            {
                foreach (String gr in groups)
                {
                    if (_canceled) return true;
                    Logger.Logger.Info("Read group: " + gr, "Generate Reports");
                    if (!_appConfig.modbusTableFunctions.readGroup(gr))
                    {
                        _backgroundMessage = _appConfig.modbusTableFunctions.errorMessage;
                        Logger.Logger.Error("Read Group: " + gr.ToString(), "Generate Reports");
                        _backgroundWorker.ReportProgress(Convert.ToInt32(1), bwReportMessages.ERROR);
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Same pattern as readGroups, reading one register at a time by its enum name; a cancel
        /// also returns true here.
        /// </summary>
        public Boolean readRegisters(List<RegisterNamesFC> registers)
        {
            if (registers != null)
            {
                foreach (RegisterNamesFC reg in registers)
                {
                    if (_canceled) return true;
                    Logger.Logger.Info("Read register: " + reg, "Generate Reports");
                    if (!_appConfig.modbusTableFunctions.readRegister(reg.ToString()))
                    {
                        _backgroundMessage = _appConfig.modbusTableFunctions.errorMessage;
                        Logger.Logger.Error("Read Register: " + reg.ToString(), "Generate Reports");
                        _backgroundWorker.ReportProgress(Convert.ToInt32(1), bwReportMessages.ERROR);
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Stores the value in the table element first, because the table's writeRegister takes
        /// only the register name. A failed write sets _backgroundMessage, logs, sends an ERROR
        /// progress report and returns false.
        /// </summary>
        public bool writeRegister(RegisterNamesFC register, int value)
        {
            Logger.Logger.Info("Write register: " + register + " value: " + value, "Generate Reports");
            _appConfig.modbusTableFunctions.setElementValue(register.ToString(), value);

            if (!_appConfig.modbusTableFunctions.writeRegister(register.ToString()))
            {
                _backgroundMessage = _appConfig.modbusTableFunctions.errorMessage;
                Logger.Logger.Error("Write register: " + register.ToString() + " value: " + value, "Generate Reports");
                _backgroundWorker.ReportProgress(Convert.ToInt32(1), bwReportMessages.ERROR);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Loads the packet at the given address into the table; on failure it reports the error
        /// the same way as readGroups and returns false.
        /// </summary>
        public Boolean readPacketData(ushort address)
        {
            Logger.Logger.Info("Read Packet Data: address: " + address, "Generate Reports");
            if (!_appConfig.modbusTableFunctions.readPacketData(address))
            {
                _backgroundMessage = _appConfig.modbusTableFunctions.errorMessage;
                Logger.Logger.Error("Read Packet data: " + address.ToString(), "Generate Reports");

                _backgroundWorker.ReportProgress(Convert.ToInt32(1), bwReportMessages.ERROR);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same as the one-argument form, but passes a start slot and a type through to the table.
        /// </summary>
        public Boolean readPacketData(ushort address, ushort startFrom, int type)
        {
            Logger.Logger.Info("Read Packet Data: address: " + address + " Start from: " + startFrom + " type: " + type, "Generate Reports");
            if (!_appConfig.modbusTableFunctions.readPacketData(address, startFrom, type))
            {
                _backgroundMessage = _appConfig.modbusTableFunctions.errorMessage;
                Logger.Logger.Error("Read Packet data: " + address.ToString() + " Starting from: " + startFrom, "Generate Reports");

                _backgroundWorker.ReportProgress(Convert.ToInt32(1), bwReportMessages.ERROR);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Uses type 0; currentMonth reads its records through this overload.
        /// </summary>
        public Boolean readPacketData(ushort address, ushort startFrom)
        {
            return readPacketData(address, startFrom, 0);
        }
        /// <summary>
        /// Writes the report count to RPT_REQUEST_PTR through writeRegister, so a failure gets the
        /// same error handling and returns false.
        /// </summary>
        public Boolean updatePointer(ushort numberOfReports)
        {
            Logger.Logger.Info("Update Report Pointer, number of reports: " + numberOfReports, "Generate Reports");
            return writeRegister(RegisterNamesFC.RPT_REQUEST_PTR, Convert.ToInt32(numberOfReports));
        }

        #endregion

        /// <summary>
        /// Only sets the flag; the running generator sees it at its next _canceled check and
        /// returns null.
        /// </summary>
        private void myButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            _canceled = true;
        }
        /// <summary>
        /// While _cancancel is false the close is refused and a cancel is requested instead; once
        /// it is true the window closes normally.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_cancancel)
            {
                _canceled = true;
                e.Cancel = true;
            }
        }
    }
}
