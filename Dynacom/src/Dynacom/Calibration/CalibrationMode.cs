/*
 * Reads the device's calibration-mode flag and timeout through the shared Modbus table, lets the
 * user change them in a modal CalibrationModeWindow, and writes the result back. CheckMode offers
 * the window only when the flag reads as off, while WriteMode always opens it. Both first refresh
 * _isEnabled and _exitCalibrationIn from the device, so the dialog starts from live values, and
 * only a dialog that was not canceled leads to writes. Each read sets liveReading on the table for
 * the duration of the call and clears it afterwards. Read and write failures show the table's
 * errorMessage in a message box.
 */
using Logger;
using System;
using System.Windows;

namespace Dynacom.Calibration
{
    class CalibrationMode
    {
        private AppConfig _appConfig;
        /// <summary>
        /// Timeout handed to the dialog; it starts at 1 and is replaced by the register value on
        /// every CheckMode or WriteMode call.
        /// </summary>
        private ushort _exitCalibrationIn = 1;
        private Window _owner;
        private bool _isEnabled;

        public CalibrationMode(ref AppConfig appConfig, Window owner)
        {
            _owner = owner;
            _appConfig = appConfig;
        }

        public void CheckMode()
        {
            Logger.Logger.Info("Checking is calibration mode ON.", "CalibrationMode.cs");
            _isEnabled = isCalibrationModeOn();
            Logger.Logger.Info("Checking calibration mode time.", "CalibrationMode.cs");
            _exitCalibrationIn = readFromRegister(RegisterNamesFC.CALIBRATION_MODE_TIME);
            if (!_isEnabled)
            {
                if (MessageBox.Show("Currently your are not in Calibration Mode.\n\nIt is recommended to enter Calibration Mode before Calibrating.\nDo you want to enter Calibration Mode?", "INFORMATION", MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                {
                    openCalibrationModeWindow();
                }
            }
        }

        public void WriteMode()
        {
            _isEnabled = isCalibrationModeOn();
            _exitCalibrationIn = readFromRegister(RegisterNamesFC.CALIBRATION_MODE_TIME);
            // A stored time of 0 is raised to 1 so the dialog never opens with zero; CheckMode
            // makes no such adjustment.
            if (_exitCalibrationIn == 0)
            {
                _exitCalibrationIn = 1;
            }
            openCalibrationModeWindow();
        }

        private void openCalibrationModeWindow()
        {
            Logger.Logger.Info("Open calibration mode window.", "CalibrationMode.cs");
            // ShowDialog blocks until the window closes, so the isCanceled, isEnabled and
            // exitCalibrationIn read below are the user's final choices.
            CalibrationModeWindow calModeWindow = new CalibrationModeWindow(_isEnabled, _exitCalibrationIn, ref _appConfig, _owner);
            calModeWindow.ShowDialog();
            if (!calModeWindow.isCanceled)
            {
                Logger.Logger.Info("Setting ON/OFF calibration mode and writing calibration mode time.", "CalibrationMode.cs");
                _isEnabled = calModeWindow.isEnabled;
                _exitCalibrationIn = calModeWindow.exitCalibrationIn;
                // Convert.ToUInt16 turns true into 1 and false into 0; the mode register is
                // written before the time register.
                writeToRegister(RegisterNamesFC.CALIBRATION_MODE, Convert.ToUInt16(_isEnabled));
                writeToRegister(RegisterNamesFC.CALIBRATION_MODE_TIME, _exitCalibrationIn);
            }
        }

        private ushort readFromRegister(RegisterNamesFC registerName)
        {
            ushort value = 0;
            _appConfig.modbusTableFunctions.liveReading = true;
            if (!_appConfig.modbusTableFunctions.readRegister(registerName.ToString()))
            {
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR",
                                  MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // The value comes from the element's valueLive even when the read above reported an
            // error, so the caller gets whatever the table holds at that point.
            value = (ushort)_appConfig.modbusTableFunctions.getElement(registerName.ToString()).valueLive;
            _appConfig.modbusTableFunctions.liveReading = false;
            return value;
        }
        private bool writeToRegister(RegisterNamesFC registerName, ushort value)
        {
            _appConfig.modbusTableFunctions.setElementValue(registerName.ToString(), value);
            if (!_appConfig.modbusTableFunctions.writeRegister(registerName.ToString()))
            {
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR",
                                  MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            return true;
        }

        private bool isCalibrationModeOn()
        {
            bool value = false;
            _appConfig.modbusTableFunctions.liveReading = true;
            if (!_appConfig.modbusTableFunctions.readRegister(RegisterNamesFC.CALIBRATION_MODE.ToString()))
            {
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR",
                                  MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // Any nonzero parsed value counts as on, e.g. "1" or "2" both give true.
            if (Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CALIBRATION_MODE.ToString()).valueStringLive) == 0)
                value = false;
            else
                value = true;
            _appConfig.modbusTableFunctions.liveReading = false;
            return value;
        }
    }
}
