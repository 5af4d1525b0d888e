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
        /// The inputs the main meter's calculation reads, with the name shown in the message and
        /// the window that assigns them. Assignment 0 means the input is not assigned.
        /// </summary>
        private static readonly RegisterNamesFC[] _requiredInputs = { RegisterNamesFC.PF_ASSIGN, RegisterNamesFC.TF_ASSIGN, RegisterNamesFC.DP_ASSIGN };
        private static readonly string[] _requiredInputNames = { "Pressure", "Temperature", "DP" };
        private static readonly ConfigurationWindow[] _requiredInputWindows = { ConfigurationWindow.PRESSURE_ASSIGNMENT, ConfigurationWindow.TEMPERATURE_ASSIGNMENT, ConfigurationWindow.DP_ASSIGNMENT };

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
        /// One message for each input the calculation needs that is not assigned; its Configure
        /// button opens the assignment window with that input marked.
        /// </summary>
        public List<ConfigurationMessageControl> GetValidationMessages()
        {
            List<ConfigurationMessageControl> messages = new List<ConfigurationMessageControl>();
            foreach (int input in getUnassignedInputs())
            {
                // Each message gets its own list, so its window marks only its own register.
                List<string> invalidRegisters = new List<string>() { _requiredInputs[input].ToString() };
                ConfigurationMessageControl message = new ConfigurationMessageControl(ref _appConfig, _owner,
                    _requiredInputNames[input] + " is not assigned to an input!", _requiredInputWindows[input], ref invalidRegisters);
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
            return getUnassignedInputs().Count == 0;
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
        /// Returns the indexes in _requiredInputs of the inputs left at 0. ECHART has the three
        /// fixed at the multivariable input, and a frequency meter (flow equation type 2) reads no
        /// DP, so those are not checked.
        /// </summary>
        private List<int> getUnassignedInputs()
        {
            List<int> unassigned = new List<int>();
            if (_appConfig.flowComputerID == FlowComputer.ECHART)
            {
                return unassigned;
            }
            for (int i = 0; i < _requiredInputs.Length; i++)
            {
                if (_requiredInputs[i] == RegisterNamesFC.DP_ASSIGN && Convert.ToUInt16(readRegister(RegisterNamesFC.FLOW_EQ_TYPE)) == 2)
                {
                    continue;
                }
                if (Convert.ToUInt16(readRegister(_requiredInputs[i])) == 0)
                {
                    unassigned.Add(i);
                }
            }
            return unassigned;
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
