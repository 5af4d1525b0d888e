/*
 * Builds a tabbed window of wiring drawings for the flow computer named in the configuration. The
 * constructor sets the title from the configuration, and addDrawings appends one tab per drawing
 * for the model ID, with the common drawing last. Only after that is the starting tab selected,
 * because the index refers to tabs that must already exist. Each drawing is wrapped in a Viewbox
 * so it scales with the tab, and a button opens the PNG generation tool as a modal child.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings
{
    /// <summary>
    /// Interaction logic for WiringDrawings.xaml
    /// Shows the wiring drawings of the selected flow computer, one tab each, in the order
    /// WiringPNGGenerateTool saves them, then the drawing common to all models.
    /// </summary>
    public partial class WiringDrawings : Window
    {
        /// <summary>
        /// Read for the model ID and name here and handed on to the PNG tool.
        /// </summary>
        private AppConfig _appConfig;

        /// <summary>
        /// selectedDrawing is the tab opened first: 0 is the terminals, 1 the main serial port
        /// RS232 (MainWindow's communications wiring).
        /// </summary>
        public WiringDrawings(AppConfig appConfig, int selectedDrawing, Window owner)
        {
            InitializeComponent();
            Owner = owner;
            _appConfig = appConfig;
            Title = "Wiring Drawings - " + _appConfig.flowComputerName;
            addDrawings();
            // Index 0 is Terminals and 1 is Main Serial Port RS232 for every listed model. Index 2
            // differs: it is RS485 on most models but Extra Serial Port on E-Lite.
            tabControlDrawings.SelectedIndex = selectedDrawing;
        }

        /// <summary>
        /// Tabs appear in call order, so the order of the calls fixes every tab index. An ID with
        /// no case adds only the common drawing, which then becomes tab 0.
        /// </summary>
        private void addDrawings()
        {
            switch (_appConfig.flowComputerID)
            {
                // E-Plus TS has the E-Chart Plus drawings but its own status input.
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.EPLUS_TS:
                    addDrawing("Terminals", new EChartPlus.Terminals());
                    addDrawing("Main Serial Port RS232", new EChartPlus.MainSerialPortRS232());
                    addDrawing("Main Serial Port RS485", new EChartPlus.MainSerialPortRS485());
                    addDrawing("Extra Serial Port", new EChartPlus.ExtraSerialPort());
                    addDrawing("Analog Output", new EChartPlus.AnalogOutput());
                    // Either branch puts Status Input at the same position, the sixth tab (index
                    // 5).
                    if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
                    {
                        addDrawing("Status Input", new EPlusTS.StatusInput());
                    }
                    else
                    {
                        addDrawing("Status Input", new EChartPlus.StatusInput());
                    }
                    addDrawing("Switch Output", new EChartPlus.SwitchOutput());
                    addDrawing("Frequency Inputs", new EChartPlus.FrequencyInputs());
                    addDrawing("Analog Input", new EChartPlus.AnalogInput());
                    addDrawing("RTD", new EChartPlus.RTD());
                    break;

                // Same ten tabs in the same order as E-Chart Plus, each drawn with Flow Pro's own
                // controls.
                case FlowComputer.FLOW_PRO:
                    addDrawing("Terminals", new FlowPro.Terminals());
                    addDrawing("Main Serial Port RS232", new FlowPro.MainSerialPortRS232());
                    addDrawing("Main Serial Port RS485", new FlowPro.MainSerialPortRS485());
                    addDrawing("Extra Serial Port", new FlowPro.ExtraSerialPort());
                    addDrawing("Analog Output", new FlowPro.AnalogOutput());
                    addDrawing("Status Input", new FlowPro.StatusInput());
                    addDrawing("Switch Output", new FlowPro.SwitchOutput());
                    addDrawing("Frequency Inputs", new FlowPro.FrequencyInputs());
                    addDrawing("Analog Input", new FlowPro.AnalogInput());
                    addDrawing("RTD", new FlowPro.RTD());
                    break;

                // Eight drawings, with no Analog Input or RTD tab.
                case FlowComputer.ECHART:
                    addDrawing("Terminals", new EChart.Terminals());
                    addDrawing("Main Serial Port RS232", new EChart.MainSerialPortRS232());
                    addDrawing("Main Serial Port RS485", new EChart.MainSerialPortRS485());
                    addDrawing("Extra Serial Port", new EChart.ExtraSerialPort());
                    addDrawing("Analog Output", new EChart.AnalogOutput());
                    addDrawing("Status Input", new EChart.StatusInput());
                    addDrawing("Switch Output", new EChart.SwitchOutput());
                    addDrawing("Frequency Inputs", new EChart.FrequencyInputs());
                    break;

                // Five drawings, with no RS485, Analog Output, Status Input, Switch Output or
                // Frequency Inputs tabs.
                case FlowComputer.ELITE:
                    addDrawing("Terminals", new ELite.Terminals());
                    addDrawing("Main Serial Port RS232", new ELite.MainSerialPortRS232());
                    addDrawing("Extra Serial Port", new ELite.ExtraSerialPort());
                    addDrawing("Analog Input", new ELite.AnalogInput());
                    addDrawing("RTD", new ELite.RTD());
                    break;

                // Twelve drawings: adds Relay Output and splits the analog inputs into two tabs,
                // 1-4 and 5-6.
                case FlowComputer.ELITE_EXP:
                    addDrawing("Terminals", new ELiteExp.Terminals());
                    addDrawing("Main Serial Port RS232", new ELiteExp.MainSerialPortRS232());
                    addDrawing("Main Serial Port RS485", new ELiteExp.MainSerialPortRS485());
                    addDrawing("Extra Serial Port", new ELiteExp.ExtraSerialPort());
                    addDrawing("Analog Output", new ELiteExp.AnalogOutput());
                    addDrawing("Status Input", new ELiteExp.StatusInput());
                    addDrawing("Switch Output", new ELiteExp.SwitchOutput());
                    addDrawing("Relay Output", new ELiteExp.RelayOutput());
                    addDrawing("Frequency Inputs", new ELiteExp.FrequencyInputs());
                    addDrawing("Analog Inputs 1-4", new ELiteExp.AnalogInputs1234());
                    addDrawing("Analog Inputs 5-6", new ELiteExp.AnalogInputs56());
                    addDrawing("RTD", new ELiteExp.RTD());
                    break;
            }

            // The common drawing (wiringPaths.Common) belongs to every model.
            addDrawing("Multivariable Input", new EChartPlus.MultivariableInput());
        }

        private void addDrawing(string header, WiringBase drawing)
        {
            TabItem tabItem = new TabItem();
            tabItem.Header = header;
            // The Viewbox scales the fixed-size drawing to whatever space the tab offers.
            Viewbox viewbox = new Viewbox();
            viewbox.Child = drawing;
            tabItem.Content = viewbox;
            tabControlDrawings.Items.Add(tabItem);
        }

        /// <summary>
        /// Writes every model's drawings to the PNG files named in wiringPaths (defaults or the
        /// registry's), the pictures the assignment windows show.
        /// </summary>
        private void buttonGeneratePNGFiles_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks this window until the tool is closed; owning it keeps the tool in
            // front of this window.
            WiringPNGGenerateTool wiringPNGGenerateTool = new WiringPNGGenerateTool(_appConfig);
            wiringPNGGenerateTool.Owner = this;
            wiringPNGGenerateTool.ShowDialog();
        }
    }
}
