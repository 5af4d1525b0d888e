/*
 * Persists the application's settings under the current user's registry hive and loads them back.
 * The constructor opens two keys and calls loadValues, which fills one ApplicationParameters
 * object from a series of subkeys, usually supplying a default when a value is absent and mapping
 * stored integers to enums and flags. Callers read and change that object through appParameters
 * and then call writeValues, which stores it under the same subkeys and value names. The two
 * methods form a pair: the names and numeric codes one writes must be the ones the other reads.
 * Wiring-path lists are stored as numbered values and merged into default lists through
 * setWiringPath.
 */
using Microsoft.Win32;
using ModBusDriver;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net;

namespace Dynacom.AppSettingsClasses
{
    /// <summary>
    /// class WindowsRegistry
    /// implemantation of class wor reading and writing from and to windows registry
    /// </summary>
    public class WindowsRegistry
    {

        /// <summary>
        /// Root for the subkeys that loadValues and writeValues open. It starts as the
        /// HKEY_CURRENT_USER hive and is replaced in the constructor by the application's own key,
        /// so later CreateSubKey paths such as "CommunicationParameters" are relative to that key,
        /// not to the hive.
        /// </summary>
        private RegistryKey _regKey;
        /// <summary>
        /// Holds only the COM port name. Because it is separate from _regKey, subkeys created under
        /// _regKey never contain it; loadValues and writeValues both come to this key for "ComPort"
        /// and nothing else.
        /// </summary>
        private RegistryKey _regKeyStatic;

        /// <summary>
        /// The one settings object this instance fills and saves. It is created before the
        /// constructor body runs, so loadValues writes over its initial values, and several reads
        /// fall back to those initial values when the registry has none.
        /// </summary>
        private ApplicationParameters _appParameters = new ApplicationParameters();

        /// <summary>
        /// Opens or creates two keys under HKEY_CURRENT_USER. The COM port name lives under
        /// "TordezoStatic", and every other setting lives under "Tordezo". All settings are loaded
        /// here, so a fresh instance always reflects what is in the registry at construction time.
        /// </summary>
        public WindowsRegistry()
        {
            _regKey = Registry.CurrentUser;

            // CreateSubKey opens the key when it exists and creates it when it does not, and the
            // key it returns allows writing, which writeValues relies on. The hive reference
            // assigned just above is only a step toward this key and is overwritten here.
            _regKey = _regKey.CreateSubKey("Software\\Tordezo");

            _regKeyStatic = Registry.CurrentUser;

            // Same open-or-create step for the separate key that writeValues later uses for the
            // COM port.
            _regKeyStatic = _regKeyStatic.CreateSubKey("Software\\TordezoStatic");

            // Runs last because it reads through both _regKey and _regKeyStatic; calling it before
            // either is assigned would dereference null.
            loadValues();

        }

        /// <summary>
        /// Returns the single instance filled by loadValues. Callers change it in place and then
        /// call writeValues to save it.
        /// </summary>
        public ApplicationParameters appParameters
        {
            get
            {
                return _appParameters;
            }
        }

