using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using MBusTable;
using Dynacom.ConfigurationFile;

namespace Dynacom
{
    /// <summary>
    /// Validates the configuration held in the register table and exports it as text.
    /// </summary>
    partial class ConfigurationFileTools
    {
        /// <summary>
        /// Raised when a validation message has opened its settings window, so the screen can
        /// validate again and show the new list.
        /// </summary>
        public event ConfigurationFileToolsEvent configurationFileToolsConfigured;

        private AppConfig _appConfig;
        private Window _owner;
        private UnitSystem _unitSystem;

        /// <summary>
        /// One message kind for each ConfigurationWindow: the register checked, the message, and
        /// the window its Configure button opens with that register marked. Pressure, temperature,
        /// DP, BS&W and the four spares are the assignments window's inputs, 0 (None) when not
        /// assigned; the product is one of the Products window's two, 0 gas or 1 liquid; the main
        /// meter type NONE is no meter chosen in the meter setup window.
        /// </summary>
        private static readonly RegisterNamesFC[] _checkedSettings = { RegisterNamesFC.PF_ASSIGN, RegisterNamesFC.TF_ASSIGN, RegisterNamesFC.DP_ASSIGN,
            RegisterNamesFC.BSW_ASSIGN, RegisterNamesFC.SPARE1_ASSIGN, RegisterNamesFC.SPARE2_ASSIGN, RegisterNamesFC.SPARE3_ASSIGN, RegisterNamesFC.SPARE4_ASSIGN,
            RegisterNamesFC.GAS_OR_LIQUID, RegisterNamesFC.MAIN_METER_TYPE };
        private static readonly string[] _checkedSettingMessages = { "Pressure is not assigned to an input!", "Temperature is not assigned to an input!", "DP is not assigned to an input!",
            "BS&W is not assigned to an input, or shares its input with another signal!", "Spare 1 shares its input with another signal!", "Spare 2 shares its input with another signal!", "Spare 3 shares its input with another signal!", "Spare 4 shares its input with another signal!",
            "Product is neither gas nor liquid!", "Main meter is not selected!" };
        private static readonly ConfigurationWindow[] _checkedSettingWindows = { ConfigurationWindow.PRESSURE_ASSIGNMENT, ConfigurationWindow.TEMPERATURE_ASSIGNMENT, ConfigurationWindow.DP_ASSIGNMENT,
            ConfigurationWindow.BSW, ConfigurationWindow.SPARE_1, ConfigurationWindow.SPARE_2, ConfigurationWindow.SPARE_3, ConfigurationWindow.SPARE_4,
            ConfigurationWindow.PRODUCTS, ConfigurationWindow.METER_SETUP };

        public ConfigurationFileTools(ref AppConfig appConfig, Window owner)
        {
            _appConfig = appConfig;
            _owner = owner;
            _unitSystem = new UnitSystem();
        }

        #region METHODS
        private object readRegister(RegisterNamesFC regName)
        {
            return readRegister(regName.ToString());
        }

        /// <summary>
        /// One message for each checked setting that fails its check; its Configure button opens
        /// the setting's window with its register marked.
        /// </summary>
        public List<ConfigurationMessageControl> GetValidationMessages()
        {
            List<ConfigurationMessageControl> messages = new List<ConfigurationMessageControl>();
            foreach (int setting in getInvalidSettings())
            {
                // Each message gets its own list, so its window marks only its own register.
                List<string> invalidRegisters = new List<string>() { _checkedSettings[setting].ToString() };
                ConfigurationMessageControl message = new ConfigurationMessageControl(ref _appConfig, _owner,
                    _checkedSettingMessages[setting], _checkedSettingWindows[setting], ref invalidRegisters);
                message.configurationMessageWindowConfigured += new ConfigurationMessageControl.ConfigurationMessageControlEvent(message_configurationMessageWindowConfigured);
                messages.Add(message);
            }
            return messages;
        }

        /// <summary>
        /// Same checks as GetValidationMessages, without building the messages.
        /// </summary>
        public bool CheckCFGValidation()
        {
            return getInvalidSettings().Count == 0;
        }

