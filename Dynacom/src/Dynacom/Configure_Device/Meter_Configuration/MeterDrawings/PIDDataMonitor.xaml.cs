/*
 * Fills a PID monitor panel with live register values. refresh looks up each register in
 * appConfig.modbusTableFunctions by the string name of its RegisterNamesFC member and copies its
 * valueStringLive into a text block. Three flag registers are shown as words instead of raw
 * values. Each call rewrites every field, so the panel only updates as often as the caller calls
 * refresh.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for PIDDataMonitor.xaml
    /// </summary>
    public partial class PIDDataMonitor : UserControl
    {
        public PIDDataMonitor()
        {
            InitializeComponent();
        }

        public void refresh(AppConfig appConfig)
        {
            this.textBlockFlow.Text = appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_CURRENT_VALUES_FLOW.ToString()).valueStringLive;
            this.textBlockPressure.Text = appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_CURRENT_VALUES_PRESSURE.ToString()).valueStringLive;
            this.textBlockOutput.Text = appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_CURRENT_VALUES_OUTPUT.ToString()).valueStringLive;
            this.textBlockFlowOutput.Text = appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_CURRNET_VALUES_FLOW_OUTPUT.ToString()).valueStringLive;
            this.textBlockPressureOutput.Text = appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_CURRNET_VALUES_PRESSURE_OUTPUT.ToString()).valueStringLive;
             
            // The set points come from the configuration registers rather than the current-values
            // group, but they are read the same way.
            this.textBlockFlowLoopSetPoint.Text = appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CFG_7_PID_FLOW_SET_POINT.ToString()).valueStringLive;
            this.textBlockPressureLoopSetPoint.Text = appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CFG_7_PID_PRESSURE_SET_POINT.ToString()).valueStringLive;

            // Only the exact string "0" means Manual, so any other text, including "0.0", shows
            // Auto.
            if (appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_AUTO.ToString()).valueStringLive == "0")
            {
                this.textBlockAutoManualMode.Text = "Manual";
            }
            else
            {
                this.textBlockAutoManualMode.Text = "Auto";
            }

            // This follows the same rule as the mode: exactly "0" shows No, and anything else
            // shows Yes.
            if (appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_FLOW_SERVICE.ToString()).valueStringLive == "0")
            {
                this.textBlockFlowLoopInService.Text = "No";
            }
            else
            {
                this.textBlockFlowLoopInService.Text = "Yes";
            }

            if (appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_PRESSURE_SERVICE.ToString()).valueStringLive == "0")
            {
                this.textBlockPressureLoopInService.Text = "No";
            }
            else
            {
                this.textBlockPressureLoopInService.Text = "Yes";
            }
        }
    }
}
