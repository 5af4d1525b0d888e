/*
 * Host control that shows a PlungerControlMonitor inside its view box only when the AppConfig
 * names an ECHART_PLUS or FLOW_PRO flow computer, and initializes the monitor for that
 * configuration.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Plunger
{
    /// <summary>
    /// Interaction logic for PlungerControlScreen.xaml
    /// </summary>
    public partial class PlungerControlScreen : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Created once with the control, so plungerMonitor returns this same instance even when
        /// initialize has cleared the view box and never initialized it.
        /// </summary>
        private PlungerControlMonitor _PlungerMonitor = new PlungerControlMonitor();

        public PlungerControlScreen()
        {
            InitializeComponent();
        }

        public PlungerControlMonitor plungerMonitor
        {
            get
            {
                return _PlungerMonitor;
            }
        }

        public void initialize(ref AppConfig appConfig, System.Windows.Window owner)
        {
            FlowComputer flowComputerType = appConfig.flowComputerID;
            if (flowComputerType.Equals(FlowComputer.ECHART_PLUS) || flowComputerType.Equals(FlowComputer.FLOW_PRO))
            {
                this.ViewBoxPlungerMonitor.Child = _PlungerMonitor;
                _PlungerMonitor.initialize(ref appConfig, owner);
            }
            else
            {
                this.ViewBoxPlungerMonitor.Child = null;
            }
        }


    }
}
