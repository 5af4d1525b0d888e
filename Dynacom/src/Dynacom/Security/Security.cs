/*
 * Keeps the login state of five security areas as flags on the shared _appConfig.securityArea, and
 * checks typed codes against the codes read from the flow computer through the Modbus table.
 * initializeSecurity must run first: it reads all five codes into the private fields through
 * ReadSecurityRegister, and marks as logged in any area whose code reads as zero. LogIn shows
 * SecurityCodeCheckForm modally through EnterSecurityCode and, when the form reports success, sets
 * the flag for the requested area. CheckSecurityCode compares a code against the cached fields,
 * and ChangeSecurityCode writes a new code to a register. The cached fields are assigned only in
 * initializeSecurity.
 */
using System;
using System.Linq;
using System.Windows;

namespace Dynacom.Security
{
    public class Security
    {
        /// <summary>
        /// Shared configuration: the login flags, the selected flowComputerID and the Modbus table
        /// functions are all reached through it.
        /// </summary>
        AppConfig _appConfig;

        // passwords
        int _masterSecurityCode;
        /// <summary>
        /// Like the other code fields, this is assigned only by initializeSecurity and stays 0 if
        /// the read fails or the flow computer type matches no case.
        /// </summary>
        int _configurationSecurityCode;
        int _overrideSecurityCode;
        int _calibrationSecurityCode;
        int _downloadSecurityCode;

        #region Constructor Destructor
        /// <summary>
        /// Keeps the passed configuration so that later flag changes are made on
        /// _appConfig.securityArea.
        /// </summary>
        public Security(ref AppConfig appConfig)
        {
            _appConfig = appConfig;
        }
        #endregion

