/*
 * A window that renders each wiring drawing in turn and saves it as a PNG file at a path taken
 * from the application configuration. Clicking the generate button runs savePNGFiles. For each
 * product family, savePNGFiles calls a set*Drawing method with an index, which places a new
 * drawing control in viewboxDrawing. It then calls savePNG on that control, using the path at the
 * same index in the matching wiringPaths array. viewboxDrawing.Child is the only state shared
 * between the set and save steps. The loop counts, switch cases and path arrays all rely on one
 * index scheme per family, so they have to change together.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings
{
    /// <summary>
    /// Interaction logic for WiringPNGGenerateTool.xaml
    /// </summary>
    public partial class WiringPNGGenerateTool : Window
    {
        /// <summary>
        /// Configuration given to the constructor; only appParameters.wiringPaths is read here, and
        /// it supplies one output path per drawing index in each family.
        /// </summary>
        AppConfig _appConfig;



        /// <summary>
        /// Stores the configuration before loading the XAML; nothing reads it until the generate
        /// button is clicked.
        /// </summary>
        public WiringPNGGenerateTool(AppConfig appConfig)
        {
            _appConfig = appConfig;
            InitializeComponent();
        }







        /// <summary>
        /// Runs the whole batch synchronously inside the click handler, so the window does not
        /// respond until every PNG has been written.
        /// </summary>
        private void GeneratePNG_Click(object sender, RoutedEventArgs e)
        {
            savePNGFiles();
        }






        /// <summary>
        /// Writes 46 files in all (10 + 10 + 10 + 8 + 5 + 12 + 1). Each family loop must run from 0
        /// to the number of switch cases in its set method, and the matching path array needs at
        /// least that many entries, or indexing it throws. For example, at i = 3 in the EChart
        /// loop, setEChartDrawing(3) puts a new EChart.ExtraSerialPort in the viewbox, and savePNG
        /// writes it to wiringPaths.EChart[3].
        /// </summary>
        private void savePNGFiles()
        {
            // EChartPlus
            for (int i = 0; i < 10; i++)
            {
                // The set call has to come first, because the save on the next line reads whatever
                // control viewboxDrawing.Child holds at that moment.
                setEPlusDrawing(i);
                (viewboxDrawing.Child as WiringBase).savePNG(_appConfig.appParameters.wiringPaths.EChartPlus[i]);
            }

            // EPlusTS
            for (int i = 0; i < 10; i++)
            {
                // EPlusTS uses the same ten indexes as EChartPlus, and setEPlusTSDrawing takes
                // most of its drawings from the EChartPlus namespace.
                setEPlusTSDrawing(i);
                (viewboxDrawing.Child as WiringBase).savePNG(_appConfig.appParameters.wiringPaths.EPlusTS[i]);
            }

            // FlowPro
            for (int i = 0; i < 10; i++)
            {
                // FlowPro has the same ten-drawing order as EChartPlus, from Terminals at 0 to RTD
                // at 9.
                setFlowProDrawing(i);
                (viewboxDrawing.Child as WiringBase).savePNG(_appConfig.appParameters.wiringPaths.FlowPro[i]);
            }

            // EChart
            for (int i = 0; i < 8; i++)
            {
                // Only eight EChart drawings exist, because setEChartDrawing stops at
                // FrequencyInputs (index 7) and has no AnalogInput or RTD case.
                setEChartDrawing(i);
                (viewboxDrawing.Child as WiringBase).savePNG(_appConfig.appParameters.wiringPaths.EChart[i]);
            }

            // ELite
            for (int i = 0; i < 5; i++)
            {
                // ELite has five drawings and no RS485 or output drawings, so its index 2 is
                // ExtraSerialPort; the same index points to a different drawing in other families.
                setELiteDrawing(i);
                (viewboxDrawing.Child as WiringBase).savePNG(_appConfig.appParameters.wiringPaths.ELite[i]);
            }

            // ELite Exp
            for (int i = 0; i < 12; i++)
            {
                // ELite Exp has twelve drawings; RelayOutput at 7 moves FrequencyInputs to 8, and
                // the analog inputs are split across indexes 9 and 10.
                setELiteExpDrawing(i);
                (viewboxDrawing.Child as WiringBase).savePNG(_appConfig.appParameters.wiringPaths.ELite_EXP[i]);
            }

            // Common
            for (int i = 0; i < 1; i++)
            {
                // Common holds a single drawing, so the loop runs only for i = 0.
                setCommonDrawing(i);
                (viewboxDrawing.Child as WiringBase).savePNG(_appConfig.appParameters.wiringPaths.Common[i]);
            }
        }














        /// <summary>
        /// Maps indexes 0 to 9 to new FlowPro drawing controls and replaces the viewbox child with
        /// the new control. Any other value matches no case and leaves the previous child in place.
        /// </summary>
        private void setFlowProDrawing(int selValue)
        {
            // Each case builds a fresh control, so nothing drawn for an earlier index carries over
            // into the next saved image.
            switch (selValue)
            {
                // Terminals.xaml
                case 0:
                    FlowPro.Terminals terminals = new FlowPro.Terminals();
                    viewboxDrawing.Child = terminals;
                    break;

                // MainSerialPortRS232.xaml
                case 1:
                    FlowPro.MainSerialPortRS232 mainSerialPortRs232 = new FlowPro.MainSerialPortRS232();
                    viewboxDrawing.Child = mainSerialPortRs232;
                    break;

                // MainSerialPortRS485.xaml
                case 2:
                    FlowPro.MainSerialPortRS485 mainSerialPortRs485 = new FlowPro.MainSerialPortRS485();
                    viewboxDrawing.Child = mainSerialPortRs485;
                    break;

                // ExtraSerialPort.xaml
                case 3:
                    // Index 3 is the extra serial port drawing; the main RS232 and RS485 drawings
                    // sit at 1 and 2.
                    FlowPro.ExtraSerialPort extraSerialPort = new FlowPro.ExtraSerialPort();
                    viewboxDrawing.Child = extraSerialPort;
                    break;

                // AnalogOutput.xaml
                case 4:
                    FlowPro.AnalogOutput analogOutput = new FlowPro.AnalogOutput();
                    viewboxDrawing.Child = analogOutput;
                    break;

                // StatusInput.xaml
                case 5:
                    FlowPro.StatusInput statusInput = new FlowPro.StatusInput();
                    viewboxDrawing.Child = statusInput;
                    break;

                // SwitchOutput.xaml
                case 6:
                    FlowPro.SwitchOutput switchOutput = new FlowPro.SwitchOutput();
                    viewboxDrawing.Child = switchOutput;
                    break;

                // FrequencyInput.xaml
                case 7:
                    // Index 7 must stay in line with wiringPaths.FlowPro[7], since savePNGFiles
                    // pairs them only by position.
                    FlowPro.FrequencyInputs frequencyInput = new FlowPro.FrequencyInputs();
                    viewboxDrawing.Child = frequencyInput;
                    break;

                // AnalogInput.xaml
                case 8:
                    FlowPro.AnalogInput analogInput = new FlowPro.AnalogInput();
                    viewboxDrawing.Child = analogInput;
                    break;

                // RTD.xaml
                case 9:
                    // RTD is the last FlowPro index, which is why the FlowPro loop stops at 10.
                    FlowPro.RTD rtd = new FlowPro.RTD();
                    viewboxDrawing.Child = rtd;
                    break;
            }
        }





        /// <summary>
        /// Same index order as setFlowProDrawing, but it builds controls from the EChartPlus
        /// namespace; indexes outside 0 to 9 leave the current child unchanged.
        /// </summary>
        private void setEPlusDrawing(int selValue)
        {
            switch (selValue)
            {
                // Terminals.xaml
                case 0:
                    EChartPlus.Terminals terminals = new EChartPlus.Terminals();
                    viewboxDrawing.Child = terminals;
                    break;

                // MainSerialPortRS232.xaml
                case 1:
                    EChartPlus.MainSerialPortRS232 mainSerialPortRs232 = new EChartPlus.MainSerialPortRS232();
                    viewboxDrawing.Child = mainSerialPortRs232;
                    break;

                // MainSerialPortRS485.xaml
                case 2:
                    EChartPlus.MainSerialPortRS485 mainSerialPortRs485 = new EChartPlus.MainSerialPortRS485();
                    viewboxDrawing.Child = mainSerialPortRs485;
                    break;

                // ExtraSerialPort.xaml
                case 3:
                    // Same position as in FlowPro and EChart, so index 3 means the extra serial
                    // port drawing in each of those families.
                    EChartPlus.ExtraSerialPort extraSerialPort = new EChartPlus.ExtraSerialPort();
                    viewboxDrawing.Child = extraSerialPort;
                    break;

                // AnalogOutput.xaml
                case 4:
                    EChartPlus.AnalogOutput analogOutput = new EChartPlus.AnalogOutput();
                    viewboxDrawing.Child = analogOutput;
                    break;

                // StatusInput.xaml
                case 5:
                    EChartPlus.StatusInput statusInput = new EChartPlus.StatusInput();
                    viewboxDrawing.Child = statusInput;
                    break;

                // SwitchOutput.xaml
                case 6:
                    EChartPlus.SwitchOutput switchOutput = new EChartPlus.SwitchOutput();
                    viewboxDrawing.Child = switchOutput;
                    break;

                // FrequencyInput.xaml
                case 7:
                    EChartPlus.FrequencyInputs frequencyInput = new EChartPlus.FrequencyInputs();
                    viewboxDrawing.Child = frequencyInput;
                    break;

                // AnalogInput.xaml
                case 8:
                    EChartPlus.AnalogInput analogInput = new EChartPlus.AnalogInput();
                    viewboxDrawing.Child = analogInput;
                    break;

                // RTD.xaml
                case 9:
                    // Index 9 is the last case, which matches the EChartPlus loop bound of 10.
                    EChartPlus.RTD rtd = new EChartPlus.RTD();
                    viewboxDrawing.Child = rtd;
                    break;
            }
        }



        /// <summary>
        /// Uses the same ten indexes as setEPlusDrawing. Nine of the cases build EChartPlus
        /// controls, so those EPlusTS PNGs match the EChartPlus ones; only index 5 builds a control
        /// from the EPlusTS namespace.
        /// </summary>
        private void setEPlusTSDrawing(int selValue)
        {
            switch (selValue)
            {
                // Terminals.xaml
                case 0:
                    EChartPlus.Terminals terminals = new EChartPlus.Terminals();
                    viewboxDrawing.Child = terminals;
                    break;

                // MainSerialPortRS232.xaml
                case 1:
                    EChartPlus.MainSerialPortRS232 mainSerialPortRs232 = new EChartPlus.MainSerialPortRS232();
                    viewboxDrawing.Child = mainSerialPortRs232;
                    break;

                // MainSerialPortRS485.xaml
                case 2:
                    EChartPlus.MainSerialPortRS485 mainSerialPortRs485 = new EChartPlus.MainSerialPortRS485();
                    viewboxDrawing.Child = mainSerialPortRs485;
                    break;

                // ExtraSerialPort.xaml
                case 3:
                    EChartPlus.ExtraSerialPort extraSerialPort = new EChartPlus.ExtraSerialPort();
                    viewboxDrawing.Child = extraSerialPort;
                    break;

                // AnalogOutput.xaml
                case 4:
                    EChartPlus.AnalogOutput analogOutput = new EChartPlus.AnalogOutput();
                    viewboxDrawing.Child = analogOutput;
                    break;

                // StatusInput.xaml
                case 5:
                    // The only EPlusTS-specific drawing, so StatusInput is where the EPlusTS
                    // images differ from the EChartPlus set.
                    EPlusTS.StatusInput statusInput = new EPlusTS.StatusInput();
                    viewboxDrawing.Child = statusInput;
                    break;

                // SwitchOutput.xaml
                case 6:
                    EChartPlus.SwitchOutput switchOutput = new EChartPlus.SwitchOutput();
                    viewboxDrawing.Child = switchOutput;
                    break;

                // FrequencyInput.xaml
                case 7:
                    EChartPlus.FrequencyInputs frequencyInput = new EChartPlus.FrequencyInputs();
                    viewboxDrawing.Child = frequencyInput;
                    break;

                // AnalogInput.xaml
                case 8:
                    EChartPlus.AnalogInput analogInput = new EChartPlus.AnalogInput();
                    viewboxDrawing.Child = analogInput;
                    break;

                // RTD.xaml
                case 9:
                    EChartPlus.RTD rtd = new EChartPlus.RTD();
                    viewboxDrawing.Child = rtd;
                    break;
            }
        }




        /// <summary>
        /// Covers indexes 0 to 7 only. Any other value, including 8 or 9, leaves the previous
        /// drawing in the viewbox.
        /// </summary>
        private void setEChartDrawing(int selValue)
        {
            switch (selValue)
            {
                // Terminals.xaml
                case 0:
                    EChart.Terminals terminals = new EChart.Terminals();
                    viewboxDrawing.Child = terminals;
                    break;

                // MainSerialPortRS232.xaml
                case 1:
                    EChart.MainSerialPortRS232 mainSerialPortRs232 = new EChart.MainSerialPortRS232();
                    viewboxDrawing.Child = mainSerialPortRs232;
                    break;

                // MainSerialPortRS485.xaml
                case 2:
                    EChart.MainSerialPortRS485 mainSerialPortRs485 = new EChart.MainSerialPortRS485();
                    viewboxDrawing.Child = mainSerialPortRs485;
                    break;

                // ExtraSerialPort.xaml
                case 3:
                    // EChart.ExtraSerialPort is the control whose constructor sets _hasPanel to
                    // true after loading its layout.
                    EChart.ExtraSerialPort extraSerialPort = new EChart.ExtraSerialPort();
                    viewboxDrawing.Child = extraSerialPort;
                    break;

                // AnalogOutput.xaml
                case 4:
                    EChart.AnalogOutput analogOutput = new EChart.AnalogOutput();
                    viewboxDrawing.Child = analogOutput;
                    break;

                // StatusInput.xaml
                case 5:
                    EChart.StatusInput statusInput = new EChart.StatusInput();
                    viewboxDrawing.Child = statusInput;
                    break;

                // SwitchOutput.xaml
                case 6:
                    EChart.SwitchOutput switchOutput = new EChart.SwitchOutput();
                    viewboxDrawing.Child = switchOutput;
                    break;

                // FrequencyInput.xaml
                case 7:
                    // Last EChart case, which is why the EChart loop stops at 8.
                    EChart.FrequencyInputs frequencyInput = new EChart.FrequencyInputs();
                    viewboxDrawing.Child = frequencyInput;
                    break;
            }
        }







        /// <summary>
        /// Five cases, and the numbering differs from the other families: ExtraSerialPort is at 2,
        /// AnalogInput at 3 and RTD at 4.
        /// </summary>
        private void setELiteDrawing(int selValue)
        {
            switch (selValue)
            {
                // Terminals.xaml
                case 0:
                    ELite.Terminals terminals = new ELite.Terminals();
                    viewboxDrawing.Child = terminals;
                    break;

                // MainSerialPortRS232.xaml
                case 1:
                    ELite.MainSerialPortRS232 mainSerialPortRs232 = new ELite.MainSerialPortRS232();
                    viewboxDrawing.Child = mainSerialPortRs232;
                    break;

                // ExtraSerialPort.xaml
                case 2:
                    // In this family index 2 is the extra serial port, while in the others index 2
                    // is the main RS485 port.
                    ELite.ExtraSerialPort extraSerialPort = new ELite.ExtraSerialPort();
                    viewboxDrawing.Child = extraSerialPort;
                    break;

                // AnalogInput.xaml
                case 3:
                    ELite.AnalogInput analogInput = new ELite.AnalogInput();
                    viewboxDrawing.Child = analogInput;
                    break;

                // RTD.xaml
                case 4:
                    // Highest ELite index, which matches the ELite loop bound of 5.
                    ELite.RTD rtd = new ELite.RTD();
                    viewboxDrawing.Child = rtd;
                    break;
            }
        }












        /// <summary>
        /// Twelve cases, 0 to 11, matching the ELite Exp loop bound and the ELite_EXP path array by
        /// position. Any other index leaves the viewbox child unchanged.
        /// </summary>
        private void setELiteExpDrawing(int selValue)
        {
            switch (selValue)
            {
                // Terminals.xaml
                case 0:
                    ELiteExp.Terminals terminals = new ELiteExp.Terminals();
                    viewboxDrawing.Child = terminals;
                    break;

                // MainSerialPortRS232.xaml
                case 1:
                    ELiteExp.MainSerialPortRS232 mainSerialPortRs232 = new ELiteExp.MainSerialPortRS232();
                    viewboxDrawing.Child = mainSerialPortRs232;
                    break;

                // MainSerialPortRS485.xaml
                case 2:
                    ELiteExp.MainSerialPortRS485 mainSerialPortRs485 = new ELiteExp.MainSerialPortRS485();
                    viewboxDrawing.Child = mainSerialPortRs485;
                    break;

                // ExtraSerialPort.xaml
                case 3:
                    ELiteExp.ExtraSerialPort extraSerialPort = new ELiteExp.ExtraSerialPort();
                    viewboxDrawing.Child = extraSerialPort;
                    break;

                // AnalogOutput.xaml
                case 4:
                    ELiteExp.AnalogOutput analogOutput = new ELiteExp.AnalogOutput();
                    viewboxDrawing.Child = analogOutput;
                    break;

                // StatusInput.xaml
                case 5:
                    ELiteExp.StatusInput statusInput = new ELiteExp.StatusInput();
                    viewboxDrawing.Child = statusInput;
                    break;

                // SwitchOutput.xaml
                case 6:
                    ELiteExp.SwitchOutput switchOutput = new ELiteExp.SwitchOutput();
                    viewboxDrawing.Child = switchOutput;
                    break;

                // RelayOutput.xaml
                case 7:
                    // Only this family has a relay output drawing, which pushes FrequencyInputs
                    // and the later drawings up by one.
                    ELiteExp.RelayOutput relayOutput = new ELiteExp.RelayOutput();
                    viewboxDrawing.Child = relayOutput;
                    break;

                // FrequencyInput.xaml
                case 8:
                    ELiteExp.FrequencyInputs frequencyInput = new ELiteExp.FrequencyInputs();
                    viewboxDrawing.Child = frequencyInput;
                    break;

                // AnalogInput1234.xaml
                case 9:
                    // The analog inputs are split over two drawings here (this one and index 10),
                    // not one AnalogInput drawing as in the other families.
                    ELiteExp.AnalogInputs1234 analogInputs1234 = new ELiteExp.AnalogInputs1234();
                    viewboxDrawing.Child = analogInputs1234;
                    break;

                // AnalogInput56.xaml
                case 10:
                    ELiteExp.AnalogInputs56 analogInputs56 = new ELiteExp.AnalogInputs56();
                    viewboxDrawing.Child = analogInputs56;
                    break;

                // RTD.xaml
                case 11:
                    // RTD ends the ELite Exp set at index 11.
                    ELiteExp.RTD rtd = new ELiteExp.RTD();
                    viewboxDrawing.Child = rtd;
                    break;

            }

        }

        /// <summary>
        /// Has a single case, so only index 0 produces a drawing; the Common path therefore gets
        /// the EChartPlus MultivariableInput control.
        /// </summary>
        private void setCommonDrawing(int selValue)
        {
            switch (selValue)
            {
                // MultivariableInput.xaml
                case 0:
                    // The Common drawing comes from the EChartPlus namespace, so the image saved
                    // to wiringPaths.Common[0] is the EChartPlus version.
                    EChartPlus.MultivariableInput multivariableInput = new EChartPlus.MultivariableInput();
                    viewboxDrawing.Child = multivariableInput;
                    break;
            }
        }
    }
}