        /// <summary>
        /// Reads every setting into _appParameters and falls back to a default when a value is
        /// missing. Integer settings are unboxed with (int), so they must be stored as DWORD. A
        /// value of any other kind throws InvalidCastException, and nothing here catches that.
        /// </summary>
        private void loadValues()
        {
            // CreateSubKey is used even for reading, so a missing subkey is created empty instead
            // of giving null; on a first run each GetValue below then returns its default. The
            // same variable is reassigned to each subkey in turn for the rest of the method.
            RegistryKey  _regKeySub = _regKey.CreateSubKey("CommunicationParameters");


            // The COM port name is read from the static key, not from CommunicationParameters, and
            // is written back there as well.
            _appParameters.modbusParameters.comPortName = (string)_regKeyStatic.GetValue("ComPort", "COM1");

            // Used only for the data-bits check, so an out-of-range stored number can be examined
            // before anything is assigned.
            int tempValue;
            string[] recentlyFilesArray;

            // The stored protocol code maps 1 to SerialASCII, 2 to TCP and 3 to TCP_RTU. Any other number,
            // including a missing value, gives SerialRTU.
            int prt = (int)_regKeySub.GetValue("Protocol", (int)Protocol.SerialRTU);

            // Example: a stored 2 selects TCP; a stored 9 has no case and gives SerialRTU through
            // the default branch.
            switch (prt)
            {
                case 1:
                    _appParameters.modbusParameters.protocol = Protocol.SerialASCII;
                    break;

                case 2:
                    _appParameters.modbusParameters.protocol = Protocol.TCP;
                    break;

                case 3:
                    _appParameters.modbusParameters.protocol = Protocol.TCP_RTU;
                    break;
                default:
                    _appParameters.modbusParameters.protocol = Protocol.SerialRTU;
                    break;
            }

            // This value is matched against literal baud rates such as 1200 and 19200. Any rate
            // not listed, including 9600 itself, falls through to BDR_9600.
            int br = (int)_regKeySub.GetValue("BaudRate", 9600);

            // Example: a stored 19200 selects BDR_19200, while a stored 115200 has no case and
            // becomes BDR_9600.
            switch (br)
            {
                case 1200:
                    _appParameters.modbusParameters.baudRate = BaudRate.BDR_1200;
                    break;
                case 2400:
                    _appParameters.modbusParameters.baudRate = BaudRate.BDR_2400;
                    break;
                case 4800:
                    _appParameters.modbusParameters.baudRate = BaudRate.BDR_4800;
                    break;
                case 19200:
                    _appParameters.modbusParameters.baudRate = BaudRate.BDR_19200;
                    break;
                case 38400:
                    _appParameters.modbusParameters.baudRate = BaudRate.BDR_38400;
                    break;
                default:
                    _appParameters.modbusParameters.baudRate = BaudRate.BDR_9600;
                    break;
            }

            // Example: a stored 7 is kept by the check below, while a stored 6 or 9 is replaced by
            // 8.
            tempValue = (int)_regKeySub.GetValue("DataBits", 8);

            // Only 7 or 8 data bits are accepted. Any other stored number is replaced by 8.
            if ((tempValue == 8) || (tempValue == 7))
            {
                _appParameters.modbusParameters.dataBits = tempValue;
            }
            else
            {
                _appParameters.modbusParameters.dataBits = 8;
            }

            // The stored parity code is 0 for None, 1 for Even and 2 for Odd, the same mapping
            // writeValues uses. Unknown codes become None.
            int prty = (int)_regKeySub.GetValue("Parity", (int)Parity.None);

            // These codes belong to this class and differ from the System.IO.Ports enum, where Odd
            // is 1 and Even is 2; only the pair of switches here and in writeValues gives them
            // meaning. Example: a stored 2 yields Parity.Odd. The default argument
            // (int)Parity.None is 0, which also ends in the default case.
            switch (prty)
            {
                case 1:
                    _appParameters.modbusParameters.parity = Parity.Even;
                    break;
                case 2:
                    _appParameters.modbusParameters.parity = Parity.Odd;
                    break;
                default:
                    _appParameters.modbusParameters.parity = Parity.None;
                    break;
            }

            // Retry, TimeOut and UnitID are copied without a range check, so any stored 32-bit
            // integer, negative ones included, reaches the Modbus parameters; only UnitID gets the
            // zero fix-up below.
            _appParameters.modbusParameters.numberOfRetry = (int)_regKeySub.GetValue("Retry", 1);
            _appParameters.modbusParameters.timeout = (int)_regKeySub.GetValue("TimeOut", 1000);
            _appParameters.modbusParameters.unitID = (int)_regKeySub.GetValue("UnitID", 1);
            // A stored unit ID of 0 is replaced by 1, so the loaded unit ID is never 0.
            if(_appParameters.modbusParameters.unitID==0)
                _appParameters.modbusParameters.unitID = 1;


            // The stored stop-bits code is 0 for None, 1 for One and 2 for Two, matching
            // writeValues. Unknown codes become One.
            int stp = (int)_regKeySub.GetValue("StopBits", (int)StopBits.One);

            // The default argument (int)StopBits.One is 1, so a missing value takes case 1.
            // Example: a stored 2 gives Two, and a stored 5 gives One through the default case.
            switch (stp)
            {
                case 1:
                    _appParameters.modbusParameters.stopBits = StopBits.One;
                    break;
                case 2:
                    _appParameters.modbusParameters.stopBits = StopBits.Two;
                    break;
                case 0:
                    _appParameters.modbusParameters.stopBits = StopBits.None;
                    break;
                default:
                    _appParameters.modbusParameters.stopBits = StopBits.One;
                    break;
            }
            // Copied as stored, with 300 when absent and no range check.
            _appParameters.modbusParameters.autoDetectTimeOut = (int)_regKeySub.GetValue("AutoDetectTimeOut", 300);

            try
            {
                // The cast and the parse share one try block, so both a value that is not a string
                // and text that is not an address, such as "abc", end in the catch and give the
                // loopback address.
                _appParameters.modbusParameters.ipAddress = IPAddress.Parse((string)_regKeySub.GetValue("IPAddress", "127.0.0.1"));
            }
            catch (Exception)
            {
                _appParameters.modbusParameters.ipAddress = IPAddress.Parse("127.0.0.1");
            }
            // The port number is not checked against the 0 to 65535 range, so a stored 70000 is
            // kept as is.
            _appParameters.modbusParameters.ipPort = (int)_regKeySub.GetValue("IPPort", 502);
            // Flags are stored as DWORD 0 or 1. Any nonzero value reads as true.
            if ((int)_regKeySub.GetValue("FloatHiLoOrder", 0) == 0)
            {
                _appParameters.modbusParameters.floatHiLoOrder = false;
            }
            else
            {
                _appParameters.modbusParameters.floatHiLoOrder = true;
            }
            // Same zero-or-nonzero rule as the hi-lo order flag above: a missing value gives
            // false.
            if ((int)_regKeySub.GetValue("Float4ByteRegister", 0) == 0)
            {
                _appParameters.modbusParameters.floatFourByteRegister = false;
            }
            else
            {
                _appParameters.modbusParameters.floatFourByteRegister = true;
            }

            // The "Others" subkey holds the recent files, default flow computer, selection-window
            // flag, downloader path, diagnostic flag, flow-rate flags, and help and skin settings;
            // writeValues saves the same group to the same subkey.
            _regKeySub = _regKey.CreateSubKey("Others");

            // If "RecentlyFiles" is missing, GetValue returns null, and reading .Length throws.
            // The catch then sets the list to null, so code using recentlyFileList must allow for
            // null. A value that is not a string array also lands here.
            try
            {
                // A multi-string registry value comes back from GetValue as string[], which is the
                // form writeValues stores through ToArray; the explicit cast throws for any other
                // kind.
                recentlyFilesArray = (string[])_regKeySub.GetValue("RecentlyFiles");

                // Entries are appended in stored order to the list ApplicationParameters created,
                // after anything it already holds. An empty stored array adds nothing and leaves
                // the list as it was created.
                for (int i = 0; i < recentlyFilesArray.Length; i++)
                {
                    _appParameters.recentlyFileList.Add(recentlyFilesArray[i]);
                }
            }
            catch (Exception)
            {
                _appParameters.recentlyFileList = null;
            }

            // The stored integer is cast straight to FlowComputer without a range check, so a
            // number with no named member is kept as is.
            _appParameters.defaultFlowComputer = (FlowComputer)(int)_regKeySub.GetValue("DefaultFlowComputer", (int)FlowComputer.ECHART_PLUS);

            // Missing or zero gives false; any other number gives true.
            if ((int)_regKeySub.GetValue("ShowSelectionWindow", 0) == 0)
            {
                _appParameters.showSelectionWindow = false;
            }
            else
            {
                _appParameters.showSelectionWindow = true;
            }

            // The value name is spelled "DownloadrePath" in both loadValues and writeValues, so
            // renaming it on one side alone loses the setting. A missing value gives an empty
            // string, so a freshly loaded path is not null when writeValues saves it with an
            // explicit String kind.
            _appParameters.downloaderPath = (string)_regKeySub.GetValue("DownloadrePath", "");

            // The diagnostic screen settings travel as one integer. setFlag and getFlag pack and
            // unpack them, and writeValues stores getFlag() under the same name.
            _appParameters.diagnosticScreenParameters.setFlag((int)_regKeySub.GetValue("DiagosticScreenFlag", 0));

            // The six flow-rate flags below are independent; each has its own value name and reads
            // as false when missing or zero. Example: FlowRateOILTS stored as 1 and
            // FlowRateUnitOILTS missing give oil true and oilUnit false.
            if ((int)_regKeySub.GetValue("FlowRateGAS1TS", 0) == 0)
            {
                _appParameters.flowRateTS.gas1 = false;
            }
            else
            {
                _appParameters.flowRateTS.gas1 = true;
            }
            if ((int)_regKeySub.GetValue("FlowRateGAS2TS", 0) == 0)
            {
                _appParameters.flowRateTS.gas2 = false;
            }
            else
            {
                _appParameters.flowRateTS.gas2 = true;
            }
            if ((int)_regKeySub.GetValue("FlowRateOILTS", 0) == 0)
            {
                _appParameters.flowRateTS.oil = false;
            }
            else
            {
                _appParameters.flowRateTS.oil = true;
            }
            if ((int)_regKeySub.GetValue("FlowRateUnitOILTS", 0) == 0)
            {
                _appParameters.flowRateTS.oilUnit = false;
            }
            else
            {
                _appParameters.flowRateTS.oilUnit = true;
            }
            if ((int)_regKeySub.GetValue("FlowRateWATERTS", 0) == 0)
            {
                _appParameters.flowRateTS.water = false;
            }
            else
            {
                _appParameters.flowRateTS.water = true;
            }
            if ((int)_regKeySub.GetValue("FlowRateUnitWATERTS", 0) == 0)
            {
                _appParameters.flowRateTS.waterUnit = false;
            }
            else
            {
                _appParameters.flowRateTS.waterUnit = true;
            }

            // For the help, skin and log settings, the fallback is the value the property already
            // holds. A missing registry value therefore keeps whatever ApplicationParameters set
            // when it was created.
            _appParameters.helpParameters.customHelpPagesPath = (string)_regKeySub.GetValue("CustomHelpPagesPath", _appParameters.helpParameters.customHelpPagesPath);
            // Same pattern: the registry value wins, and the path ApplicationParameters already
            // held is kept when none is stored.
            _appParameters.helpParameters.customNotesPath = (string)_regKeySub.GetValue("CustomNotesPath", _appParameters.helpParameters.customNotesPath);
            // The stored DWORD is turned into a bool; zero is false and anything else is true. The
            // default goes the other way, from bool to int, so that GetValue returns an int in
            // both cases.
            _appParameters.helpParameters.isCustomNotesVisible = Convert.ToBoolean((int)_regKeySub.GetValue("CustomNotesVisibility", Convert.ToInt32(_appParameters.helpParameters.isCustomNotesVisible)));
            // Unboxing with (int) succeeds here because writeValues stores this flag with
            // RegistryValueKind.DWord. Example: a stored 0 gives false and a stored 1 gives true.
            _appParameters.helpParameters.showNotificationsInHelp = Convert.ToBoolean((int)_regKeySub.GetValue("ShowNotificationsInHelp", Convert.ToInt32(_appParameters.helpParameters.showNotificationsInHelp)));

            // Both skin settings keep their initial values when absent, and writeValues saves both
            // back as String kind.
            _appParameters.skinParameters.currentSkin = (string)_regKeySub.GetValue("CurrentSkin", _appParameters.skinParameters.currentSkin);
            _appParameters.skinParameters.skinPath = (string)_regKeySub.GetValue("SkinPath", _appParameters.skinParameters.skinPath);

            // A path with a backslash creates or opens the nested key, making "Others" first if
            // needed. The five contact fields below share this subkey.
            _regKeySub = _regKey.CreateSubKey("Others\\CreateLogParameters");

            // Each string falls back to the value the createLog object already holds. A stored
            // value of another kind, such as a DWORD, makes the cast throw InvalidCastException.
            _appParameters.createLog.Folder = (string)_regKeySub.GetValue("CreateLogFolder", _appParameters.createLog.Folder);
            _appParameters.createLog.Name = (string)_regKeySub.GetValue("CreateLogName", _appParameters.createLog.Name);
            _appParameters.createLog.Mail = (string)_regKeySub.GetValue("CreateLogMail", _appParameters.createLog.Mail);
            _appParameters.createLog.Telephone = (string)_regKeySub.GetValue("CreateLogTelephone", _appParameters.createLog.Telephone);
            _appParameters.createLog.Company = (string)_regKeySub.GetValue("CreateLogCompany", _appParameters.createLog.Company);

            // Settings for the Modbus driver form: register numbers, the data to send, a quantity,
            // a register type and three from-to ranges.
            _regKeySub = _regKey.CreateSubKey("MdbDriverForm");


            // Convert.ToUInt16 throws OverflowException for stored values below 0 or above 65535.
            // The register numbers and the quantity must stay within that range.
            _appParameters.modbusDriverFormParameters.singleRegister = Convert.ToUInt16((int)_regKeySub.GetValue("SingleRegister", 3023));
            // Default 3023, like SingleRegister; the two are read and saved separately and can
            // differ.
            _appParameters.modbusDriverFormParameters.startRegister = Convert.ToUInt16((int)_regKeySub.GetValue("StartRegister", 3023));
            // Stored as text and defaulting to an empty string; nothing here parses it.
            _appParameters.modbusDriverFormParameters.singleData = (string)_regKeySub.GetValue("SingleData", "");
            // Defaults to 1. A stored 0 passes Convert.ToUInt16 and is kept, because nothing here
            // requires a positive count.
            _appParameters.modbusDriverFormParameters.quantity = Convert.ToUInt16((int)_regKeySub.GetValue("Quantity", 1));
            // The stored integer is cast to Tools_WPF.RegisterType without a range check.
            _appParameters.modbusDriverFormParameters.registerType = (Tools_WPF.RegisterType)(int)_regKeySub.GetValue("RegisterType", 0);
            // The defaults give 0 to 3130 for 16-bit, 3131 to 15000 for 32-bit and 7000 to 7999
            // for float values. Each bound is read alone; nothing here checks that a from value is
            // at most its to value.
            _appParameters.modbusDriverFormParameters.from16 = Convert.ToUInt16((int)_regKeySub.GetValue("From16Bit", 0));
            _appParameters.modbusDriverFormParameters.to16 = Convert.ToUInt16((int)_regKeySub.GetValue("To16Bit", 3130));
            _appParameters.modbusDriverFormParameters.from32 = Convert.ToUInt16((int)_regKeySub.GetValue("From32Bit", 3131));
            _appParameters.modbusDriverFormParameters.to32 = Convert.ToUInt16((int)_regKeySub.GetValue("To32Bit", 15000));
            _appParameters.modbusDriverFormParameters.fromFloat = Convert.ToUInt16((int)_regKeySub.GetValue("FromFloat", 7000));
            _appParameters.modbusDriverFormParameters.toFloat = Convert.ToUInt16((int)_regKeySub.GetValue("ToFloat", 7999));

            // The report flags, counts and start points and the polling settings all come from
            // this one subkey.
            _regKeySub = _regKey.CreateSubKey("HistoricalReports");

            // Each report reads only the values its case names. SNAPSHOT and CUSTOM keep just the
            // checked flag. CALIBRATION and WELL have no start point. Report names not listed keep
            // their initial values.
            foreach (Report reportDef in _appParameters.historicalReports.reports)
            {
                // Assigning to reportDef's members inside foreach compiles only because Report is
                // a reference type, so these writes land in the objects held by the reports
                // collection rather than in copies.
                switch (reportDef.name)
                {
                    case ReportName.ALARM:
                        // Convert.ToBoolean on an int gives false for 0 and true otherwise. The
                        // count and start point default to 1 and throw OverflowException on load
                        // when stored outside 0 to 65535.
                        reportDef.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedAlarm", 0));
                        reportDef.numberOfReports = Convert.ToUInt16((int)_regKeySub.GetValue("numberOfReportsAlarm", 1));
                        reportDef.startFrom = Convert.ToUInt16((int)_regKeySub.GetValue("startFromAlarm", 1));
                        break;
                    case ReportName.AUDIT:
                        reportDef.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedAudit", 0));
                        reportDef.numberOfReports = Convert.ToUInt16((int)_regKeySub.GetValue("numberOfReportsAudit", 1));
                        reportDef.startFrom = Convert.ToUInt16((int)_regKeySub.GetValue("startFromAudit", 1));
                        break;
                    case ReportName.HOURLY:
                        reportDef.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedHourly", 0));
                        reportDef.numberOfReports = Convert.ToUInt16((int)_regKeySub.GetValue("numberOfReportsHourly", 1));
                        reportDef.startFrom = Convert.ToUInt16((int)_regKeySub.GetValue("startFromHourly", 1));
                        break;
                    // No startFrom is read for CALIBRATION, so that member keeps whatever value
                    // the Report object was created with.
                    case ReportName.CALIBRATION:
                        reportDef.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedCalibration", 0));
                        reportDef.numberOfReports = Convert.ToUInt16((int)_regKeySub.GetValue("numberOfReportsCalibration", 1));
                        break;
                    case ReportName.WELL:
                        reportDef.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedWell", 0));
                        reportDef.numberOfReports = Convert.ToUInt16((int)_regKeySub.GetValue("numberOfReportsWell", 1));
                        break;
                    // SNAPSHOT reads only its checked flag; its count and start point are neither
                    // loaded nor saved by this class.
                    case ReportName.SNAPSHOT:
                        reportDef.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedSnapshot", 0));
                        break;
                    case ReportName.DAILY_TOTAL:
                        reportDef.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedDailyTotals", 0));
                        reportDef.numberOfReports = Convert.ToUInt16((int)_regKeySub.GetValue("numberOfReportsDailyTotals", 1));
                        reportDef.startFrom = Convert.ToUInt16((int)_regKeySub.GetValue("startFromDailyTotals", 1));
                        break;
                    case ReportName.DAILY_HOUR:
                        reportDef.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedDailyHour", 0));
                        reportDef.numberOfReports = Convert.ToUInt16((int)_regKeySub.GetValue("numberOfReportsDailyHour", 1));
                        reportDef.startFrom = Convert.ToUInt16((int)_regKeySub.GetValue("startFromDailyHour", 1));
                        break;
                    case ReportName.MONTH_TOTAL:
                        reportDef.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedMonthTotals", 0));
                        reportDef.numberOfReports = Convert.ToUInt16((int)_regKeySub.GetValue("numberOfReportsMonthTotals", 1));
                        reportDef.startFrom = Convert.ToUInt16((int)_regKeySub.GetValue("startFromMonthTotals", 1));
                        break;
                    // For MONTH_DAY, startFrom is read from the value named
                    // "numberOfReportsMonthDay". writeValues stores startFrom under that same
                    // name, so the two stay consistent.
                    case ReportName.MONTH_DAY:
                        // MONTH_DAY loads no number of reports, so its numberOfReports stays as
                        // created; only its start point comes from the registry.
                        reportDef.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedMonthDay", 0));
                        reportDef.startFrom = Convert.ToUInt16((int)_regKeySub.GetValue("numberOfReportsMonthDay", 1));
                        break;
                    case ReportName.CUSTOM:
                        reportDef.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedCustom", 0));
                        break;
                    default:
                        break;
                }
            }

            // The polling settings sit in the same subkey as the report values and are read after
            // the loop, so their value names must not clash with the report names above.
            _appParameters.historicalReports.autoPoll = Convert.ToBoolean((int)_regKeySub.GetValue("autoPoll", 0));
            _appParameters.historicalReports.firstPollStartTime10Sec = Convert.ToBoolean((int)_regKeySub.GetValue("firstPollStartTime10Sec", 0));
            // The fallback dates are built from DateTime.Now with the current culture's format. A
            // missing value therefore gives the moment of loading, as text that depends on the
            // machine's regional settings.
            _appParameters.historicalReports.firstPollDate = Convert.ToString((string)_regKeySub.GetValue("firstPollDate", DateTime.Now.ToString()));
            _appParameters.historicalReports.firstPollTime = Convert.ToString((string)_regKeySub.GetValue("firstPollTime", DateTime.Now.ToLongTimeString()));
            // Defaults to 1, so a missing value gives true.
            _appParameters.historicalReports.pollOnce = Convert.ToBoolean((int)_regKeySub.GetValue("pollOnce", 1));
            // The poll interval is held as separate minutes and seconds. With both left at the
            // default of 0 and pollOnce defaulting to 1, a fresh install polls once.
            _appParameters.historicalReports.pollMinutes = (int)_regKeySub.GetValue("pollMinutes", 0);
            _appParameters.historicalReports.pollSeconds = (int)_regKeySub.GetValue("pollSeconds", 0);
            // These four output flags read as false when missing or zero.
            _appParameters.historicalReports.overwrite = Convert.ToBoolean((int)_regKeySub.GetValue("overwrite", 0));
            _appParameters.historicalReports.meterIDasName = Convert.ToBoolean((int)_regKeySub.GetValue("meterIDName", 0));
            _appParameters.historicalReports.saveAsHTML = Convert.ToBoolean((int)_regKeySub.GetValue("saveAsHtml", 0));
            _appParameters.historicalReports.saveAsPDF = Convert.ToBoolean((int)_regKeySub.GetValue("saveAsPDF", 0));
            // A missing name gives "NewReport"; writeValues saves this string without an explicit
            // kind.
            _appParameters.historicalReports.reportName = (string)_regKeySub.GetValue("reportName", "NewReport");
            // cfxFormat and cfxV8Format are read as two separate flags, and nothing here makes
            // them exclude each other.
            _appParameters.historicalReports.cfxFormat = Convert.ToBoolean((int)_regKeySub.GetValue("cfxFormat", 0));

            _appParameters.historicalReports.cfxV8Format = Convert.ToBoolean((int)_regKeySub.GetValue("cfxV8Format", 0));
            _appParameters.historicalReports.PRIRONORFormat = Convert.ToBoolean((int)_regKeySub.GetValue("PRIRONORFormat", 0));
            // PGASdetail and PGASperiod are stored under the "PRIRONORDetail" and "PRIRONORPeriod"
            // names, the same names writeValues uses. They are copied as integers without a range
            // check, with defaults 0 and 1.
            _appParameters.historicalReports.PGASdetail = (int)_regKeySub.GetValue("PRIRONORDetail", 0);
            _appParameters.historicalReports.PGASperiod = (int)_regKeySub.GetValue("PRIRONORPeriod", 1);


            // Chart settings come from their own subkey, so the "saveAsPDF" name here does not
            // collide with the value of the same name under HistoricalReports.
            _regKeySub = _regKey.CreateSubKey("GraphicalCharts");

            // Keeps the initial chartsPath from ApplicationParameters when nothing is stored.
            _appParameters.graphicalCharts.chartsPath = (string)_regKeySub.GetValue("chartsPath", _appParameters.graphicalCharts.chartsPath);
            _appParameters.graphicalCharts.saveAsPNG = Convert.ToBoolean((int)_regKeySub.GetValue("saveAsPNG", 0));
            _appParameters.graphicalCharts.saveAsPDF = Convert.ToBoolean((int)_regKeySub.GetValue("saveAsPDF", 0));

            // Chart flags follow the same pattern as the reports. The two corrected-volume charts
            // are stored under "isCheckedAverageWeekFlow" and "isCheckedAverageMonthFlow", and
            // writeValues uses the same names.
            foreach (Chart chtRep in _appParameters.graphicalCharts.charts)
            {
                // As with Report above, assignment inside foreach compiles only because Chart is a
                // reference type, so each chart object in the collection is updated directly.
                switch (chtRep.name)
                {
                    case ChartName.AVERAGE_DAY_DP:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedAverageDayDP", 0));
                        break;
                    case ChartName.AVERAGE_DAY_PRESSURE:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedAverageDayPressure", 0));
                        break;
                    case ChartName.AVERAGE_DAY_TEMPERATURE:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedAverageDayTemperature", 0));
                        break;
                    case ChartName.AVERAGE_DAY_FLOW:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedAverageDayFlow", 0));
                        break;
                    case ChartName.AVERAGE_WEEK_DP:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedAverageWeekDP", 0));
                        break;
                    case ChartName.AVERAGE_WEEK_PRESSURE:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedAverageWeekPressure", 0));
                        break;
                    case ChartName.AVERAGE_WEEK_TEMPERATURE:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedAverageWeekTemperature", 0));
                        break;
                    case ChartName.WEEK_CORRECTED_VOLUME:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedAverageWeekFlow", 0));
                        break;
                    case ChartName.AVERAGE_MONTH_DP:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedAverageMonthDP", 0));
                        break;
                    case ChartName.AVERAGE_MONTH_PRESSURE:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedAverageMonthPressure", 0));
                        break;
                    case ChartName.AVERAGE_MONTH_TEMPERATURE:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedAverageMonthTemperature", 0));
                        break;
                    case ChartName.MONTHLY_CORRECTED_VOLUME:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedAverageMonthFlow", 0));
                        break;
                    case ChartName.GAS_FLOW_RATE:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedGasFlowRate", 0));
                        break;
                    case ChartName.OIL_FLOW_RATE:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedOilFlowRate", 0));
                        break;
                    case ChartName.WATER_FLOW_RATE:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedWaterFlowRate", 0));
                        break;
                    case ChartName.GAS_PRESSURE:
                        // GAS_PRESSURE uses the value name "isCheckedGasFlowPressure"; writeValues
                        // writes the same name, so the flag survives a round trip.
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedGasFlowPressure", 0));
                        break;
                    case ChartName.GAS_TEMPERATURE:
                        chtRep.isChecked = Convert.ToBoolean((int)_regKeySub.GetValue("isCheckedGasTemperature", 0));
                        break;
                    default:
                        break;
                }
            }

            // The two folder settings come from the TemplateParameters key itself, while the
            // per-model template paths come from its subkeys below.
            _regKeySub = _regKey.CreateSubKey("TemplateParameters");

            // The default report and configuration folders depend on the working directory at load
            // time. For example, a working directory of C:\App gives C:\App\Reports.
            _appParameters.reportTemplates.defaultDirForReports = (string)_regKeySub.GetValue("defaultDirForReports", System.IO.Directory.GetCurrentDirectory() + @"\" + "Reports");
            // With no stored value this is the working directory itself at load time, unlike the
            // reports folder, which adds Reports to it.
            _appParameters.reportTemplates.defaultDirForConfiguration = (string)_regKeySub.GetValue("defaultDirForConfiguration", System.IO.Directory.GetCurrentDirectory());



            // Each flow computer has its own subkey under TemplateParameters, with template
            // defaults under Templates\<model>. For example, C:\App gives
            // C:\App\Templates\EChartPlus\Snapshot.html. The FlowPro settings use the subkey and
            // folder spelled "FloPro".
            _regKeySub = _regKey.CreateSubKey(@"TemplateParameters\" + "EChartPlus");

            // Reassigned before each model's block to that model's Templates folder, so each
            // fallback path below is built from the current model's folder.
            string defaultTemplateLocation;

            {
                // Example: a working directory of D:\Tools gives D:\Tools\Templates\EChartPlus,
                // and the alarm fallback becomes D:\Tools\Templates\EChartPlus\Alarm.html.
                defaultTemplateLocation = System.IO.Directory.GetCurrentDirectory() + @"\" + "Templates" + @"\" + "EChartPlus";

                _appParameters.reportTemplates.EChartPlus.snapshotPath = (string)_regKeySub.GetValue("snapshotPath", defaultTemplateLocation + @"\" + "Snapshot.html");
                _appParameters.reportTemplates.EChartPlus.alarmReporthPath = (string)_regKeySub.GetValue("alarmReporthPath", defaultTemplateLocation + @"\" + "Alarm.html");
                _appParameters.reportTemplates.EChartPlus.auditReporthPath = (string)_regKeySub.GetValue("auditReporthPath", defaultTemplateLocation + @"\" + "Audit.html");
                _appParameters.reportTemplates.EChartPlus.calibrationReporthPath = (string)_regKeySub.GetValue("calibrationReporthPath", defaultTemplateLocation + @"\" + "Calibration.html");
                // The current-data template falls back to Custom.html, not to a file named after
                // current data.
                _appParameters.reportTemplates.EChartPlus.currentDataReporthPath = (string)_regKeySub.GetValue("currentDataReporthPath", defaultTemplateLocation + @"\" + "Custom.html");
                _appParameters.reportTemplates.EChartPlus.dailyByHourReporthPath = (string)_regKeySub.GetValue("dailyByHourReporthPath", defaultTemplateLocation + @"\" + "DailyHour.html");
                _appParameters.reportTemplates.EChartPlus.dailyReporthPath = (string)_regKeySub.GetValue("dailyReporthPath", defaultTemplateLocation + @"\" + "Daily.html");
                _appParameters.reportTemplates.EChartPlus.hourlyReporthPath = (string)_regKeySub.GetValue("hourlyReporthPath", defaultTemplateLocation + @"\" + "Hourly.html");
                // Both monthly templates default to the same file, Montly.html.
                _appParameters.reportTemplates.EChartPlus.montlyByDaysReporthPath = (string)_regKeySub.GetValue("montlyByDaysReporthPath", defaultTemplateLocation + @"\" + "Montly.html");
                _appParameters.reportTemplates.EChartPlus.montlyReporthPath = (string)_regKeySub.GetValue("montlyReporthPath", defaultTemplateLocation + @"\" + "Montly.html");

                // Reassigning _regKeySub moves the following reads to the FloPro subkey; each
                // model block must come after its own CreateSubKey call, or it would read the
                // previous model's values.
                _regKeySub = _regKey.CreateSubKey(@"TemplateParameters\" + "FloPro");

                defaultTemplateLocation = System.IO.Directory.GetCurrentDirectory() + @"\" + "Templates" + @"\" + "FloPro";

                _appParameters.reportTemplates.FlowPro.snapshotPath = (string)_regKeySub.GetValue("snapshotPath", defaultTemplateLocation + @"\" + "Snapshot.html");
                _appParameters.reportTemplates.FlowPro.alarmReporthPath = (string)_regKeySub.GetValue("alarmReporthPath", defaultTemplateLocation + @"\" + "Alarm.html");
                _appParameters.reportTemplates.FlowPro.auditReporthPath = (string)_regKeySub.GetValue("auditReporthPath", defaultTemplateLocation + @"\" + "Audit.html");
                _appParameters.reportTemplates.FlowPro.calibrationReporthPath = (string)_regKeySub.GetValue("calibrationReporthPath", defaultTemplateLocation + @"\" + "Calibration.html");
                _appParameters.reportTemplates.FlowPro.currentDataReporthPath = (string)_regKeySub.GetValue("currentDataReporthPath", defaultTemplateLocation + @"\" + "Custom.html");
                _appParameters.reportTemplates.FlowPro.dailyByHourReporthPath = (string)_regKeySub.GetValue("dailyByHourReporthPath", defaultTemplateLocation + @"\" + "DailyHour.html");
                _appParameters.reportTemplates.FlowPro.dailyReporthPath = (string)_regKeySub.GetValue("dailyReporthPath", defaultTemplateLocation + @"\" + "Daily.html");
                _appParameters.reportTemplates.FlowPro.hourlyReporthPath = (string)_regKeySub.GetValue("hourlyReporthPath", defaultTemplateLocation + @"\" + "Hourly.html");
                _appParameters.reportTemplates.FlowPro.montlyByDaysReporthPath = (string)_regKeySub.GetValue("montlyByDaysReporthPath", defaultTemplateLocation + @"\" + "Montly.html");
                _appParameters.reportTemplates.FlowPro.montlyReporthPath = (string)_regKeySub.GetValue("montlyReporthPath", defaultTemplateLocation + @"\" + "Montly.html");

                // EChart uses the same ten value names and default file names as EChartPlus, only
                // under its own subkey and Templates folder.
                _regKeySub = _regKey.CreateSubKey(@"TemplateParameters\" + "EChart");

                defaultTemplateLocation = System.IO.Directory.GetCurrentDirectory() + @"\" + "Templates" + @"\" + "EChart";

                _appParameters.reportTemplates.EChart.snapshotPath = (string)_regKeySub.GetValue("snapshotPath", defaultTemplateLocation + @"\" + "Snapshot.html");
                _appParameters.reportTemplates.EChart.alarmReporthPath = (string)_regKeySub.GetValue("alarmReporthPath", defaultTemplateLocation + @"\" + "Alarm.html");
                _appParameters.reportTemplates.EChart.auditReporthPath = (string)_regKeySub.GetValue("auditReporthPath", defaultTemplateLocation + @"\" + "Audit.html");
                _appParameters.reportTemplates.EChart.calibrationReporthPath = (string)_regKeySub.GetValue("calibrationReporthPath", defaultTemplateLocation + @"\" + "Calibration.html");
                _appParameters.reportTemplates.EChart.currentDataReporthPath = (string)_regKeySub.GetValue("currentDataReporthPath", defaultTemplateLocation + @"\" + "Custom.html");
                _appParameters.reportTemplates.EChart.dailyByHourReporthPath = (string)_regKeySub.GetValue("dailyByHourReporthPath", defaultTemplateLocation + @"\" + "DailyHour.html");
                _appParameters.reportTemplates.EChart.dailyReporthPath = (string)_regKeySub.GetValue("dailyReporthPath", defaultTemplateLocation + @"\" + "Daily.html");
                _appParameters.reportTemplates.EChart.hourlyReporthPath = (string)_regKeySub.GetValue("hourlyReporthPath", defaultTemplateLocation + @"\" + "Hourly.html");
                _appParameters.reportTemplates.EChart.montlyByDaysReporthPath = (string)_regKeySub.GetValue("montlyByDaysReporthPath", defaultTemplateLocation + @"\" + "Montly.html");
                _appParameters.reportTemplates.EChart.montlyReporthPath = (string)_regKeySub.GetValue("montlyReporthPath", defaultTemplateLocation + @"\" + "Montly.html");

                // ELite follows the same ten-name layout under its own subkey and folder.
                _regKeySub = _regKey.CreateSubKey(@"TemplateParameters\" + "ELite");

                defaultTemplateLocation = System.IO.Directory.GetCurrentDirectory() + @"\" + "Templates" + @"\" + "ELite";

                _appParameters.reportTemplates.ELite.snapshotPath = (string)_regKeySub.GetValue("snapshotPath", defaultTemplateLocation + @"\" + "Snapshot.html");
                _appParameters.reportTemplates.ELite.alarmReporthPath = (string)_regKeySub.GetValue("alarmReporthPath", defaultTemplateLocation + @"\" + "Alarm.html");
                _appParameters.reportTemplates.ELite.auditReporthPath = (string)_regKeySub.GetValue("auditReporthPath", defaultTemplateLocation + @"\" + "Audit.html");
                _appParameters.reportTemplates.ELite.calibrationReporthPath = (string)_regKeySub.GetValue("calibrationReporthPath", defaultTemplateLocation + @"\" + "Calibration.html");
                _appParameters.reportTemplates.ELite.currentDataReporthPath = (string)_regKeySub.GetValue("currentDataReporthPath", defaultTemplateLocation + @"\" + "Custom.html");
                _appParameters.reportTemplates.ELite.dailyByHourReporthPath = (string)_regKeySub.GetValue("dailyByHourReporthPath", defaultTemplateLocation + @"\" + "DailyHour.html");
                _appParameters.reportTemplates.ELite.dailyReporthPath = (string)_regKeySub.GetValue("dailyReporthPath", defaultTemplateLocation + @"\" + "Daily.html");
                _appParameters.reportTemplates.ELite.hourlyReporthPath = (string)_regKeySub.GetValue("hourlyReporthPath", defaultTemplateLocation + @"\" + "Hourly.html");
                _appParameters.reportTemplates.ELite.montlyByDaysReporthPath = (string)_regKeySub.GetValue("montlyByDaysReporthPath", defaultTemplateLocation + @"\" + "Montly.html");
                _appParameters.reportTemplates.ELite.montlyReporthPath = (string)_regKeySub.GetValue("montlyReporthPath", defaultTemplateLocation + @"\" + "Montly.html");

                // ELite_EXP, with the underscore, names both the subkey and the Templates folder.
                _regKeySub = _regKey.CreateSubKey(@"TemplateParameters\" + "ELite_EXP");

                defaultTemplateLocation = System.IO.Directory.GetCurrentDirectory() + @"\" + "Templates" + @"\" + "ELite_EXP";

                _appParameters.reportTemplates.ELite_EXP.snapshotPath = (string)_regKeySub.GetValue("snapshotPath", defaultTemplateLocation + @"\" + "Snapshot.html");
                _appParameters.reportTemplates.ELite_EXP.alarmReporthPath = (string)_regKeySub.GetValue("alarmReporthPath", defaultTemplateLocation + @"\" + "Alarm.html");
                _appParameters.reportTemplates.ELite_EXP.auditReporthPath = (string)_regKeySub.GetValue("auditReporthPath", defaultTemplateLocation + @"\" + "Audit.html");
                _appParameters.reportTemplates.ELite_EXP.calibrationReporthPath = (string)_regKeySub.GetValue("calibrationReporthPath", defaultTemplateLocation + @"\" + "Calibration.html");
                _appParameters.reportTemplates.ELite_EXP.currentDataReporthPath = (string)_regKeySub.GetValue("currentDataReporthPath", defaultTemplateLocation + @"\" + "Custom.html");
                _appParameters.reportTemplates.ELite_EXP.dailyByHourReporthPath = (string)_regKeySub.GetValue("dailyByHourReporthPath", defaultTemplateLocation + @"\" + "DailyHour.html");
                _appParameters.reportTemplates.ELite_EXP.dailyReporthPath = (string)_regKeySub.GetValue("dailyReporthPath", defaultTemplateLocation + @"\" + "Daily.html");
                _appParameters.reportTemplates.ELite_EXP.hourlyReporthPath = (string)_regKeySub.GetValue("hourlyReporthPath", defaultTemplateLocation + @"\" + "Hourly.html");
                _appParameters.reportTemplates.ELite_EXP.montlyByDaysReporthPath = (string)_regKeySub.GetValue("montlyByDaysReporthPath", defaultTemplateLocation + @"\" + "Montly.html");
                _appParameters.reportTemplates.ELite_EXP.montlyReporthPath = (string)_regKeySub.GetValue("montlyReporthPath", defaultTemplateLocation + @"\" + "Montly.html");

                // EPlusTS keeps only five templates: snapshot, alarm, daily, hourly and well.
                // writeValues stores the same five.
                _regKeySub = _regKey.CreateSubKey(@"TemplateParameters\" + "EPlusTS");

                // Example: C:\App gives C:\App\Templates\EPlusTS\Well.html as the well template
                // fallback.
                defaultTemplateLocation = System.IO.Directory.GetCurrentDirectory() + @"\" + "Templates" + @"\" + "EPlusTS";

                _appParameters.reportTemplates.EPlusTS.snapshotPath = (string)_regKeySub.GetValue("snapshotPath", defaultTemplateLocation + @"\" + "Snapshot.html");
                _appParameters.reportTemplates.EPlusTS.alarmReporthPath = (string)_regKeySub.GetValue("alarmReporthPath", defaultTemplateLocation + @"\" + "Alarm.html");
                _appParameters.reportTemplates.EPlusTS.dailyReporthPath = (string)_regKeySub.GetValue("dailyReporthPath", defaultTemplateLocation + @"\" + "Daily.html");
                _appParameters.reportTemplates.EPlusTS.hourlyReporthPath = (string)_regKeySub.GetValue("hourlyReporthPath", defaultTemplateLocation + @"\" + "Hourly.html");
                // The well template path is read only for EPlusTS; none of the other model blocks
                // here reads one.
                _appParameters.reportTemplates.EPlusTS.wellReporthPath = (string)_regKeySub.GetValue("wellReporthPath", defaultTemplateLocation + @"\" + "Well.html");

                // Wiring paths are read as WiringPath_1 up to WiringPath_n, where n is the number
                // of values in the subkey, each replacing the default path of its index. The loop
                // assumes the subkey holds only these names, numbered without gaps. Any other value
                // name adds to the count, and a missing number sets its path to an empty string.
                _regKeySub = _regKey.CreateSubKey(@"WiringPaths\" + "EChartPlus");

                // Example: a subkey holding WiringPath_1 and WiringPath_2 has ValueCount 2, so i
                // runs 0 and 1, reading WiringPath_1 into index 0 and WiringPath_2 into index 1.
                // An empty or newly created subkey gives no iterations and leaves the default list
                // as it was.
                for (int i = 0; i < _regKeySub.ValueCount; i++)
                {
                    // The loop index is zero-based while value names start at 1, hence i + 1.
                    setWiringPath(_appParameters.wiringPaths.EChartPlus, i, (string)_regKeySub.GetValue("WiringPath_" + (i + 1).ToString(), ""));
                }

                // The FloPro subkey feeds the FlowPro list, matching the names writeValues uses.
                _regKeySub = _regKey.CreateSubKey(@"WiringPaths\" + "FloPro");

                for (int i = 0; i < _regKeySub.ValueCount; i++)
                {
                    setWiringPath(_appParameters.wiringPaths.FlowPro, i, (string)_regKeySub.GetValue("WiringPath_" + (i + 1).ToString(), ""));
                }

                // The EChart list is filled the same way from its own subkey.
                _regKeySub = _regKey.CreateSubKey(@"WiringPaths\" + "EChart");

                for (int i = 0; i < _regKeySub.ValueCount; i++)
                {
                    setWiringPath(_appParameters.wiringPaths.EChart, i, (string)_regKeySub.GetValue("WiringPath_" + (i + 1).ToString(), ""));
                }

                // The ELite list is filled the same way from its own subkey.
                _regKeySub = _regKey.CreateSubKey(@"WiringPaths\" + "ELite");

                for (int i = 0; i < _regKeySub.ValueCount; i++)
                {
                    setWiringPath(_appParameters.wiringPaths.ELite, i, (string)_regKeySub.GetValue("WiringPath_" + (i + 1).ToString(), ""));
                }

                // The ELite_EXP list is filled the same way from its own subkey.
                _regKeySub = _regKey.CreateSubKey(@"WiringPaths\" + "ELite_EXP");

                for (int i = 0; i < _regKeySub.ValueCount; i++)
                {
                    setWiringPath(_appParameters.wiringPaths.ELite_EXP, i, (string)_regKeySub.GetValue("WiringPath_" + (i + 1).ToString(), ""));
                }

                // The EPlusTS list is filled the same way from its own subkey.
                _regKeySub = _regKey.CreateSubKey(@"WiringPaths\" + "EPlusTS");

                for (int i = 0; i < _regKeySub.ValueCount; i++)
                {
                    setWiringPath(_appParameters.wiringPaths.EPlusTS, i, (string)_regKeySub.GetValue("WiringPath_" + (i + 1).ToString(), ""));
                }

                // The Common list is filled the same way from its own subkey.
                _regKeySub = _regKey.CreateSubKey(@"WiringPaths\" + "Common");

                for (int i = 0; i < _regKeySub.ValueCount; i++)
                {
                    setWiringPath(_appParameters.wiringPaths.Common, i, (string)_regKeySub.GetValue("WiringPath_" + (i + 1).ToString(), ""));
                }
            }
        }

        /// <summary>
        /// A stored wiring path replaces the default path of its index; a path past the defaults is
        /// added.
        /// </summary>
        private static void setWiringPath(List<string> paths, int index, string path)
        {
            // Because loadValues calls this with indices 0, 1, 2 in order, an index is never more
            // than Count, so Add always places the path at that index. Example: with two default
            // paths and three stored, indices 0 and 1 replace the defaults and index 2 is
            // appended, giving three entries.
            if (index < paths.Count)
            {
                // With fewer stored paths than defaults, the entries past the last stored index
                // keep their default values.
                paths[index] = path;
            }
            else
            {
                paths.Add(path);
            }
        }

        /// <summary>
        /// Saves _appParameters using the same key and value names loadValues reads. Each mapping
        /// here must stay the inverse of the one in loadValues, or settings change on the next
        /// start.
        /// </summary>
        public void writeValues()
        {
            // RegistryKey.SetValue throws ArgumentNullException for a null value, so comPortName
            // must be non-null here. Without an explicit kind, a string is stored as String.
            _regKeyStatic.SetValue("ComPort", _appParameters.modbusParameters.comPortName);

            // Opened with CreateSubKey, so a save works even when this subkey was never created,
            // and the writable key it returns permits SetValue.
            RegistryKey _regKeySub = _regKey.CreateSubKey("CommunicationParameters");

            // The protocol and baud rate are stored as their underlying enum integers. loadValues
            // decodes them with its own numeric cases, so the two sides agree only while those
            // integers match those cases.
            _regKeySub.SetValue("Protocol", Convert.ToInt32(_appParameters.modbusParameters.protocol));
            _regKeySub.SetValue("BaudRate", Convert.ToInt32(_appParameters.modbusParameters.baudRate));
            // Written as the int it holds; loadValues accepts only 7 or 8 and turns anything else
            // into 8 on the next start.
            _regKeySub.SetValue("DataBits", _appParameters.modbusParameters.dataBits);

            // Mirror of the decoding switch in loadValues: Even becomes 1, Odd becomes 2, and None
            // and any other parity become 0.
            switch (_appParameters.modbusParameters.parity)
            {
                case Parity.Even:
                    _regKeySub.SetValue("Parity", 1);
                    break;
                case Parity.Odd:
                    _regKeySub.SetValue("Parity", 2);
                    break;
                default:
                    _regKeySub.SetValue("Parity", 0);
                    break;
            }

            // An int passed without a kind is stored as DWord, which the (int) unboxing in
            // loadValues needs.
            _regKeySub.SetValue("Retry", _appParameters.modbusParameters.numberOfRetry);
            _regKeySub.SetValue("TimeOut", _appParameters.modbusParameters.timeout);
            _regKeySub.SetValue("UnitID", _appParameters.modbusParameters.unitID);

            // Mirror of the load switch: One becomes 1, Two becomes 2, and any other value becomes
            // 0.
            switch (_appParameters.modbusParameters.stopBits)
            {
                case StopBits.One:
                    _regKeySub.SetValue("StopBits", 1);
                    break;
                case StopBits.Two:
                    _regKeySub.SetValue("StopBits", 2);
                    break;
                default:
                    _regKeySub.SetValue("StopBits", 0);
                    break;
            }

            _regKeySub.SetValue("AutoDetectTimeOut", _appParameters.modbusParameters.autoDetectTimeOut);
            _regKeySub.SetValue("IPAddress", _appParameters.modbusParameters.ipAddress.ToString());
            _regKeySub.SetValue("IPPort", _appParameters.modbusParameters.ipPort);
            // Convert.ToInt32 turns each bool into 1 or 0 so that loadValues can unbox it as int.
            _regKeySub.SetValue("FloatHiLoOrder", Convert.ToInt32(_appParameters.modbusParameters.floatHiLoOrder));
            _regKeySub.SetValue("Float4ByteRegister", Convert.ToInt32(_appParameters.modbusParameters.floatFourByteRegister));

            // SetValue only adds or replaces values, so any other value already in this subkey is
            // left as it is.
            _regKeySub = _regKey.CreateSubKey("Others");

            // A null or empty recent-files list is not written. Any earlier "RecentlyFiles" value
            // then stays in the registry and is loaded again next time.
            if (_appParameters.recentlyFileList != null && _appParameters.recentlyFileList.Count > 0)
            {
                // A string[] passed without a kind is stored as a multi-string value, which
                // GetValue returns as string[] on load.
                _regKeySub.SetValue("RecentlyFiles", _appParameters.recentlyFileList.ToArray());
            }

            // Stores the enum's underlying integer, which loadValues casts straight back.
            _regKeySub.SetValue("DefaultFlowComputer", (int)_appParameters.defaultFlowComputer);
            _regKeySub.SetValue("ShowSelectionWindow", Convert.ToInt32(_appParameters.showSelectionWindow));
            // Strings saved with an explicit RegistryValueKind.String must not be null; SetValue
            // rejects a null value.
            _regKeySub.SetValue("DownloadrePath", _appParameters.downloaderPath, RegistryValueKind.String);

            // getFlag packs the diagnostic screen settings into the single integer that setFlag
            // unpacks on load.
            _regKeySub.SetValue("DiagosticScreenFlag", _appParameters.diagnosticScreenParameters.getFlag());

            // Each bool goes through Convert.ToInt32 to become 1 or 0 before saving.
            _regKeySub.SetValue("FlowRateGAS1TS", Convert.ToInt32(_appParameters.flowRateTS.gas1));
            _regKeySub.SetValue("FlowRateGAS2TS", Convert.ToInt32(_appParameters.flowRateTS.gas2));
            _regKeySub.SetValue("FlowRateOILTS", Convert.ToInt32(_appParameters.flowRateTS.oil));
            _regKeySub.SetValue("FlowRateUnitOILTS", Convert.ToInt32(_appParameters.flowRateTS.oilUnit));
            _regKeySub.SetValue("FlowRateWATERTS", Convert.ToInt32(_appParameters.flowRateTS.water));
            _regKeySub.SetValue("FlowRateUnitWATERTS", Convert.ToInt32(_appParameters.flowRateTS.waterUnit));
            _regKeySub.SetValue("CustomHelpPagesPath", _appParameters.helpParameters.customHelpPagesPath, RegistryValueKind.String);
            _regKeySub.SetValue("CustomNotesPath", _appParameters.helpParameters.customNotesPath, RegistryValueKind.String);
            // When a bool is saved with RegistryValueKind.DWord, it is converted to 0 or 1. That
            // matches the (int) unboxing in loadValues.
            _regKeySub.SetValue("CustomNotesVisibility", _appParameters.helpParameters.isCustomNotesVisible, RegistryValueKind.DWord);
            _regKeySub.SetValue("ShowNotificationsInHelp", _appParameters.helpParameters.showNotificationsInHelp, RegistryValueKind.DWord);

            _regKeySub.SetValue("CurrentSkin", _appParameters.skinParameters.currentSkin, RegistryValueKind.String);
            _regKeySub.SetValue("SkinPath", _appParameters.skinParameters.skinPath, RegistryValueKind.String);

            // The five contact strings go to the same nested subkey they are read from.
            _regKeySub = _regKey.CreateSubKey("Others\\CreateLogParameters");

            _regKeySub.SetValue("CreateLogFolder", _appParameters.createLog.Folder, RegistryValueKind.String);
            _regKeySub.SetValue("CreateLogName", _appParameters.createLog.Name, RegistryValueKind.String);
            _regKeySub.SetValue("CreateLogMail", _appParameters.createLog.Mail, RegistryValueKind.String);
            _regKeySub.SetValue("CreateLogTelephone", _appParameters.createLog.Telephone, RegistryValueKind.String);
            _regKeySub.SetValue("CreateLogCompany", _appParameters.createLog.Company, RegistryValueKind.String);

            _regKeySub = _regKey.CreateSubKey("TemplateParameters");

            // Written without a kind, so each string is stored as String. Once saved, these
            // folders no longer follow the working directory: loadValues finds the stored text and
            // skips the GetCurrentDirectory fallback.
            _regKeySub.SetValue("defaultDirForReports", _appParameters.reportTemplates.defaultDirForReports);
            _regKeySub.SetValue("defaultDirForConfiguration", _appParameters.reportTemplates.defaultDirForConfiguration);

            _regKeySub = _regKey.CreateSubKey("MdbDriverForm");

            // The ushort fields are saved as DWORDs, so they come back as int and are narrowed
            // again by Convert.ToUInt16 on load.
            _regKeySub.SetValue("SingleRegister", _appParameters.modbusDriverFormParameters.singleRegister, RegistryValueKind.DWord);
            _regKeySub.SetValue("StartRegister", _appParameters.modbusDriverFormParameters.startRegister, RegistryValueKind.DWord);
            _regKeySub.SetValue("SingleData", _appParameters.modbusDriverFormParameters.singleData, RegistryValueKind.String);
            _regKeySub.SetValue("Quantity", _appParameters.modbusDriverFormParameters.quantity, RegistryValueKind.DWord);
            // The enum is cast to int so that the DWord kind receives a number; loadValues casts
            // it straight back.
            _regKeySub.SetValue("RegisterType", (int)_appParameters.modbusDriverFormParameters.registerType, RegistryValueKind.DWord);
            _regKeySub.SetValue("From16Bit", _appParameters.modbusDriverFormParameters.from16, RegistryValueKind.DWord);
            _regKeySub.SetValue("To16Bit", _appParameters.modbusDriverFormParameters.to16, RegistryValueKind.DWord);
            _regKeySub.SetValue("From32Bit", _appParameters.modbusDriverFormParameters.from32, RegistryValueKind.DWord);
            _regKeySub.SetValue("To32Bit", _appParameters.modbusDriverFormParameters.to32, RegistryValueKind.DWord);
            _regKeySub.SetValue("FromFloat", _appParameters.modbusDriverFormParameters.fromFloat, RegistryValueKind.DWord);
            _regKeySub.SetValue("ToFloat", _appParameters.modbusDriverFormParameters.toFloat, RegistryValueKind.DWord);

            // Report values go back into the subkey loadValues reads them from.
            _regKeySub = _regKey.CreateSubKey("HistoricalReports");

            // Only reports present in the collection are written. A value for a report that is
            // absent from the collection stays as an earlier save left it.
            foreach (Report reportDef in _appParameters.historicalReports.reports)
            {
                switch (reportDef.name)
                {
                    case ReportName.ALARM:
                        // Each case writes exactly the value names its matching case in loadValues
                        // reads; adding a field on one side only breaks the round trip for that
                        // report.
                        _regKeySub.SetValue("isCheckedAlarm", reportDef.isChecked, RegistryValueKind.DWord);
                        _regKeySub.SetValue("numberOfReportsAlarm", reportDef.numberOfReports, RegistryValueKind.DWord);
                        _regKeySub.SetValue("startFromAlarm", reportDef.startFrom, RegistryValueKind.DWord);
                        break;
                    case ReportName.AUDIT:
                        _regKeySub.SetValue("isCheckedAudit", reportDef.isChecked, RegistryValueKind.DWord);
                        _regKeySub.SetValue("numberOfReportsAudit", reportDef.numberOfReports, RegistryValueKind.DWord);
                        _regKeySub.SetValue("startFromAudit", reportDef.startFrom, RegistryValueKind.DWord);
                        break;
                    case ReportName.HOURLY:
                        _regKeySub.SetValue("isCheckedHourly", reportDef.isChecked, RegistryValueKind.DWord);
                        _regKeySub.SetValue("numberOfReportsHourly", reportDef.numberOfReports, RegistryValueKind.DWord);
                        _regKeySub.SetValue("startFromHourly", reportDef.startFrom, RegistryValueKind.DWord);
                        break;
                    case ReportName.CALIBRATION:
                        // CALIBRATION and WELL save no start point, matching loadValues.
                        _regKeySub.SetValue("isCheckedCalibration", reportDef.isChecked, RegistryValueKind.DWord);
                        _regKeySub.SetValue("numberOfReportsCalibration", reportDef.numberOfReports, RegistryValueKind.DWord);
                        break;
                    case ReportName.WELL:
                        _regKeySub.SetValue("isCheckedWell", reportDef.isChecked, RegistryValueKind.DWord);
                        _regKeySub.SetValue("numberOfReportsWell", reportDef.numberOfReports, RegistryValueKind.DWord);
                        break;
                    case ReportName.SNAPSHOT:
                        _regKeySub.SetValue("isCheckedSnapshot", reportDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ReportName.DAILY_TOTAL:
                        _regKeySub.SetValue("isCheckedDailyTotals", reportDef.isChecked, RegistryValueKind.DWord);
                        _regKeySub.SetValue("numberOfReportsDailyTotals", reportDef.numberOfReports, RegistryValueKind.DWord);
                        _regKeySub.SetValue("startFromDailyTotals", reportDef.startFrom, RegistryValueKind.DWord);
                        break;
                    case ReportName.DAILY_HOUR:
                        _regKeySub.SetValue("isCheckedDailyHour", reportDef.isChecked, RegistryValueKind.DWord);
                        _regKeySub.SetValue("numberOfReportsDailyHour", reportDef.numberOfReports, RegistryValueKind.DWord);
                        _regKeySub.SetValue("startFromDailyHour", reportDef.startFrom, RegistryValueKind.DWord);
                        break;
                    case ReportName.MONTH_TOTAL:
                        _regKeySub.SetValue("isCheckedMonthTotals", reportDef.isChecked, RegistryValueKind.DWord);
                        _regKeySub.SetValue("numberOfReportsMonthTotals", reportDef.numberOfReports, RegistryValueKind.DWord);
                        _regKeySub.SetValue("startFromMonthTotals", reportDef.startFrom, RegistryValueKind.DWord);
                        break;
                    case ReportName.MONTH_DAY:
                        _regKeySub.SetValue("isCheckedMonthDay", reportDef.isChecked, RegistryValueKind.DWord);
                        // startFrom is saved under "numberOfReportsMonthDay", mirroring how
                        // loadValues reads it for MONTH_DAY.
                        _regKeySub.SetValue("numberOfReportsMonthDay", reportDef.startFrom, RegistryValueKind.DWord);
                        break;
                    case ReportName.CUSTOM:
                        _regKeySub.SetValue("isCheckedCustom", reportDef.isChecked, RegistryValueKind.DWord);
                        break;
                    default:
                        break;
                }
            }

            // The polling and output settings are written in a different order from loadValues;
            // order does not matter because each value is found by name.
            _regKeySub.SetValue("overwrite", _appParameters.historicalReports.overwrite, RegistryValueKind.DWord);
            _regKeySub.SetValue("meterIDName", _appParameters.historicalReports.meterIDasName, RegistryValueKind.DWord);
            _regKeySub.SetValue("saveAsHtml", _appParameters.historicalReports.saveAsHTML, RegistryValueKind.DWord);
            _regKeySub.SetValue("saveAsPDF", _appParameters.historicalReports.saveAsPDF, RegistryValueKind.DWord);
            // The report name is written without a kind, so SetValue picks one from the runtime
            // type, which is String for a string.
            _regKeySub.SetValue("reportName", _appParameters.historicalReports.reportName);
            _regKeySub.SetValue("autoPoll", _appParameters.historicalReports.autoPoll, RegistryValueKind.DWord);
            _regKeySub.SetValue("firstPollStartTime10Sec", _appParameters.historicalReports.firstPollStartTime10Sec, RegistryValueKind.DWord);
            // Saving these strings fixes them in the registry, so later loads use the saved text
            // instead of the current time.
            _regKeySub.SetValue("firstPollDate", _appParameters.historicalReports.firstPollDate, RegistryValueKind.String);
            _regKeySub.SetValue("firstPollTime", _appParameters.historicalReports.firstPollTime, RegistryValueKind.String);
            // pollOnce, pollMinutes and pollSeconds are saved as separate values, matching the
            // separate reads on load.
            _regKeySub.SetValue("pollOnce", _appParameters.historicalReports.pollOnce, RegistryValueKind.DWord);
            _regKeySub.SetValue("pollMinutes", _appParameters.historicalReports.pollMinutes, RegistryValueKind.DWord);
            _regKeySub.SetValue("pollSeconds", _appParameters.historicalReports.pollSeconds, RegistryValueKind.DWord);
            _regKeySub.SetValue("cfxFormat", _appParameters.historicalReports.cfxFormat, RegistryValueKind.DWord);
            _regKeySub.SetValue("cfxV8Format", _appParameters.historicalReports.cfxV8Format, RegistryValueKind.DWord);
            _regKeySub.SetValue("PRIRONORFormat", _appParameters.historicalReports.PRIRONORFormat, RegistryValueKind.DWord);
            // PGASdetail and PGASperiod are saved under the "PRIRONOR" names that loadValues
            // reads.
            _regKeySub.SetValue("PRIRONORDetail", _appParameters.historicalReports.PGASdetail, RegistryValueKind.DWord);
            _regKeySub.SetValue("PRIRONORPeriod", _appParameters.historicalReports.PGASperiod, RegistryValueKind.DWord);


            // The path "TemplateParameters\\EChartPlus" here equals the concatenated path used on
            // load, so both open the same subkey.
            _regKeySub = _regKey.CreateSubKey("TemplateParameters\\EChartPlus");

            // Template paths are written without a kind, so each string is stored as String; a
            // null path makes SetValue throw.
            _regKeySub.SetValue("snapshotPath", _appParameters.reportTemplates.EChartPlus.snapshotPath);
            _regKeySub.SetValue("alarmReporthPath", _appParameters.reportTemplates.EChartPlus.alarmReporthPath);
            _regKeySub.SetValue("auditReporthPath", _appParameters.reportTemplates.EChartPlus.auditReporthPath);
            _regKeySub.SetValue("calibrationReporthPath", _appParameters.reportTemplates.EChartPlus.calibrationReporthPath);
            _regKeySub.SetValue("currentDataReporthPath", _appParameters.reportTemplates.EChartPlus.currentDataReporthPath);
            _regKeySub.SetValue("dailyByHourReporthPath", _appParameters.reportTemplates.EChartPlus.dailyByHourReporthPath);
            _regKeySub.SetValue("dailyReporthPath", _appParameters.reportTemplates.EChartPlus.dailyReporthPath);
            _regKeySub.SetValue("hourlyReporthPath", _appParameters.reportTemplates.EChartPlus.hourlyReporthPath);
            _regKeySub.SetValue("montlyByDaysReporthPath", _appParameters.reportTemplates.EChartPlus.montlyByDaysReporthPath);
            _regKeySub.SetValue("montlyReporthPath", _appParameters.reportTemplates.EChartPlus.montlyReporthPath);


            // The FlowPro paths go to the FloPro subkey, the name loadValues reads.
            _regKeySub = _regKey.CreateSubKey("TemplateParameters\\FloPro");

            _regKeySub.SetValue("snapshotPath", _appParameters.reportTemplates.FlowPro.snapshotPath);
            _regKeySub.SetValue("alarmReporthPath", _appParameters.reportTemplates.FlowPro.alarmReporthPath);
            _regKeySub.SetValue("auditReporthPath", _appParameters.reportTemplates.FlowPro.auditReporthPath);
            _regKeySub.SetValue("calibrationReporthPath", _appParameters.reportTemplates.FlowPro.calibrationReporthPath);
            _regKeySub.SetValue("currentDataReporthPath", _appParameters.reportTemplates.FlowPro.currentDataReporthPath);
            _regKeySub.SetValue("dailyByHourReporthPath", _appParameters.reportTemplates.FlowPro.dailyByHourReporthPath);
            _regKeySub.SetValue("dailyReporthPath", _appParameters.reportTemplates.FlowPro.dailyReporthPath);
            _regKeySub.SetValue("hourlyReporthPath", _appParameters.reportTemplates.FlowPro.hourlyReporthPath);
            _regKeySub.SetValue("montlyByDaysReporthPath", _appParameters.reportTemplates.FlowPro.montlyByDaysReporthPath);
            _regKeySub.SetValue("montlyReporthPath", _appParameters.reportTemplates.FlowPro.montlyReporthPath);

            // Same ten value names, written to the EChart subkey.
            _regKeySub = _regKey.CreateSubKey("TemplateParameters\\EChart");

            _regKeySub.SetValue("snapshotPath", _appParameters.reportTemplates.EChart.snapshotPath);
            _regKeySub.SetValue("alarmReporthPath", _appParameters.reportTemplates.EChart.alarmReporthPath);
            _regKeySub.SetValue("auditReporthPath", _appParameters.reportTemplates.EChart.auditReporthPath);
            _regKeySub.SetValue("calibrationReporthPath", _appParameters.reportTemplates.EChart.calibrationReporthPath);
            _regKeySub.SetValue("currentDataReporthPath", _appParameters.reportTemplates.EChart.currentDataReporthPath);
            _regKeySub.SetValue("dailyByHourReporthPath", _appParameters.reportTemplates.EChart.dailyByHourReporthPath);
            _regKeySub.SetValue("dailyReporthPath", _appParameters.reportTemplates.EChart.dailyReporthPath);
            _regKeySub.SetValue("hourlyReporthPath", _appParameters.reportTemplates.EChart.hourlyReporthPath);
            _regKeySub.SetValue("montlyByDaysReporthPath", _appParameters.reportTemplates.EChart.montlyByDaysReporthPath);
            _regKeySub.SetValue("montlyReporthPath", _appParameters.reportTemplates.EChart.montlyReporthPath);

            // Same ten value names, written to the ELite subkey.
            _regKeySub = _regKey.CreateSubKey("TemplateParameters\\ELite");

            _regKeySub.SetValue("snapshotPath", _appParameters.reportTemplates.ELite.snapshotPath);
            _regKeySub.SetValue("alarmReporthPath", _appParameters.reportTemplates.ELite.alarmReporthPath);
            _regKeySub.SetValue("auditReporthPath", _appParameters.reportTemplates.ELite.auditReporthPath);
            _regKeySub.SetValue("calibrationReporthPath", _appParameters.reportTemplates.ELite.calibrationReporthPath);
            _regKeySub.SetValue("currentDataReporthPath", _appParameters.reportTemplates.ELite.currentDataReporthPath);
            _regKeySub.SetValue("dailyByHourReporthPath", _appParameters.reportTemplates.ELite.dailyByHourReporthPath);
            _regKeySub.SetValue("dailyReporthPath", _appParameters.reportTemplates.ELite.dailyReporthPath);
            _regKeySub.SetValue("hourlyReporthPath", _appParameters.reportTemplates.ELite.hourlyReporthPath);
            _regKeySub.SetValue("montlyByDaysReporthPath", _appParameters.reportTemplates.ELite.montlyByDaysReporthPath);
            _regKeySub.SetValue("montlyReporthPath", _appParameters.reportTemplates.ELite.montlyReporthPath);

            // Same ten value names, written to the ELite_EXP subkey.
            _regKeySub = _regKey.CreateSubKey("TemplateParameters\\ELite_EXP");

            _regKeySub.SetValue("snapshotPath", _appParameters.reportTemplates.ELite_EXP.snapshotPath);
            _regKeySub.SetValue("alarmReporthPath", _appParameters.reportTemplates.ELite_EXP.alarmReporthPath);
            _regKeySub.SetValue("auditReporthPath", _appParameters.reportTemplates.ELite_EXP.auditReporthPath);
            _regKeySub.SetValue("calibrationReporthPath", _appParameters.reportTemplates.ELite_EXP.calibrationReporthPath);
            _regKeySub.SetValue("currentDataReporthPath", _appParameters.reportTemplates.ELite_EXP.currentDataReporthPath);
            _regKeySub.SetValue("dailyByHourReporthPath", _appParameters.reportTemplates.ELite_EXP.dailyByHourReporthPath);
            _regKeySub.SetValue("dailyReporthPath", _appParameters.reportTemplates.ELite_EXP.dailyReporthPath);
            _regKeySub.SetValue("hourlyReporthPath", _appParameters.reportTemplates.ELite_EXP.hourlyReporthPath);
            _regKeySub.SetValue("montlyByDaysReporthPath", _appParameters.reportTemplates.ELite_EXP.montlyByDaysReporthPath);
            _regKeySub.SetValue("montlyReporthPath", _appParameters.reportTemplates.ELite_EXP.montlyReporthPath);

            // Only the five EPlusTS paths that loadValues reads are written here.
            _regKeySub = _regKey.CreateSubKey("TemplateParameters\\EPlusTS");

            _regKeySub.SetValue("snapshotPath", _appParameters.reportTemplates.EPlusTS.snapshotPath);
            _regKeySub.SetValue("alarmReporthPath", _appParameters.reportTemplates.EPlusTS.alarmReporthPath);
            _regKeySub.SetValue("dailyReporthPath", _appParameters.reportTemplates.EPlusTS.dailyReporthPath);
            _regKeySub.SetValue("hourlyReporthPath", _appParameters.reportTemplates.EPlusTS.hourlyReporthPath);
            _regKeySub.SetValue("wellReporthPath", _appParameters.reportTemplates.EPlusTS.wellReporthPath);


            _regKeySub = _regKey.CreateSubKey("GraphicalCharts");

            // chartsPath is saved as String and the two format flags as DWord 0 or 1.
            _regKeySub.SetValue("chartsPath", _appParameters.graphicalCharts.chartsPath, RegistryValueKind.String);
            _regKeySub.SetValue("saveAsPNG", _appParameters.graphicalCharts.saveAsPNG, RegistryValueKind.DWord);
            _regKeySub.SetValue("saveAsPDF", _appParameters.graphicalCharts.saveAsPDF, RegistryValueKind.DWord);

            // Only charts present in the collection are written; a chart name without a case
            // writes nothing.
            foreach (Chart chartDef in _appParameters.graphicalCharts.charts)
            {
                switch (chartDef.name)
                {
                    case ChartName.AVERAGE_DAY_DP:
                        _regKeySub.SetValue("isCheckedAverageDayDP", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.AVERAGE_DAY_PRESSURE:
                        _regKeySub.SetValue("isCheckedAverageDayPressure", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.AVERAGE_DAY_TEMPERATURE:
                        _regKeySub.SetValue("isCheckedAverageDayTemperature", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.AVERAGE_DAY_FLOW:
                        _regKeySub.SetValue("isCheckedAverageDayFlow", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.AVERAGE_WEEK_DP:
                        _regKeySub.SetValue("isCheckedAverageWeekDP", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.AVERAGE_WEEK_PRESSURE:
                        _regKeySub.SetValue("isCheckedAverageWeekPressure", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.AVERAGE_WEEK_TEMPERATURE:
                        _regKeySub.SetValue("isCheckedAverageWeekTemperature", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.WEEK_CORRECTED_VOLUME:
                        // WEEK_CORRECTED_VOLUME and MONTHLY_CORRECTED_VOLUME keep the
                        // "AverageWeekFlow" and "AverageMonthFlow" value names that loadValues
                        // reads.
                        _regKeySub.SetValue("isCheckedAverageWeekFlow", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.AVERAGE_MONTH_DP:
                        _regKeySub.SetValue("isCheckedAverageMonthDP", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.AVERAGE_MONTH_PRESSURE:
                        _regKeySub.SetValue("isCheckedAverageMonthPressure", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.AVERAGE_MONTH_TEMPERATURE:
                        _regKeySub.SetValue("isCheckedAverageMonthTemperature", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.MONTHLY_CORRECTED_VOLUME:
                        _regKeySub.SetValue("isCheckedAverageMonthFlow", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.GAS_FLOW_RATE:
                        _regKeySub.SetValue("isCheckedGasFlowRate", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.OIL_FLOW_RATE:
                        _regKeySub.SetValue("isCheckedOilFlowRate", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.WATER_FLOW_RATE:
                        _regKeySub.SetValue("isCheckedWaterFlowRate", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.GAS_PRESSURE:
                        _regKeySub.SetValue("isCheckedGasFlowPressure", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    case ChartName.GAS_TEMPERATURE:
                        _regKeySub.SetValue("isCheckedGasTemperature", chartDef.isChecked, RegistryValueKind.DWord);
                        break;
                    default:
                        break;
                }
            }

            // Wiring paths are renumbered from 1 in list order on every save. Values left from an
            // earlier save are removed first, so loadValues counts only the current entries.
            _regKeySub = _regKey.CreateSubKey(@"WiringPaths\" + "EChartPlus");
            // GetValueNames returns an array taken before the loop, so deleting values while
            // iterating over it does not disturb the iteration. Clearing first matters: with three
            // old values and two current paths, WiringPath_3 would otherwise remain and raise
            // ValueCount to 3.
            foreach (string valueName in _regKeySub.GetValueNames())
            {
                _regKeySub.DeleteValue(valueName);
            }

            {
                // The counter starts at 1 because loadValues reads WiringPath_(i + 1) for a
                // zero-based i.
                int i = 1;

                foreach (string wp in _appParameters.wiringPaths.EChartPlus)
                {
                    // Example: a list of two paths writes WiringPath_1 and WiringPath_2, and the
                    // next load sees ValueCount 2 and reads both back. An empty list leaves the
                    // subkey empty, so the next load keeps the default paths.
                    _regKeySub.SetValue("WiringPath_" + i.ToString(), wp, RegistryValueKind.String);
                    i++;
                }

                // The FlowPro list is written to the FloPro subkey that loadValues reads.
                _regKeySub = _regKey.CreateSubKey(@"WiringPaths\" + "FloPro");
                foreach (string valueName in _regKeySub.GetValueNames())
                {
                    _regKeySub.DeleteValue(valueName);
                }

                // The counter is reset for each subkey so that numbering restarts at 1.
                i = 1;

                foreach (string wp in _appParameters.wiringPaths.FlowPro)
                {
                    _regKeySub.SetValue("WiringPath_" + i.ToString(), wp, RegistryValueKind.String);
                    i++;
                }

                // Same clear-then-renumber step for the EChart list.
                _regKeySub = _regKey.CreateSubKey(@"WiringPaths\" + "EChart");
                foreach (string valueName in _regKeySub.GetValueNames())
                {
                    _regKeySub.DeleteValue(valueName);
                }

                i = 1;

                foreach (string wp in _appParameters.wiringPaths.EChart)
                {
                    _regKeySub.SetValue("WiringPath_" + i.ToString(), wp, RegistryValueKind.String);
                    i++;
                }

                // Same clear-then-renumber step for the ELite list.
                _regKeySub = _regKey.CreateSubKey(@"WiringPaths\" + "ELite");
                foreach (string valueName in _regKeySub.GetValueNames())
                {
                    _regKeySub.DeleteValue(valueName);
                }

                i = 1;

                foreach (string wp in _appParameters.wiringPaths.ELite)
                {
                    _regKeySub.SetValue("WiringPath_" + i.ToString(), wp, RegistryValueKind.String);
                    i++;
                }

                // Same clear-then-renumber step for the ELite_EXP list.
                _regKeySub = _regKey.CreateSubKey(@"WiringPaths\" + "ELite_EXP");
                foreach (string valueName in _regKeySub.GetValueNames())
                {
                    _regKeySub.DeleteValue(valueName);
                }

                i = 1;

                foreach (string wp in _appParameters.wiringPaths.ELite_EXP)
                {
                    _regKeySub.SetValue("WiringPath_" + i.ToString(), wp, RegistryValueKind.String);
                    i++;
                }

                // Same clear-then-renumber step for the EPlusTS list.
                _regKeySub = _regKey.CreateSubKey(@"WiringPaths\" + "EPlusTS");
                foreach (string valueName in _regKeySub.GetValueNames())
                {
                    _regKeySub.DeleteValue(valueName);
                }

                i = 1;

                foreach (string wp in _appParameters.wiringPaths.EPlusTS)
                {
                    _regKeySub.SetValue("WiringPath_" + i.ToString(), wp, RegistryValueKind.String);
                    i++;
                }

                // Same clear-then-renumber step for the Common list.
                _regKeySub = _regKey.CreateSubKey(@"WiringPaths\" + "Common");
                foreach (string valueName in _regKeySub.GetValueNames())
                {
                    _regKeySub.DeleteValue(valueName);
                }

                i = 1;

                foreach (string wp in _appParameters.wiringPaths.Common)
                {
                    _regKeySub.SetValue("WiringPath_" + i.ToString(), wp, RegistryValueKind.String);
                    i++;
                }
            }
        }
    }
}