        /// <summary>
        /// When check is true and master is already logged in, returns true without showing a form,
        /// so a master login covers every area. Otherwise it shows the code form and, on success,
        /// sets only the requested area's flag. It returns false when the form does not report
        /// success.
        /// </summary>
        public bool LogIn(SecurityTypes securityType, bool check)
        {
            // Only the master flag is tested here; the requested area's own flag is not, so an
            // area already logged in is still prompted again unless master is logged in.
            if (check)
                if (_appConfig.securityArea.MasterLogged)
                    return true;

            if (EnterSecurityCode(securityType))
            {
                switch (securityType)
                {
                    case SecurityTypes.MASTER:
                        _appConfig.securityArea.MasterLogged = true;
                        break;
                    case SecurityTypes.CONFIGURATION:
                        _appConfig.securityArea.ConfigurationLogged = true;
                        break;
                    case SecurityTypes.OVERRIDE:
                        _appConfig.securityArea.OverrideLogged = true;
                        break;
                    case SecurityTypes.CALIBRATION:
                        _appConfig.securityArea.CalibrationLogged = true;
                        break;
                    case SecurityTypes.DOWNLOAD:
                        _appConfig.securityArea.DownloadLogged = true;
                        break;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Always allows the master shortcut.
        /// </summary>
        public bool LogIn(SecurityTypes securityType)
        {
            return LogIn(securityType, true);
        }
        /// <summary>
        /// Returns true at once if the area is already logged in. Otherwise it shows the login for
        /// that area and returns its result.
        /// </summary>
        public bool checkSecurityType(SecurityTypes securityType)
        {
            // Stays false for MASTER, CONFIGURATION and DOWNLOAD, so those types always go to
            // LogIn. For example, CONFIGURATION already logged in without master still shows the
            // form.
            bool isLoggedIn = false;

            switch (securityType)
            {
                case SecurityTypes.CALIBRATION:
                    {
                        isLoggedIn = _appConfig.securityArea.CalibrationLogged;
                        break;
                    }
                case SecurityTypes.OVERRIDE:
                    {
                        isLoggedIn = _appConfig.securityArea.OverrideLogged;
                        break;
                    }
            }
            if (isLoggedIn == true)
            {
                return true;
            }
            else
            {
                if (LogIn(securityType) == true)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Clears only the given area's flag; logging off MASTER leaves the other four flags as
        /// they are.
        /// </summary>
        public void LogOff(SecurityTypes securityType)
        {
            switch (securityType)
            {
                case SecurityTypes.MASTER:
                    _appConfig.securityArea.MasterLogged = false;
                    break;
                case SecurityTypes.CONFIGURATION:
                    _appConfig.securityArea.ConfigurationLogged = false;
                    break;
                case SecurityTypes.OVERRIDE:
                    _appConfig.securityArea.OverrideLogged = false;
                    break;
                case SecurityTypes.CALIBRATION:
                    _appConfig.securityArea.CalibrationLogged = false;
                    break;
                case SecurityTypes.DOWNLOAD:
                    _appConfig.securityArea.DownloadLogged = false;
                    break;
            }
        }

        #region methods
        /// <summary>
        /// Enters the new security code in the Flow Computer
        /// </summary>
        /// <returns>true if the operation was succesfull, false otherwise</returns>
        public bool ChangeSecurityCode(int newSecurityCode, int confirmNewSecurityCode, SecurityTypes securityType)
        {
            // Stays false when the two codes differ or the type matches no case.
            bool res = false;

            // A mismatch such as 1234 against 1243 returns false without writing anything.
            if (newSecurityCode == confirmNewSecurityCode)
            {
                switch (securityType)
                {
                    case SecurityTypes.MASTER:
                        res = WriteSecurityRegister(RegisterNamesFC.SECURITY_MASTER, newSecurityCode);
                        break;
                    case SecurityTypes.CONFIGURATION:
                        res = WriteSecurityRegister(RegisterNamesFC.SECURITY_CONFIGURATION, newSecurityCode);
                        break;
                    case SecurityTypes.OVERRIDE:
                        res = WriteSecurityRegister(RegisterNamesFC.SECURITY_OVERRIDE, newSecurityCode);
                        break;
                    case SecurityTypes.CALIBRATION:
                        res = WriteSecurityRegister(RegisterNamesFC.SECURITY_CALIBRATION, newSecurityCode);
                        break;
                    case SecurityTypes.DOWNLOAD:
                        res = WriteSecurityRegister(RegisterNamesFC.SECURITY_DOWNLOAD, newSecurityCode);
                        break;
                }
            }
            return res;
        }
        /// <summary>
        /// Get the security codes from the Flow Computer at initialization of software
        /// </summary>
        /// <returns>true if the operation was succesfull, false otherwise</returns>
        public bool initializeSecurity()
        {
            bool res = false;

            // Both groups read the same five registers in the same order. A flowComputerID outside
            // these cases reads nothing, and the method returns false.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    res = ReadSecurityRegister(RegisterNamesFC.SECURITY_MASTER, out _masterSecurityCode);
                    // With &=, every later read still runs after a failed one, so each failure
                    // shows its own message box.
                    res &= ReadSecurityRegister(RegisterNamesFC.SECURITY_CONFIGURATION, out _configurationSecurityCode);
                    res &= ReadSecurityRegister(RegisterNamesFC.SECURITY_OVERRIDE, out _overrideSecurityCode);
                    res &= ReadSecurityRegister(RegisterNamesFC.SECURITY_CALIBRATION, out _calibrationSecurityCode);
                    res &= ReadSecurityRegister(RegisterNamesFC.SECURITY_DOWNLOAD, out _downloadSecurityCode);
                    break;
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    res = ReadSecurityRegister(RegisterNamesFC.SECURITY_MASTER, out _masterSecurityCode);
                    res &= ReadSecurityRegister(RegisterNamesFC.SECURITY_CONFIGURATION, out _configurationSecurityCode);
                    res &= ReadSecurityRegister(RegisterNamesFC.SECURITY_OVERRIDE, out _overrideSecurityCode);
                    res &= ReadSecurityRegister(RegisterNamesFC.SECURITY_CALIBRATION, out _calibrationSecurityCode);
                    res &= ReadSecurityRegister(RegisterNamesFC.SECURITY_DOWNLOAD, out _downloadSecurityCode);
                    break;
            }
            // Flags are changed only when all five reads succeeded.
            if (res)
            {
                // A code of zero logs that area in at once, so no form is shown for it.
                if (_masterSecurityCode == 0)
                    _appConfig.securityArea.MasterLogged = true;
                if (_configurationSecurityCode == 0)
                    _appConfig.securityArea.ConfigurationLogged = true;
                if (_overrideSecurityCode == 0)
                    _appConfig.securityArea.OverrideLogged = true;
                if (_calibrationSecurityCode == 0)
                    _appConfig.securityArea.CalibrationLogged = true;
                if (_downloadSecurityCode == 0)
                    _appConfig.securityArea.DownloadLogged = true;

                return true;
            }
            return false;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Enter Security code 
        /// </summary>
        /// <param name="securityType">MASTER or Configuration or Calibration</param>
        /// <returns>true if is the correct security False otherwise </returns>
        private bool EnterSecurityCode(SecurityTypes securityType)
        {
            // The configuration is passed by ref. ShowDialog blocks until the form closes, and its
            // SuccedCheck property then gives the result.
            SecurityCodeCheckForm ss = new SecurityCodeCheckForm(ref _appConfig, securityType);
            ss.ShowDialog();
            if (ss.SuccedCheck)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Check if the security code is correct
        /// </summary>
        public bool CheckSecurityCode(int securityCode, SecurityTypes securityType)
        {
            // Compares against the values cached by initializeSecurity, not against the device. A
            // type matching no case returns false.
            switch (securityType)
            {
                case SecurityTypes.MASTER:
                    if (securityCode == _masterSecurityCode)
                        return true;
                    break;
                case SecurityTypes.CONFIGURATION:
                    if (securityCode == _configurationSecurityCode)
                        return true;
                    break;
                case SecurityTypes.OVERRIDE:
                    if (securityCode == _overrideSecurityCode)
                        return true;
                    break;
                case SecurityTypes.CALIBRATION:
                    if (securityCode == _calibrationSecurityCode)
                        return true;
                    break;
                case SecurityTypes.DOWNLOAD:
                    if (securityCode == _downloadSecurityCode)
                        return true;
                    break;
            }
            return false;
        }
        public void EnterNewSecurityCode(SecurityTypes securityType)
        {
            // Shows the change form modally. The outcome is not reported to the caller.
            SecurityCodeChangeForm ss = new SecurityCodeChangeForm(ref _appConfig, securityType);
            ss.ShowDialog();
        }
        /// <summary>
        /// Reads the specific password from the Flow computer
        /// </summary>
        /// <returns>true if the operation was succesfull, false otherwise</returns>
        bool ReadSecurityRegister(RegisterNamesFC register, out int value)
        {
            // liveReading is set to true around the read so the result comes from valueLive, and
            // it is reset to false on both paths.
            _appConfig.modbusTableFunctions.liveReading = true;
            if (!_appConfig.modbusTableFunctions.readRegister(register.ToString()))
            {
                // On failure, shows the table's error text and returns 0 through value.
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                value = 0;
                _appConfig.modbusTableFunctions.liveReading = false;
                return false;
            }
            else
            {
                // Convert.ToInt32 turns the stored live value into the code; a value that cannot
                // be converted throws here.
                value = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(register.ToString()).valueLive);
                _appConfig.modbusTableFunctions.liveReading = false;
            }
            return true;
        }
        /// <summary>
        /// Write the specific password to the Flow computer
        /// </summary>
        /// <param name="register">register name from Registers Name table</param>
        /// <returns>true if the operation was succesfull, false otherwise</returns>
        bool WriteSecurityRegister(RegisterNamesFC register, int securityCode)
        {
            bool res = false;

            // Sets the element's value in the table first, then writes that named register;
            // writeRegister's result is returned.
            _appConfig.modbusTableFunctions.setElementValue(register.ToString(), securityCode);
            res = _appConfig.modbusTableFunctions.writeRegister(register.ToString());

            return res;
        }
        #endregion
    }
}
