/*
 * Displays one auxiliary meter, showing either its frequency input or its gross flow totals, for
 * the connected flow computer. A caller first collects the register groups it needs through
 * groupsForReading, then passes the configuration to refresh. refresh sets the unit text and fills
 * whichever panel the two buttons selected. The configuration stays null until refresh stores it,
 * so groupsForReading needs refresh to have run first.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
	public partial class AuxiliaryMeter : UserControl
	{
		/// <summary>
		/// Null until refresh stores one; refreshEPlus checks it, but groupsForReading and the two
		/// panel fillers do not.
		/// </summary>
		private AppConfig _appConfig;

		/// <summary>
		/// Set only by the two button handlers; while it holds any other value, refreshEPlus
		/// updates the unit text alone.
		/// </summary>
		private AuxiliaryMeterMode _mode;

		/// <summary>
		/// When false, groupsForReading adds no groups at all.
		/// </summary>
		private bool _isActive;

		private AuxiliaryMeterType _auxiliaryMeterType = AuxiliaryMeterType.FREQUENCY_1;

		public bool isActive
		{
			get
			{
				return _isActive;
			}
			set
			{
				_isActive = value;
			}
		}

		public AuxiliaryMeterType auxiliaryMeterType
		{
			get
			{
				return _auxiliaryMeterType;
			}
			set
			{
				_auxiliaryMeterType = value;
				// Relabels the name text block as soon as the type changes, without waiting for a
				// refresh.
				setAuxiliaryMeterType();
			}
		}

		public AuxiliaryMeter()
		{
			InitializeComponent();
			_appConfig = null;
			// Labels the control for the default FREQUENCY_1 type, so a new control reads
			// "Auxiliary Meter 1".
			setAuxiliaryMeterType();
		}

		public void groupsForReading(ref List<string> groupsStatic, ref List<string> groupsLive)
		{
			// ECHART_PLUS and FLOW_PRO share the same static groups, and the live view group
			// depends on the meter: FREQUENCY_1 needs CURRENT_VIEW1 and FREQUENCY_2 needs
			// CURRENT_VIEW3. ECHART adds nothing here.
			if ((_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO) && isActive)
			{
				addGroup(ref groupsStatic, GroupsFC.ASSIGNS);
				addGroup(ref groupsStatic, GroupsFC.CFG_3);
				addGroup(ref groupsStatic, GroupsFC.UNITS);
				addGroup(ref groupsLive, GroupsFC.FREQUENCY);
				if (auxiliaryMeterType == AuxiliaryMeterType.FREQUENCY_1)
				{
					addGroup(ref groupsLive, GroupsFC.CURRENT_VIEW1);
				}
				if (auxiliaryMeterType == AuxiliaryMeterType.FREQUENCY_2)
				{
					addGroup(ref groupsLive, GroupsFC.CURRENT_VIEW3);
				}
			}
			// ELITE_EXP reads CFG_4 in place of ASSIGNS and uses CURRENT_VIEW3 whichever meter
			// type is set.
			if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP && isActive)
			{
				addGroup(ref groupsStatic, GroupsFC.CFG_4);
				addGroup(ref groupsStatic, GroupsFC.CFG_3);
				addGroup(ref groupsStatic, GroupsFC.UNITS);
				addGroup(ref groupsLive, GroupsFC.FREQUENCY);
				addGroup(ref groupsLive, GroupsFC.CURRENT_VIEW3);
			}
		}

		private void addGroup(ref List<string> groups, GroupsFC group)
		{
			// Groups are stored by enum name and each name appears once, so repeated calls do not
			// grow the list.
			if (!groups.Contains(group.ToString()))
			{
				groups.Add(group.ToString());
			}
		}

		private void setAuxiliaryMeterType()
		{
			if (_auxiliaryMeterType == AuxiliaryMeterType.FREQUENCY_1)
			{
				textBlockAuxiliaryMeterName.Text = "Auxiliary Meter 1";
			}
			else if (_auxiliaryMeterType == AuxiliaryMeterType.FREQUENCY_2)
			{
				textBlockAuxiliaryMeterName.Text = "Auxiliary Meter 2";
			}
			else
			{
				textBlockAuxiliaryMeterName.Text = "Unknown";
			}
		}

		public void refresh(AppConfig appConf)
		{
			_appConfig = appConf;
			// Only the four listed models update the display; any other model only has its
			// configuration stored.
			switch (_appConfig.flowComputerID)
			{
			case FlowComputer.ECHART:
			case FlowComputer.ECHART_PLUS:
			case FlowComputer.ELITE_EXP:
			case FlowComputer.FLOW_PRO:
				refreshEPlus();
				break;
			}
		}

		public void refreshEPlus()
		{
			string timeUnit = string.Empty;
			string volumeUnit = string.Empty;
			if (_appConfig != null)
			{
				ushort flowrateDisplay = _appConfig.getUInt16(RegisterNamesFC.FLOWRATE_DISPLAY);
				ushort usOrMetric = _appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC);
				// Example: FLOWRATE_DISPLAY 2 with US_OR_METRIC 1 gives "[M3/Min]". Any display
				// value other than 1 or 2 falls back to hours, and any metric flag other than 1
				// falls back to barrels.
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
				if (usOrMetric == 1)
				{
					volumeUnit = "M3";
				}
				else
				{
					volumeUnit = "BBL";
				}
				textBlockUnit.Text = "[" + volumeUnit + "/" + timeUnit + "]";
				// The buttons change only _mode, so a newly shown panel is filled on the next
				// refresh.
				if (_mode == AuxiliaryMeterMode.FREQUENCY)
				{
					refreshFrequency();
				}
				else if (_mode == AuxiliaryMeterMode.FLOW)
				{
					refreshFlow();
				}
			}
		}

		private void refreshFrequency()
		{
			ushort frequencyInput = 0;
			// ECHART has no per-meter input selector and shows FREQUENCY1 directly.
			if (_appConfig.flowComputerID == FlowComputer.ECHART)
			{
				textBlockAuxiliaryMeterValue.Text = _appConfig.getString(RegisterNamesFC.FREQUENCY1);
				return;
			}
			// The selector register for this meter names the physical frequency input that feeds
			// it: 1 shows FREQUENCY1, 2 shows FREQUENCY2, and any other value shows "0".
			frequencyInput = ((auxiliaryMeterType != AuxiliaryMeterType.FREQUENCY_1) ? _appConfig.getUInt16(RegisterNamesFC.AUX2_FREQ_IO) : _appConfig.getUInt16(RegisterNamesFC.AUX1_FREQ_IO));
			if (frequencyInput == 1)
			{
				textBlockAuxiliaryMeterValue.Text = _appConfig.getString(RegisterNamesFC.FREQUENCY1);
			}
			else if (frequencyInput == 2)
			{
				textBlockAuxiliaryMeterValue.Text = _appConfig.getString(RegisterNamesFC.FREQUENCY2);
			}
			else
			{
				textBlockAuxiliaryMeterValue.Text = "0";
			}
		}

		private void refreshFlow()
		{
			if (_auxiliaryMeterType == AuxiliaryMeterType.FREQUENCY_1)
			{
				textBlockCumulative.Text = _appConfig.getString(RegisterNamesFC.CURRENT_AUX_CUM_GROSS);
				textBlockDaily.Text = _appConfig.getString(RegisterNamesFC.CURRENT_AUX_DAY_GROSS);
				textBlockFlow.Text = _appConfig.getString(RegisterNamesFC.CURRENT_AUX_GROSS);
			}
			// On ECHART, a FREQUENCY_2 meter leaves the three flow text blocks showing whatever
			// they last held.
			if (_auxiliaryMeterType == AuxiliaryMeterType.FREQUENCY_2 && (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO || _appConfig.flowComputerID == FlowComputer.ELITE_EXP))
			{
				textBlockCumulative.Text = _appConfig.getString(RegisterNamesFC.AUX_CUM_GROSS_2);
				textBlockDaily.Text = _appConfig.getString(RegisterNamesFC.AUX_DAY_GROSS_2);
				textBlockFlow.Text = _appConfig.getString(RegisterNamesFC.AUX_GROSS_2);
			}
		}

		/// <summary>
		/// Swaps to the frequency panel; its value appears at the next refreshEPlus.
		/// </summary>
		private void button1_Click(object sender, RoutedEventArgs e)
		{
			borderDetail.Visibility = System.Windows.Visibility.Collapsed;
			borderFrequency.Visibility = System.Windows.Visibility.Visible;
			_mode = AuxiliaryMeterMode.FREQUENCY;
		}

		private void button2_Click(object sender, RoutedEventArgs e)
		{
			borderFrequency.Visibility = System.Windows.Visibility.Collapsed;
			borderDetail.Visibility = System.Windows.Visibility.Visible;
			_mode = AuxiliaryMeterMode.FLOW;
		}
	}
}
