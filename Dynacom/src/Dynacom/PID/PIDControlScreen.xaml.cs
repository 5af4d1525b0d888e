/*
 * Places one PID monitor control inside a view box and initializes it with the shared
 * configuration, but only when the configured flow computer is one of four listed models; for any
 * other model the view box is emptied and the monitor is left uninitialized.
 */
using System.Windows.Controls;

namespace Dynacom.PID
{
	/// <summary>
	/// Interaction logic for PIDControlScreen.xaml
	/// </summary>
	public partial class PIDControlScreen : UserControl
	{
		private PIDControlMonitor _PIDMonitor = new PIDControlMonitor();

		public PIDControlScreen()
		{
			InitializeComponent();
		}

		public PIDControlMonitor pIDControlMonitor
		{
			get { return _PIDMonitor; }
		}

		public void initialize(ref AppConfig appConfig)
		{
			switch (appConfig.flowComputerID)
			{
				case FlowComputer.ECHART:
				case FlowComputer.ECHART_PLUS:
				case FlowComputer.ELITE_EXP:
				case FlowComputer.FLOW_PRO:
					{
						ViewBoxPidMonitor.Child = _PIDMonitor;
						_PIDMonitor.initialize(ref appConfig);
						break;
					}
				default:
					{
						ViewBoxPidMonitor.Child = null;
						break;
					}
			}

		}
	}
}
