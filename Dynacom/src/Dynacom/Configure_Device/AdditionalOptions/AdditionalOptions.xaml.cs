/*
 * A user control that serves as a launcher panel for additional device option dialogs.
 * initializeAdditionalOptions must be called before any button is used, because it stores the
 * shared AppConfig and owner window that every dialog receives; until then _appConfig is null. It
 * also adapts the panel to the flow computer model, relabelling the report button and hiding three
 * buttons for EPLUS_TS. Each button opens its dialog modally with ShowDialog and passes the same
 * configuration object by ref. Where models differ, a switch on flowComputerID chooses which
 * dialog opens.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.AdditionalOptions
{
    /// <summary>
    /// Interaction logic for AdditionalOptions.xaml
    /// </summary>
    public partial class AdditionalOptions : System.Windows.Controls.UserControl
    {
        public delegate void AdditionalOptionsEvent(Object sender, EventArgs e);
        /// <summary>
        /// Configuration object shared with every dialog opened from this panel; null until
        /// initializeAdditionalOptions runs.
        /// </summary>
        AppConfig _appConfig;
        /// <summary>
        /// Window that owns each dialog opened from this panel.
        /// </summary>
        Window _owner;

        public AdditionalOptions()
        {
            InitializeComponent();
            _appConfig = null;
            _owner = null;
        }

        public void initializeAdditionalOptions(ref AppConfig appConfig, Window owner)
        {
            _owner = owner;
            _appConfig = appConfig;
            // Both branches set the text and all three button visibilities, so calling this again
            // for another model undoes what an earlier call set.
            if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
            {
                textBlockHistoricalReportSettings.Text = "Hourly Report / Chart Settings";
                myButtonModbusProgramVariableTags.Visibility = System.Windows.Visibility.Collapsed;
                myButtonModbusShiftBooleanStatements.Visibility = System.Windows.Visibility.Collapsed;
                myButtonProgramVariables.Visibility = System.Windows.Visibility.Collapsed;

            }
            else
            {
                textBlockHistoricalReportSettings.Text = "Historical Report Settings";
                myButtonModbusProgramVariableTags.Visibility = System.Windows.Visibility.Visible;
                myButtonModbusShiftBooleanStatements.Visibility = System.Windows.Visibility.Visible;
                myButtonProgramVariables.Visibility = System.Windows.Visibility.Visible;
            }
        }



        private void myButtonModbusShift_Click(object sender, RoutedEventArgs e)
        {
            startModbusShiftForm();
        }

        private void myButtonProgramVariables_Click(object sender, RoutedEventArgs e)
        {
            startProgramVariableStatements();
        }

        private void myButtonModbusProgramVariableTags_Click(object sender, RoutedEventArgs e)
        {
            startProgramVariableTags();
        }

        private void myButtonModbusShiftBooleanStatements_Click(object sender, RoutedEventArgs e)
        {
            startBooleanStatements();
        }

        private void myButtonDisplayAssignment_Click(object sender, RoutedEventArgs e)
        {
            // The display assignment dialog opens the same way for every flow computer model.
            Configure_Device.IO_Configuration.DisplayAssignment di = new Configure_Device.IO_Configuration.DisplayAssignment(ref _appConfig, _owner);
            di.ShowDialog();
        }

        public void startBooleanStatements()
        {

            Statements st = new Statements(ref _appConfig, Statement.BOOLEAN, _owner);
            st.ShowDialog();

        }

        public void startProgramVariableStatements()
        {
            // ECHART_PLUS and FLOW_PRO get the ProgramVariable window, which picks among five
            // statement sets; every other model opens the first program variable statement set
            // directly.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    ProgramVariable pr = new ProgramVariable(ref _appConfig, _owner);
                    pr.ShowDialog();
                    break;
                default:
                    Statements st = new Statements(ref _appConfig, Statement.PROGRAM_VARIABLES_1, _owner);
                    st.ShowDialog();
                    break;
            }


        }

        public void startPlungerLiftControl()
        {
            PlungerLiftControl st = new PlungerLiftControl(ref _appConfig, _owner);
            st.ShowDialog();
        }

        public void startProgramVariableTags()
        {

            ProgramVariableTags pv = new ProgramVariableTags(ref _appConfig, _owner);
            pv.ShowDialog();


        }

        public void startModbusShiftForm()
        {
            ModbusShift mm = new ModbusShift(ref _appConfig, _owner);
            mm.ShowDialog();
        }

        public void startPIDControlForm()
        {
        }

        private void myButtonModbusCommunicationSettings_Click(object sender, RoutedEventArgs e)
        {
            Dynacom.Configure_Device.IO_Configuration.CommPortFCWindow comm = new Configure_Device.IO_Configuration.CommPortFCWindow(ref _appConfig, _owner);
            comm.ShowDialog();
        }

        private void myButtonHistoricalReportSettings_Click(object sender, RoutedEventArgs e)
        {

            // FLOW_PRO opens daylight saving settings, EPLUS_TS opens the hourly report and chart
            // dialog that matches the label set during initialization, and any other model opens
            // historical report settings.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.FLOW_PRO:
                    DaylightSavingTime ds = new DaylightSavingTime(ref _appConfig, _owner);
                    ds.ShowDialog();
                    break;
                case FlowComputer.EPLUS_TS:
                    HourlyReportChartSettings hr = new HourlyReportChartSettings(ref _appConfig, _owner);
                    hr.ShowDialog();
                    break;
                default:
                    HistoricalReportsSettings hh = new HistoricalReportsSettings(ref _appConfig, _owner);
                    hh.ShowDialog();
                    break;
            }





        }
    }
}
