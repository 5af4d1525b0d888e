/*
 * Holds the application's shared state for the selected flow computer model and reads register
 * values out of a Modbus table. Setting flowComputerID looks the model up in an attribute list
 * that the constructor fills, which keeps the display name and file extension in step with it. The
 * get readers fetch a register's text from modbusTableFunctions, either its live value or its
 * configuration value depending on live, and convert it, giving empty text or zero when lookup or
 * parsing fails. Firmware checks compare the raw version registers with per-model minimums.
 * Windows registry parameters are read and written through a WindowsRegistry helper.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Logger;
using MBusTable;
using ModBusDriver;
using Tools_WPF;

namespace Dynacom
{
    public class AppConfig
    {
        /// <summary>
        /// Write this through flowComputerID, or call setCurrentAttributes afterwards, so
        /// _flowComputerName and _flowComputerExt are recomputed.
        /// </summary>
        private FlowComputer _flowComputerID;
        private string _flowComputerName;
        /// <summary>
        /// Holds 0.00.00 until setFirmwareVersion formats the version registers, and again after
        /// resetFirmwareVersion.
        /// </summary>
        private string _firmwareVersion;
        private string _flowComputerExt;
        /// <summary>
        /// Rows of FlowComputerAttribute, filled once by setFlowComputerAttributes in the
        /// constructor and searched in insertion order by getName and getExtension.
        /// </summary>
        private ArrayList _flowComputerAttributes;
        private AppSettingsClasses.WindowsRegistry _winRegistry;
        private FlowComputer _defaultFC;

        #region Getters Setters

        public FlowComputer flowComputerID
        {
            // Assigning a model recomputes the name and extension at once; a value with no case in
            // setCurrentAttributes yields Unknown and cfg.
            set
            {
                _flowComputerID = value;
                setCurrentAttributes();
            }
            get { return _flowComputerID; }
        }
        public string flowComputerName
        {
            get { return _flowComputerName; }
        }
        public string flowComputerExt
        {
            get { return _flowComputerExt; }
        }
        public string firmwareVersion
        {
            get { return _firmwareVersion; }
        }
        /// <summary>
        /// Passes through the driver's online flag, so modbusTableFunctions and its modbus member
        /// must be assigned before this is read.
        /// </summary>
        public bool isOnLine
        {
            get { return modbusTableFunctions.modbus.isOnline; }
        }
        /// <summary>
        /// The constructor does not assign this, so the caller must set it before any register
        /// reader or firmware check is used; the getString-based readers catch the resulting
        /// exception and return empty text or zero.
        /// </summary>
        public MBusTable.ModBusTable modbusTableFunctions { get; set; }
        public Dynacom.Security.SecurityArea securityArea { get { return _securityArea; } set { _securityArea = value; } }
        /// <summary>
        /// Starts as a new SecurityArea instance; the setter can replace it.
        /// </summary>
        private Dynacom.Security.SecurityArea _securityArea = new Dynacom.Security.SecurityArea();
        public string webSiteAddress = "http://www.zalnezo.com";
        public FlowComputer defaultFC
        {
            get { return _defaultFC; }
        }
        /// <summary>
        /// Picks the source for getString and every reader built on it: true reads the live
        /// register value, false the value from the configuration.
        /// </summary>
        public bool live { get; set; }
        public bool autoPollReport { get; set; }

        #endregion
        /// <summary>
        /// Order matters: the list must exist and be filled before defaultvalues, because
        /// defaultvalues calls setCurrentAttributes, which looks names and extensions up in that
        /// list; with an empty list the default model would resolve to Unknown and cfg.
        /// </summary>
        public AppConfig()
        {
            _firmwareVersion = "0.00.00";
            _flowComputerAttributes = new ArrayList();
            _winRegistry = new AppSettingsClasses.WindowsRegistry();
            setFlowComputerAttributes();
            defaultvalues();
        }
        #region Windows Registry
        public AppSettingsClasses.ApplicationParameters appParameters
        {
            get { return _winRegistry.appParameters; }
        }
        /// <summary>
        /// Persists the current appParameters through the registry helper, logging before the
        /// write.
        /// </summary>
        public void writeWindowsRegistry()
        {
            Logger.Logger.Info("Writtening...", "WinRegistry");
            _winRegistry.writeValues();
        }
        #endregion
        #region General Functions
        /// <summary>
        /// Writes the backing field directly, not through flowComputerID, and then calls
        /// setCurrentAttributes itself so the name and extension still follow the model.
        /// </summary>
        public void defaultvalues()
        {
            _defaultFC = FlowComputer.ECHART_PLUS;
            _flowComputerID = _defaultFC;
            // Readers start on configuration values and automatic report polling starts off until
            // a caller changes them.
            live = false;
            autoPollReport = false;
            setCurrentAttributes();
        }
        #region Flow Computer Atributes
        // Set current atribute
        private void setCurrentAttributes()
        {
            // Each known model copies its name and extension from the table; the default branch
            // uses the same Unknown and cfg fallback that getName and getExtension return when no
            // row matches.
            switch (_flowComputerID)
            {
                case FlowComputer.FLOW_PRO:
                    _flowComputerName = getName(FlowComputer.FLOW_PRO);
                    _flowComputerExt = getExtension(FlowComputer.FLOW_PRO);
                    break;
                case FlowComputer.ECHART_PLUS:
                    _flowComputerName = getName(FlowComputer.ECHART_PLUS);
                    _flowComputerExt = getExtension(FlowComputer.ECHART_PLUS);
                    break;
                case FlowComputer.ECHART:
                    _flowComputerName = getName(FlowComputer.ECHART);
                    _flowComputerExt = getExtension(FlowComputer.ECHART);
                    break;
                case FlowComputer.ELITE:
                    _flowComputerName = getName(FlowComputer.ELITE);
                    _flowComputerExt = getExtension(FlowComputer.ELITE);
                    break;
                case FlowComputer.ELITE_EXP:
                    _flowComputerName = getName(FlowComputer.ELITE_EXP);
                    _flowComputerExt = getExtension(FlowComputer.ELITE_EXP);
                    break;
                case FlowComputer.EPLUS_TS:
                    _flowComputerName = getName(FlowComputer.EPLUS_TS);
                    _flowComputerExt = getExtension(FlowComputer.EPLUS_TS);
                    break;
                default:
                    _flowComputerName = "Unknown";
                    _flowComputerExt = "cfg";
                    break;
            }
        }
        //Set Flow Computer Attributres
        private void setFlowComputerAttributes()
        {
            // One row per model handled in setCurrentAttributes; every extension here is cfg. A
            // model missing from this list would still reach its case but get Unknown and cfg from
            // the lookups.
            _flowComputerAttributes.Add(new FlowComputerAttribute(FlowComputer.FLOW_PRO, "FloPro", "cfg"));
            _flowComputerAttributes.Add(new FlowComputerAttribute(FlowComputer.ECHART_PLUS, "E-Plus", "cfg"));
            _flowComputerAttributes.Add(new FlowComputerAttribute(FlowComputer.ECHART, "EChart", "cfg"));
            _flowComputerAttributes.Add(new FlowComputerAttribute(FlowComputer.ELITE, "E-Lite", "cfg"));
            _flowComputerAttributes.Add(new FlowComputerAttribute(FlowComputer.ELITE_EXP, "E-Lite EXP", "cfg"));
            _flowComputerAttributes.Add(new FlowComputerAttribute(FlowComputer.EPLUS_TS, "E-Plus TS", "cfg"));
        }
        // Get flow computer name
        private string getName(FlowComputer flowComputer)
        {
            // Linear scan; the first row with a matching model wins.
            foreach (FlowComputerAttribute obj in _flowComputerAttributes)
            {
                if (obj.flowComputerID == flowComputer)
                {
                    return obj.flowComputerName;
                }
            }
            return "Unknown";
        }
        // Get flow computer extension
        private string getExtension(FlowComputer flowComputer)
        {
            foreach (FlowComputerAttribute obj in _flowComputerAttributes)
            {
                if (obj.flowComputerID == flowComputer)
                {
                    return obj.flowComputerExt;
                }
            }
            return "cfg";
        }
        // Get all extensions
        public string getAllExtensions()
        {
            // Builds a file-dialog filter of description|pattern pairs, giving Configuration file
            // (*.cfg)|*.cfg|All Files (*.*)|*.*; it does not read the per-model extensions from
            // the table.
            string extensions = "*.cfg";
            return "Configuration file (" + extensions + ")" + "|" + extensions + "|All Files (*.*)|*.*";
        }
        #endregion
        // Get App Icon
        public BitmapFrame getIcon()
        {
            // Loads the icon from the assembly's embedded resources by its manifest name, which is
            // built from the default namespace and the folder path, so moving or renaming the icon
            // file changes the name this needs.
            return BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Dynacom.Icons.Dynacom.ico"));
        }
        public void resetFirmwareVersion()
        {
            _firmwareVersion = "0.00.00";
        }
        public bool setFirmwareVersion()
        {
            // Example: a major register of 1412 and a minor register of 5 give 14, the integer
            // part of 1412/100, then 12, the remainder padded to two digits, then 05, so 14.12.05.
            // The method returns true whenever it finishes.
            decimal major = Convert.ToDecimal(modbusTableFunctions.getElement(RegisterNamesFC.VERS_MAJOR.ToString()).valueLive);
            decimal version = Convert.ToDecimal(modbusTableFunctions.getElement(RegisterNamesFC.VERS_MINOR.ToString()).valueLive);
            _firmwareVersion = ((int)(major / 100)).ToString() + "." + (major % 100).ToString("00") + "." + version.ToString("00");
            return true;
        }
        public bool checkFirmwareVersion(FirmwareVersion version)
        {
            // Reads the same two registers as setFirmwareVersion but compares the raw numbers, not
            // the formatted string.
            decimal major = Convert.ToDecimal(modbusTableFunctions.getElement(RegisterNamesFC.VERS_MAJOR.ToString()).valueLive);
            decimal minor = Convert.ToDecimal(modbusTableFunctions.getElement(RegisterNamesFC.VERS_MINOR.ToString()).valueLive);
            // Only MIN_VERSION is checked; any other FirmwareVersion returns true. Within it, a
            // model fails when its major is below that model's minimum, or equals it with a minor
            // below that model's minimum; FLOW_PRO has no block and passes. Example for
            // ECHART_PLUS: 800 with minor 28 fails, 800 with 29 passes, and 801 with minor 0
            // passes because the minor is tested only when the major equals 800.
            switch (version)
            {
                case FirmwareVersion.MIN_VERSION:
                    //E+
                    if (_flowComputerID == FlowComputer.ECHART_PLUS)
                    {
                        if (major < 800)
                        {
                            return false;
                        }
                        else
                        {
                            if (major == 800 && minor < 29)
                            {
                                return false;
                            }
                        }
                    }
                    //Elite Exp
                    if (_flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        if (major < 1400)
                        {
                            return false;
                        }
                        else
                        {
                            if (major == 1400 && minor < 16)
                            {
                                return false;
                            }
                        }
                    }
                    //Elite
                    if (_flowComputerID == FlowComputer.ELITE)
                    {
                        if (major < 1000)
                        {
                            return false;
                        }
                        else
                        {
                            if (major == 1000 && minor < 10)
                            {
                                return false;
                            }
                        }
                    }
                    //EChart
                    if (_flowComputerID == FlowComputer.ECHART)
                    {
                        if (major < 609)
                        {
                            return false;
                        }
                        else
                        {
                            if (major == 609 && minor < 3)
                            {
                                return false;
                            }
                        }
                    }
                    //EPlus TS
                    if (_flowComputerID == FlowComputer.EPLUS_TS)
                    {
                        if (major < 600)
                        {
                            return false;
                        }
                        else
                        {
                            if (major == 600 && minor < 11)
                            {
                                return false;
                            }
                        }
                    }
                    break;
                default:
                    return true;
            }
            return true;
        }
        public bool checkLast24HoursFirmwareVersion(FirmwareVersion version)
        {
            decimal major = Convert.ToDecimal(modbusTableFunctions.getElement(RegisterNamesFC.VERS_MAJOR.ToString()).valueLive);
            decimal minor = Convert.ToDecimal(modbusTableFunctions.getElement(RegisterNamesFC.VERS_MINOR.ToString()).valueLive);
            bool isValid = true;
            // Same shape as checkFirmwareVersion but with higher minor minimums, and only
            // ECHART_PLUS, ELITE_EXP and ECHART are tested, so ELITE, EPLUS_TS and FLOW_PRO pass.
            // If major plus minor is not above zero, as when both registers read 0, the check is
            // skipped and the result is true. Example: ECHART at 609 with minor 14 fails here but
            // passes checkFirmwareVersion, whose minimum minor is 3.
            if (version == FirmwareVersion.MIN_VERSION && (minor + major) > 0)
            {
                //E+
                if (_flowComputerID == FlowComputer.ECHART_PLUS)
                {
                    if (major < 800)  
                    {
                        isValid = false;
                    }
                    else
                    {
                        if (major == 800 && minor < 38)
                        {
                            isValid = false;
                        }
                    }
                }
                //Elite Exp
                if (_flowComputerID == FlowComputer.ELITE_EXP)
                {
                    if (major < 1400)
                    {
                        isValid = false;
                    }
                    else
                    {
                        if (major == 1400 && minor < 25)
                        {
                            isValid = false;
                        }
                    }
                }
                //EChart
                if (_flowComputerID == FlowComputer.ECHART)
                {
                    if (major < 609)
                    {
                        isValid = false;
                    }
                    else
                    {
                        if (major == 609 && minor < 15)
                        {
                            isValid = false;
                        }
                    }
                }
            }
            return isValid;
        }
        public string getString(RegisterNamesFC register)
        {
            return getString(register.ToString());
        }
        /// <summary>
        /// Always returns the live value, whatever live is set to; any exception during the lookup,
        /// including one from a missing register, yields an empty string.
        /// </summary>
        public string getStringLive(RegisterNamesFC register)
        {
            try
            {
                return modbusTableFunctions.getElement(register.ToString()).valueStringLive;
            }
            catch(Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// Any exception while looking up or reading the element gives an empty string, which the
        /// numeric readers then turn into 0 and the time readers into zero fields.
        /// </summary>
        public string getString(string register)
        {
            try
            {
                if (live)
                {
                    return modbusTableFunctions.getElement(register).valueStringLive;
                }
                return modbusTableFunctions.getElement(register).valueStringCFG;
            }
            catch(Exception)
            {
                return "";
            }
        }
        public int getInt32(RegisterNamesFC register)
        {
            return getInt32(register.ToString());
        }
        /// <summary>
        /// Parses the text that getString chose; empty or unparsable text, including the empty
        /// result of a failed lookup, returns 0, so a failure cannot be told apart from a real
        /// zero.
        /// </summary>
        public int getInt32(string register)
        {
            int value = 0;
            string valueString = getString(register);
            if (!int.TryParse(valueString, out value))
            {
                return 0;
            }
            return value;
        }
        public uint getUInt32(RegisterNamesFC register)
        {
            return getUInt32(register.ToString());
        }
        public uint getUInt32(string register)
        {
            uint value = 0;
            string valueString = getString(register);
            if (!uint.TryParse(valueString, out value))
            {
                return 0;
            }
            return value;
        }
        /// <summary>
        /// Goes through the string overload of getString, so the live flag applies here too; text
        /// outside the 16-bit range fails to parse, for example 40000 returns 0.
        /// </summary>
        public short getInt16(RegisterNamesFC register)
        {
            short value = 0;
            string valueString = getString(register);
            if (!short.TryParse(valueString, out value))
            {
                return 0;
            }
            return value;
        }
        /// <summary>
        /// Negative or oversized text fails to parse, so -1 and 70000 both return 0.
        /// </summary>
        public ushort getUInt16(RegisterNamesFC register)
        {
            ushort value = 0;
            string valueString = getString(register);
            if (!ushort.TryParse(valueString, out value))
            {
                return 0;
            }
            return value;
        }
        public float getFloat(RegisterNamesFC register)
        {
            return getFloat(register.ToString());
        }
        /// <summary>
        /// Parsing uses the current culture's number format, so the same register text can read
        /// differently under different regional settings.
        /// </summary>
        public float getFloat(string register)
        {
            float value = 0;
            string valueString = getString(register);
            if (!float.TryParse(valueString, out value))
            {
                return 0;
            }
            return value;
        }
        public double getDouble(RegisterNamesFC register)
        {
            return getDouble(register.ToString());
        }
        public double getDouble(string register)
        {
            double value = 0;
            string valueString = getString(register);
            if (!double.TryParse(valueString, out value))
            {
                return 0;
            }
            return value;
        }
        public string getLongTimeString(RegisterNamesFC register)
        {
            return getLongTimeString(register.ToString());
        }
        /// <summary>
        /// The register holds a count of seconds. Example: 3725 gives hours 3725/3600 = 1, seconds
        /// 3725 % 60 = 5 and minutes (3725 - 3600 - 5)/60 = 2, so 01:02:05. Empty text gives
        /// 00:00:00, and 100 hours or more prints every digit of the hours.
        /// </summary>
        public string getLongTimeString(string register)
        {
            string timeString = getString(register);
            int hours = 0;
            int minutes = 0;
            int seconds = 0;
            if (timeString != "")
            {
                hours = Convert.ToInt32(timeString) / 3600;
                seconds = Convert.ToInt32(timeString) % 60;
                minutes = (Convert.ToInt32(timeString) - hours * 3600 - seconds) / 60;
            }
            return hours.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
        }
        /// <summary>
        /// The register holds a count of minutes, and the seconds field is always 00; for example,
        /// 125 gives 02:05:00.
        /// </summary>
        public string getShortTimeString(RegisterNamesFC register)
        {
            string timeString = getString(register);
            int hours = 0;
            int minutes = 0;
            if (timeString != "")
            {
                hours = Convert.ToInt32(timeString) / 60;
                minutes = Convert.ToInt32(timeString) % 60;
            }
            return hours.ToString("00") + ":" + minutes.ToString("00") + ":00";
        }
        /// <summary>
        /// Compares the tag with a fixed list of application names and tag numbers. On the first
        /// match it writes a not-supported message, and otherwise an unknown-application message;
        /// both end with the standard text that asks about visiting webSiteAddress. It returns
        /// false in every case, so callers learn the outcome only from message.
        /// </summary>
        public bool checkOtherApplications(ushort tag, ref string message)
        {
            string strStandard = "\n\rPlease visit our website to see the Software updates.\r\nDo you want to visit " + webSiteAddress + " ?";
            ArrayList otherApplications = new ArrayList();
            otherApplications.Add(new otherApplication("MicroMVL", 628));
            otherApplications.Add(new otherApplication("MicroMVG", 618));
            otherApplications.Add(new otherApplication("MicroMVA", 718));
            otherApplications.Add(new otherApplication("MicroMS4", 758));
            otherApplications.Add(new otherApplication("MicroMV5", 628));
            otherApplications.Add(new otherApplication("MicroMG4", 708));
            otherApplications.Add(new otherApplication("MicroML1", 748));
            otherApplications.Add(new otherApplication("MicroML4", 768));
            otherApplications.Add(new otherApplication("MicroMP3", 912));

            otherApplications.Add(new otherApplication("EChart-Liquid", 778));
            otherApplications.Add(new otherApplication("EPlus-Liquid", 798));
            otherApplications.Add(new otherApplication("ELite-EXP-L1", 830));
            otherApplications.Add(new otherApplication("ELite-L1", 840));

            otherApplications.Add(new otherApplication("SFC500LP", 901));
            otherApplications.Add(new otherApplication("SFC500S4", 902));
            otherApplications.Add(new otherApplication("SFC332", 111));
            otherApplications.Add(new otherApplication("SFC332G", 333));
            otherApplications.Add(new otherApplication("SFC332G3", 331));
            otherApplications.Add(new otherApplication("SFC332L", 222));
            otherApplications.Add(new otherApplication("SFC332P", 222));
            otherApplications.Add(new otherApplication("SFC332T", 555));
            otherApplications.Add(new otherApplication("SFC332W", 999));
            otherApplications.Add(new otherApplication("SFC332LM", 188));
            otherApplications.Add(new otherApplication("SFC332M", 121));
            otherApplications.Add(new otherApplication("SFC332PM", 222));
            otherApplications.Add(new otherApplication("SFC332GM", 666));
            otherApplications.Add(new otherApplication("SFC3MTR4", 189));
            otherApplications.Add(new otherApplication("SFC3W", 188));
            otherApplications.Add(new otherApplication("SFC5000G", 533));
            otherApplications.Add(new otherApplication("SFC5000LM", 222));
            otherApplications.Add(new otherApplication("SFC5000L", 222));
            otherApplications.Add(new otherApplication("SFC5000", 188));
            // Several tags appear more than once in the list, so list order decides which name is
            // reported: the first entry with the tag wins.
            foreach (otherApplication obj in otherApplications)
            {
                if (obj.tagNumber == tag)
                {
                    message = obj.name + " with tag number #" +  obj.tagNumber + " is not supported." + strStandard;
                    return false;
                }
            }
            message = "Unknown application: #" + tag + strStandard;
            return false;
        }
        #endregion
    }

    /// <summary>
    /// Immutable row pairing a model with its display name and configuration file extension, used
    /// as the lookup table of AppConfig.
    /// </summary>
    public class FlowComputerAttribute
    {
        public FlowComputerAttribute(FlowComputer ID, string name, string fileExtension)
        {
            _flowComputerID = ID;
            _flowComputerName = name;
            _flowComputerExt = fileExtension;
        }
        #region Getters Setters
        public FlowComputer flowComputerID
        {
            get { return _flowComputerID; }
        }
        public string flowComputerName
        {
            get { return _flowComputerName; }
        }
        public string flowComputerExt
        {
            get { return _flowComputerExt; }
        }
        private FlowComputer _flowComputerID;
        private string _flowComputerName;
        private string _flowComputerExt;
        #endregion
    }
    /// <summary>
    /// Value pair of an application name and its tag number, used by checkOtherApplications for its
    /// lookup.
    /// </summary>
    public struct otherApplication
    {
        public otherApplication(string name, ushort tagNumber)
        {
            this.name = name;
            this.tagNumber = tagNumber;
        }
        public string name;
        public ushort tagNumber;
    }
}
