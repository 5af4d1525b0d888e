/*
 * Displays the main meter's flow rate with cumulative and daily totals, a vertical slider between
 * the low and high flow limits, and a blinking alarm marker. initialize must supply the
 * configuration before refresh does anything, while groupsForReading lists the register groups to
 * load and needs no configuration. Four buttons choose gross, net, mass or energy, highlight
 * themselves and refresh at once. refresh then sets the unit text, positions the slider, fills the
 * values and runs checkAlarm.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
	public partial class FlowMonitor : UserControl
	{
		/// <summary>
		/// Null until initialize runs; refresh changes nothing while it is null.
		/// </summary>
		private AppConfig _appConfig;

		/// <summary>
		/// Chooses which registers and which unit family refresh shows; it starts at GROSS to match
		/// the button highlighted in the constructor.
		/// </summary>
		private FlowRate _flowRate;

		/// <summary>
		/// Overwritten on every checkAlarm call with the current NET_FLOW_RATE alarm state.
		/// </summary>
		private bool _isAlarmActive;

		public FlowMonitor()
		{
			_appConfig = null;
			_flowRate = FlowRate.GROSS;
			InitializeComponent();
			// Must follow InitializeComponent, which creates buttonGross.
			buttonGross.Background = Brushes.CornflowerBlue;
		}

		public void initialize(ref AppConfig appConfig)
		{
			_appConfig = appConfig;
		}

		public void groupsForReading(ref List<string> groupsStatic, ref List<string> groupsLive)
		{
			addGroup(ref groupsStatic, GroupsFC.CFG_3);
			addGroup(ref groupsStatic, GroupsFC.UNITS);
			addGroup(ref groupsStatic, GroupsFC.METER_DATA);
			// The static groups hold limits and unit settings; only CURRENT_VIEW2 is read live.
			addGroup(ref groupsLive, GroupsFC.CURRENT_VIEW2);
		}

		private void addGroup(ref List<string> groups, GroupsFC group)
		{
			// Groups are kept by enum name, one entry each.
			if (!groups.Contains(group.ToString()))
			{
				groups.Add(group.ToString());
			}
		}

		public void refresh()
		{
			string timeUnit = string.Empty;
			string volumeUnit = string.Empty;
			if (_appConfig != null)
			{
				ushort flowrateDisplay = _appConfig.getUInt16(RegisterNamesFC.FLOWRATE_DISPLAY);
				ushort flowUnits = _appConfig.getUInt16(RegisterNamesFC.FLOW_UNITS);
				ushort usOrMetric = _appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC);
				ushort gasOrLiquid = _appConfig.getUInt16(RegisterNamesFC.GAS_OR_LIQUID);
				switch (flowrateDisplay)
				{
					case 1:
						timeUnit = "Day";
						break;
					case 2:
						timeUnit = "Min";
						break;
					default:
						timeUnit = "HR";
						break;
				}
				// Gross and net share volume units. For gas (GAS_OR_LIQUID 0), FLOW_UNITS 1 to 4
				// map to KM3, CF, M3 and BBL, and any other value maps to MCF. For liquid, only 3
				// gives M3 and every other value gives BBL.
				if (_flowRate == FlowRate.GROSS || _flowRate == FlowRate.NET)
				{
					if (gasOrLiquid == 0)
					{
						switch (flowUnits)
						{
							case 1:
								volumeUnit = "KM3";
								break;
							case 2:
								volumeUnit = "CF";
								break;
							case 3:
								volumeUnit = "M3";
								break;
							case 4:
								volumeUnit = "BBL";
								break;
							default:
								volumeUnit = "MCF";
								break;
						}
					}
					else
					{
						switch (flowUnits)
						{
							case 3:
								volumeUnit = "M3";
								break;
							case 4:
								volumeUnit = "BBL";
								break;
							default:
								volumeUnit = "BBL";
								break;
						}
					}
				}
				else if (_flowRate == FlowRate.MASS)
				{
					// Mass and energy ignore FLOW_UNITS and follow US_OR_METRIC: 0 selects the US
					// unit and any other value the metric one.
					if (usOrMetric == 0)
					{
						volumeUnit = "MLB";
					}
					else
					{
						volumeUnit = "TON";
					}
				}
				else if (_flowRate == FlowRate.ENERGY)
				{
					if (usOrMetric == 0)
					{
						volumeUnit = "MMBTU";
					}
					else
					{
						volumeUnit = "GJ";
					}
				}
				// Stacks the unit over the time base, for example "MCF" above "HR".
				textBlockUnit.Text = volumeUnit + "\r\n" + timeUnit;
				// The slider tracks gross flow when FLOW_EQ_TYPE is 2 and net flow otherwise,
				// whichever rate button is selected.
				if (_appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) == 2)
				{
					refreshSlider(_appConfig.getFloat(RegisterNamesFC.RPT_GORSS_FLOW), _appConfig.getFloat(RegisterNamesFC.FLOW_LO_LIMIT), _appConfig.getFloat(RegisterNamesFC.FLOW_HI_LIMIT), _appConfig);
				}
				else
				{
					refreshSlider(_appConfig.getFloat(RegisterNamesFC.RPT_NET_FLOW), _appConfig.getFloat(RegisterNamesFC.FLOW_LO_LIMIT), _appConfig.getFloat(RegisterNamesFC.FLOW_HI_LIMIT), _appConfig);
				}
				switch (_flowRate)
				{
					case FlowRate.GROSS:
						textBlockFlowRate.Text = _appConfig.getString(RegisterNamesFC.RPT_GORSS_FLOW);
						textBlockCumulativTotal.Text = _appConfig.getString(RegisterNamesFC.RPT_CUM_GROSS);
						textBlockDailyTotal.Text = _appConfig.getString(RegisterNamesFC.RPT_GROSS);
						break;
					case FlowRate.NET:
						textBlockFlowRate.Text = _appConfig.getString(RegisterNamesFC.RPT_NET_FLOW);
						textBlockCumulativTotal.Text = _appConfig.getString(RegisterNamesFC.RPT_CUM_NET);
						textBlockDailyTotal.Text = _appConfig.getString(RegisterNamesFC.RPT_NET);
						break;
					case FlowRate.MASS:
						textBlockFlowRate.Text = _appConfig.getString(RegisterNamesFC.RPT_MASS_FLOW);
						textBlockCumulativTotal.Text = _appConfig.getString(RegisterNamesFC.RPT_CUM_MASS);
						textBlockDailyTotal.Text = _appConfig.getString(RegisterNamesFC.RPT_MASS);
						break;
					case FlowRate.ENERGY:
						textBlockFlowRate.Text = _appConfig.getString(RegisterNamesFC.RPT_ENERGY_FLOW);
						textBlockCumulativTotal.Text = _appConfig.getString(RegisterNamesFC.RPT_CUM_ENERGY);
						textBlockDailyTotal.Text = _appConfig.getString(RegisterNamesFC.RPT_ENERGY);
						break;
				}
				// Runs last, so the alarm marker reflects the registers just shown.
				checkAlarm();
			}
		}

		private void button1_Click(object sender, RoutedEventArgs e)
		{
			_flowRate = FlowRate.GROSS;
			// Clearing all four backgrounds before highlighting leaves exactly one button
			// coloured.
			clearBackgrounds();
			buttonGross.Background = Brushes.CornflowerBlue;
			refresh();
		}

		private void buttonNet_Click(object sender, RoutedEventArgs e)
		{
			_flowRate = FlowRate.NET;
			clearBackgrounds();
			buttonNet.Background = Brushes.CornflowerBlue;
			refresh();
		}

		private void buttonMass_Click(object sender, RoutedEventArgs e)
		{
			_flowRate = FlowRate.MASS;
			clearBackgrounds();
			buttonMass.Background = Brushes.CornflowerBlue;
			refresh();
		}

		private void buttonEnergy_Click(object sender, RoutedEventArgs e)
		{
			_flowRate = FlowRate.ENERGY;
			clearBackgrounds();
			buttonEnergy.Background = Brushes.CornflowerBlue;
			refresh();
		}

		private void clearBackgrounds()
		{
			buttonGross.ClearValue(Control.BackgroundProperty);
			buttonNet.ClearValue(Control.BackgroundProperty);
			buttonMass.ClearValue(Control.BackgroundProperty);
			buttonEnergy.ClearValue(Control.BackgroundProperty);
		}

		private void refreshSlider(double value, double low, double high, AppConfig appConfig)
		{
			// Starts at the bottom position. When high equals low the division is skipped and the
			// slider is not moved.
			double top = canvasSlider.ActualHeight + pathSlider.ActualHeight / 2.0;
			appConfig.getUInt16(RegisterNamesFC.DISABLE_ALARMS);
			if (high != low)
			{
				// Maps the value linearly so low sits at the canvas bottom and high at the top,
				// shifted by half the marker height. Example: low 0, high 100, value 25, canvas
				// 200 and marker 10 give (1 - 0.25) * 200 + 5 = 155.
				top = (1.0 - (value - low) / (high - low)) * canvasSlider.ActualHeight + pathSlider.ActualHeight / 2.0;
				// A value well above high yields a negative top, which is pinned to half the
				// marker height; a value below low is pinned to the bottom position.
				if (top < 0.0)
				{
					top = pathSlider.ActualHeight / 2.0;
				}
				if (top > canvasSlider.ActualHeight + pathSlider.ActualHeight / 2.0)
				{
					top = canvasSlider.ActualHeight + pathSlider.ActualHeight / 2.0;
				}
				Canvas.SetTop(pathSlider, top);
				if (_appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) == 2)
				{
					pathSlider.ToolTip = "Gross Flow: " + _appConfig.getFloat(RegisterNamesFC.RPT_GORSS_FLOW);
				}
				else
				{
					pathSlider.ToolTip = "Net Flow: " + _appConfig.getFloat(RegisterNamesFC.RPT_NET_FLOW);
				}
				borderMax.ToolTip = "Max: " + high;
				borderMin.ToolTip = "Min: " + low;
			}
		}

		private void checkAlarm()
		{
			// The alarm state comes from a new Alarms object built on the current configuration at
			// each call.
			Alarms alarms = new Alarms(_appConfig);
			ushort disableAlarms = _appConfig.getUInt16(RegisterNamesFC.DISABLE_ALARMS);
			_isAlarmActive = alarms.isAlarmActive(alarmType.NET_FLOW_RATE);
			// The marker shows and the storyboard runs only when DISABLE_ALARMS is not 1, the
			// configuration is live and the net flow rate alarm is active. Every other case hides
			// the marker and stops the animation.
			if (disableAlarms != 1 && _appConfig.live)
			{
				if (_isAlarmActive)
				{
					pathAlarm.Visibility = System.Windows.Visibility.Visible;
					Storyboard storyboard = (Storyboard)FindResource("StoryboardAlarm");
					storyboard.Begin(this);
				}
				else
				{
					pathAlarm.Visibility = System.Windows.Visibility.Hidden;
					Storyboard storyboard = (Storyboard)FindResource("StoryboardAlarm");
					storyboard.Stop();
				}
			}
			else
			{
				pathAlarm.Visibility = System.Windows.Visibility.Hidden;
				Storyboard storyboard = (Storyboard)FindResource("StoryboardAlarm");
				storyboard.Stop();
			}
		}
	}
}
