using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
	/// <summary>
	/// Interaction logic for TestRequestButton.xaml
	/// </summary>
	public partial class TestRequestButton : UserControl
	{
		public TestRequestButton()
		{
			InitializeComponent();
		}
		private void refresh(ref AppConfig appConfig)
		{
			// Any nonzero value takes the first branch; only zero shows the second state.
			if (appConfig.getUInt16(RegisterNamesFC.TEST_REQUEST) != 0)
			{
				ellipseButton.Fill = (RadialGradientBrush)FindResource("testStartBrush");
				textBlockContent.Text = "STOP TEST";
			}
			else
			{
				// This matches the XAML defaults, so the button looks the same before and after a
				// zero refresh.
				ellipseButton.Fill = (RadialGradientBrush)FindResource("testStopBrush");
				textBlockContent.Text = "TEST REQUEST";
			}
		}
	}
}
