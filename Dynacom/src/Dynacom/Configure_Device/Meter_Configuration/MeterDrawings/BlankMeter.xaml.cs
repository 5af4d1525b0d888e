using System.Windows;
using System.Windows.Controls;
namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
	/// <summary>
	/// Interaction logic for BlankMeter.xaml
	/// </summary>
	public partial class BlankMeter : UserControl
	{
		public BlankMeter()
		{
			// Nothing sets textBlock1 here, so the meter stays empty.
			InitializeComponent();
		}
	}
}
