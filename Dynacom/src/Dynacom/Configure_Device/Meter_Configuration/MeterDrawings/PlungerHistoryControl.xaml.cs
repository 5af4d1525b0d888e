/*
 * Fills one average and twenty recent plunger travel times from an AppConfig into named text
 * blocks as long time strings.
 */
using System.Windows;
using System.Windows.Controls;
namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
	/// <summary>
	/// Interaction logic for PlungerHistoryControl.xaml
	/// </summary>
	public partial class PlungerHistoryControl : UserControl
	{
		public PlungerHistoryControl()
		{
			InitializeComponent();
		}
		public void refresh(AppConfig appConfig)
		{
			textBlockAverage.Text = appConfig.getLongTimeString(RegisterNamesFC.PLUNGER_1_AVG_TR_TIME);
			for (int i = 1; i < 21; i++)
			{
				TextBlock textBlock = (TextBlock)this.FindName("textBlockLast" + i.ToString());
				// Register names are zero-padded but control names are not, so i = 7 reads
				// PLUNGER_1_TR_TIME_07 into textBlockLast7.
				textBlock.Text = appConfig.getLongTimeString("PLUNGER_1_TR_TIME_" + i.ToString("00"));
			}
		}
	}
}