        /// <summary>
        /// Writes every configuration register of the table, name and value, to a text file the
        /// user picks, after the unit system read from the same table.
        /// </summary>
        public void ExportCFGAsText()
        {
            Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog();
            sfd.Title = "Export " + _appConfig.flowComputerName + " configuration as text";
            sfd.DefaultExt = ".txt";
            sfd.FileName = _appConfig.flowComputerName;
            sfd.InitialDirectory = _appConfig.appParameters.reportTemplates.defaultDirForConfiguration;
            sfd.Filter = "Text file (*.txt)|*.txt|All files (*.*)|*.*";

            if (sfd.ShowDialog(_owner) != true)
            {
                return;
            }
            try
            {
                InitUnitSystem();
                List<ModBusTableElement> elements = new List<ModBusTableElement>();
                int width = 0;
                foreach (ModBusTableElement element in _appConfig.modbusTableFunctions.modbusTable)
                {
                    if (element.isCFG)
                    {
                        elements.Add(element);
                        if (element.registerName.Length + 2 > width)
                        {
                            width = element.registerName.Length + 2;
                        }
                    }
                }

                using (StreamWriter writer = new StreamWriter(sfd.FileName))
                {
                    writer.WriteLine(_appConfig.flowComputerName + " configuration");
                    writer.WriteLine();
                    writeUnit(writer, "Length", _unitSystem.LengthUnit);
                    writeUnit(writer, "Pressure", _unitSystem.PressureUnit);
                    writeUnit(writer, "DP", _unitSystem.DPUnit);
                    writeUnit(writer, "Temperature", _unitSystem.TemperatureUnit);
                    writeUnit(writer, "Flow", _unitSystem.FlowUnit);
                    writeUnit(writer, "Flow rate", _unitSystem.FlowRateUnit);
                    writer.WriteLine();
                    foreach (ModBusTableElement element in elements)
                    {
                        writer.WriteLine(element.registerName.PadRight(width) + element.valueStringCFG);
                    }
                }
                MessageBox.Show("Configuration has been exported successfully!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Cannot export configuration to: " + sfd.FileName + "\r\n" + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// A unit the unit system did not set (a model InitUnitSystem does not read) is left out.
        /// </summary>
        private void writeUnit(StreamWriter writer, string name, string unit)
        {
            if (unit != null)
            {
                writer.WriteLine(name + " unit: " + unit);
            }
        }

        /// <summary>
        /// Returns the indexes in _checkedSettings of the settings that fail their check.
        /// </summary>
        private List<int> getInvalidSettings()
        {
            List<int> invalid = new List<int>();
            for (int i = 0; i < _checkedSettings.Length; i++)
            {
                if (isSettingInvalid(_checkedSettings[i]))
                {
                    invalid.Add(i);
                }
            }
            return invalid;
        }

        /// <summary>
        /// The product is invalid past 1 (neither gas nor liquid), the main meter type when NONE,
        /// pressure, temperature and DP when their assignment is 0, BS&W and the spares when they
        /// share their input (BS&W also when unassigned for a liquid), except where the unit has no such input to
        /// assign: ECHART has its inputs fixed at the multivariable input, ELITE has no BS&W and no
        /// spares 2 to 4 (the screen keeps them closed: "does not support"), and a frequency meter
        /// (flow equation type 2) reads no DP.
        /// </summary>
        private bool isSettingInvalid(RegisterNamesFC register)
        {
            ushort value = Convert.ToUInt16(readRegister(register));
            if (register == RegisterNamesFC.GAS_OR_LIQUID)
            {
                return value > 1;
            }
            if (register == RegisterNamesFC.MAIN_METER_TYPE)
            {
                return value == (ushort)Configure_Device.MainMeterType.NONE;
            }
            bool notChecked = _appConfig.flowComputerID == FlowComputer.ECHART;
            if (_appConfig.flowComputerID == FlowComputer.ELITE)
            {
                notChecked = register == RegisterNamesFC.BSW_ASSIGN || register == RegisterNamesFC.SPARE2_ASSIGN || register == RegisterNamesFC.SPARE3_ASSIGN || register == RegisterNamesFC.SPARE4_ASSIGN;
            }
            if (register == RegisterNamesFC.DP_ASSIGN && Convert.ToUInt16(readRegister(RegisterNamesFC.FLOW_EQ_TYPE)) == 2)
            {
                notChecked = true;
            }
            if (notChecked)
            {
                return false;
            }
            if (register == RegisterNamesFC.PF_ASSIGN || register == RegisterNamesFC.TF_ASSIGN || register == RegisterNamesFC.DP_ASSIGN)
            {
                return value == 0;
            }
            // BS&W and the spares are optional: BS&W is needed only for a liquid product, and an
            // assigned one is invalid when another signal reads the same input.
            if (value == 0)
            {
                return register == RegisterNamesFC.BSW_ASSIGN && Convert.ToUInt16(readRegister(RegisterNamesFC.GAS_OR_LIQUID)) == 1;
            }
            string names = string.Empty;
            return Configure_Device.Meter_Configuration.AssignmentsWindowCheckings.checkAnalogs(_appConfig, ref names, value).Count > 1;
        }

        void message_configurationMessageWindowConfigured(object sender, EventArgs e)
        {
            if (configurationFileToolsConfigured != null)
            {
                configurationFileToolsConfigured(this, e);
            }
        }
        #endregion METHODS
    }
}
