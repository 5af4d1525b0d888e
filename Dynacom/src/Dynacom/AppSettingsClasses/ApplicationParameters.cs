/*
 * Holds the application's settings as public fields, each with its start value given here, so a
 * new instance carries these values until the stored ones are put in.
 */
using System.Collections.Generic;
using ModBusDriver;
using Tools_WPF;

namespace Dynacom.AppSettingsClasses
{
    /// <summary>
    /// The application's settings, loaded from and saved to the registry by WindowsRegistry.
    /// </summary>
    public class ApplicationParameters
    {
        public ModBusParameter modbusParameters = new ModBusParameter();
        public List<string> recentlyFileList = new List<string>();
        /// <summary>
        /// A new instance names ECHART_PLUS; showSelectionWindow starts false, as bool fields do by
        /// default.
        /// </summary>
        public FlowComputer defaultFlowComputer = FlowComputer.ECHART_PLUS;
        public bool showSelectionWindow;
        public string downloaderPath = string.Empty;
        public DiagnosticScreenParameters diagnosticScreenParameters = new DiagnosticScreenParameters();
        public FlowRateTS flowRateTS = new FlowRateTS();
        public HelpParameters helpParameters = new HelpParameters();
        public SkinParameters skinParameters = new SkinParameters();
        public CreateLog createLog = new CreateLog();
        public ModbusDriverFormParameters modbusDriverFormParameters = new ModbusDriverFormParameters();
        public HistoricalReports historicalReports = new HistoricalReports();
        public GraphicalCharts graphicalCharts = new GraphicalCharts();
        public TemplateParameters reportTemplates = new TemplateParameters();
        public WiringPaths wiringPaths = new WiringPaths();
    }
}
