using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace Dynacom.TestTools
{
    /// <summary>
    /// Checks the program's register table against the old firmware: the old Modbus table is
    /// paired by address with the program's table of the chosen model, the old configuration
    /// file's macros are walked in the given order through GenerateCFGCode, and each variable is
    /// listed with its old and new register, or as missing from one of the tables.
    /// </summary>
    public partial class ModBusTableTest : Window
    {
        private static readonly char[] _separators = { ';', ',', ' ', '\t', '\r', '\n' };

        public ModBusTableTest()
        {
            InitializeComponent();
            // The models whose old configuration files ConfFileConverter reads.
            comboBoxFlowComputer.ItemsSource = new[] { FlowComputer.ECHART_PLUS, FlowComputer.ECHART, FlowComputer.ELITE_EXP };
            comboBoxFlowComputer.SelectedIndex = 0;
        }

        private void buttonModbusTable_Click(object sender, RoutedEventArgs e)
        {
            browse(textBoxModbusTable);
        }

        private void buttonCFGFile_Click(object sender, RoutedEventArgs e)
        {
            browse(textBoxCFGFile);
        }

        /// <summary>
        /// Several files may be chosen: they are parsed in the order listed, so a header with the
        /// #define values goes before the file that uses them.
        /// </summary>
        private void browse(TextBox textBox)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "Source files (*.h;*.c;*.cpp)|*.h;*.c;*.cpp|All files (*.*)|*.*";
            openDialog.Multiselect = true;
            if (openDialog.ShowDialog(this) == true)
            {
                textBox.Text = string.Join(";", openDialog.FileNames);
            }
        }

        private void buttonTest_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // ParseModbusTable appends every file to the one list it returns.
                ParseModbusTable parseModbusTable = new ParseModbusTable();
                ArrayList modbusTableOld = new ArrayList();
                foreach (string path in textBoxModbusTable.Text.Split(';'))
                {
                    if (path.Trim() != "")
                        modbusTableOld = parseModbusTable.getModbusTable(path.Trim());
                }

                // A new parser and generator each run: the generator renames the parsed elements
                // and writes its header only once.
                CFGFileParser cfgFileParser = new CFGFileParser();
                foreach (string path in textBoxCFGFile.Text.Split(';'))
                {
                    if (path.Trim() != "")
                        cfgFileParser.parse(path.Trim());
                }
                cfgFileParser.OrderSequence = textBoxOrderSequence.Text.Split(_separators, StringSplitOptions.RemoveEmptyEntries);

                FlowComputer flowComputerID = (FlowComputer)comboBoxFlowComputer.SelectedItem;
                GenerateCFGCode generateCFGCode = new GenerateCFGCode();
                generateCFGCode.generateCFGMethod(ModbusTableTestTools.getModbusTablePair(modbusTableOld, getModbusTable(flowComputerID)),
                    cfgFileParser.CfgElements, cfgFileParser.OrderSequence, flowComputerID);

                dataGridResult.ItemsSource = generateCFGCode.Result;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private static ArrayList getModbusTable(FlowComputer flowComputerID)
        {
            ArrayList modbusTable = new ArrayList();
            switch (flowComputerID)
            {
                case FlowComputer.ECHART_PLUS:
                    new ModbusTables.CreateModBusTableEPlus(ref modbusTable);
                    break;
                case FlowComputer.ECHART:
                    new ModbusTables.CreateModBusTableEChart(ref modbusTable);
                    break;
                default:
                    new ModbusTables.CreateModBusTableELiteExp(ref modbusTable);
                    break;
            }

            return modbusTable;
        }
    }
}
