/*
 * Shows live PID loop values from a flow computer and lets the user flip its auto/manual mode and
 * its flow and pressure loop in-service flags. initialize stores the shared configuration and
 * chooses the register groups, readGroups reads those groups into the Modbus table, and refresh
 * copies their live strings into the text blocks. The three toggle buttons hand their work to one
 * background worker, which raises stopPollingThreadEvent, reads one register and writes back its
 * flipped value, then raises startPollingThreadEvent. The output, set point and reset buttons only
 * raise events for subscribers, and ResetPID is a public register write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.PID
{
	/// <summary>
	/// Interaction logic for PIDControlMonitor.xaml
	/// </summary>
	public partial class PIDControlMonitor
	{
		/// <summary>
		/// Group names read by readGroups, filled by initialize; left empty for unsupported models,
		/// so readGroups then reads nothing and returns true.
		/// </summary>
		private List<string> _groups = new List<string>();
		/// <summary>
		/// Runs at most one toggle at a time; the click handlers check IsBusy and drop clicks that
		/// arrive while a toggle is still running.
		/// </summary>
		private BackgroundWorker backgroundWorker = new BackgroundWorker();
		private AppConfig _appConfig = null;
		private string _errorMessage = string.Empty;
		/// <summary>
		/// Set from outside through canceled; readGroups checks it before each group and stops
		/// early, still returning true.
		/// </summary>
		private bool _canceled;

		public delegate void PIDMonitorEvent(object sender, EventArgs e);
		public event PIDMonitorEvent pIDOutputChange;
		public event PIDMonitorEvent pIDFlowLoopSetPointChange;
		public event PIDMonitorEvent pIDPressureLoopSetPointChange;
		public event PIDMonitorEvent pIDReset;
		/// <summary>
		/// Raised by bw_DoWork after the toggle's register write, on the worker thread, so
		/// subscribers run off the UI thread.
		/// </summary>
		public event PIDMonitorEvent startPollingThreadEvent;
		/// <summary>
		/// Raised by bw_DoWork before the register read and write, so a subscriber can pause its
		/// own traffic while the toggle uses the link.
		/// </summary>
		public event PIDMonitorEvent stopPollingThreadEvent;

		public PIDControlMonitor()
		{
			InitializeComponent();
			backgroundWorker.DoWork += new DoWorkEventHandler(bw_DoWork);
			backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
		}

		public string errorMessage
		{
			get { return _errorMessage; }
		}

		public bool canceled
		{
			set { _canceled = value; }
		}

		/// <summary>
		/// Must run before refresh, readGroups or any button handler, since they all dereference
		/// _appConfig.
		/// </summary>
		public void initialize(ref AppConfig appConfig)
		{
			_appConfig = appConfig;

			switch (appConfig.flowComputerID)
			{
				case FlowComputer.ECHART:
				case FlowComputer.ECHART_PLUS:
				case FlowComputer.ELITE_EXP:
				case FlowComputer.FLOW_PRO:
						_groups.Add(GroupsFC.CFG_7.ToString());
						_groups.Add(GroupsFC.PID_CURRENT_VALUES.ToString());
						_groups.Add(GroupsFC.UNIT_ID.ToString());
						_groups.Add(GroupsFC.CURRENT_VIEW2.ToString());
						_groups.Add(GroupsFC.PID_CONTROL.ToString());
						enableButtons(true);
						break;
				
				default:
					// Clearing rather than adding makes readGroups a no-op for models without PID
					// support.
					_groups.Clear();
					break;
			}
		}

		/// <summary>
		/// Every model that is initialized and polled, ELITE_EXP included, refreshes its text
		/// blocks here.
		/// </summary>
		public void refresh()
		{
			switch (_appConfig.flowComputerID)
			{
				case FlowComputer.ECHART:
				case FlowComputer.ECHART_PLUS:
				case FlowComputer.ELITE_EXP:
				case FlowComputer.FLOW_PRO:
					refreshEChartPlus(); 
					break;
			}
		}

		/// <summary>
		/// Every lookup except the meter ID is used without a null check, so each of these register
		/// names must exist in the model's table.
		/// </summary>
		public void refreshEChartPlus()
		{
			textBlockUnitID.Text = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.UNIT_ID.ToString()).valueStringLive;

			textBlockFlow.Text = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_CURRENT_VALUES_FLOW.ToString()).valueStringLive;
			textBlockPressure.Text = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_CURRENT_VALUES_PRESSURE.ToString()).valueStringLive;

			textBlockOutput.Text = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_CURRENT_VALUES_OUTPUT.ToString()).valueStringLive;
			textBlockFlowOutput.Text = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_CURRNET_VALUES_FLOW_OUTPUT.ToString()).valueStringLive;
			textBlockPressureOutput.Text = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_CURRNET_VALUES_PRESSURE_OUTPUT.ToString()).valueStringLive;

			textBlockFlowLoopSetPoint.Text = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CFG_7_PID_FLOW_SET_POINT.ToString()).valueStringLive;
			textBlockPressureLoopSetPoint.Text = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CFG_7_PID_PRESSURE_SET_POINT.ToString()).valueStringLive;

			// An empty live meter ID is shown as "N/A" rather than a blank field, and so is a meter
			// ID that the model's map does not hold (ELITE_EXP).
			MBusTable.ModBusTableElement meterIDElement = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.RPT_ID.ToString());
			if (meterIDElement == null || meterIDElement.valueStringLive == "")
			{
				textBlockMeterID.Text = "N/A";
			}
			else
			{
				textBlockMeterID.Text = meterIDElement.valueStringLive;
			}

			// Only the exact string "0" counts as manual; any other live string, including an
			// empty one, shows Auto. The two in-service fields below follow the same rule with No
			// and Yes.
			if (_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_AUTO.ToString()).valueStringLive == "0")
				textBlockAutoManualMode.Text = "Manual";
			else
				textBlockAutoManualMode.Text = "Auto";

			if (_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_FLOW_SERVICE.ToString()).valueStringLive == "0")
				textBlockFlowLoopInService.Text = "No";
			else
				textBlockFlowLoopInService.Text = "Yes";

			if (_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PID_PRESSURE_SERVICE.ToString()).valueStringLive == "0")
				textBlockPressureLoopInService.Text = "No";
			else
				textBlockPressureLoopInService.Text = "Yes";

		}

		/// <summary>
		/// Returns false on the first group that fails, copying the table's error into errorMessage
		/// and turning liveReading off; a full pass or a cancellation returns true with liveReading
		/// left on.
		/// </summary>
		public bool readGroups()
		{
			_appConfig.modbusTableFunctions.liveReading = true;
			if (_groups != null)
			{
				foreach (var group in _groups)
				{
					if (_canceled)
						return true;

					if (!_appConfig.modbusTableFunctions.readGroup(group))
					{
						_errorMessage = _appConfig.modbusTableFunctions.errorMessage;
						_appConfig.modbusTableFunctions.liveReading = false;
						return false;
					}
				}
			}

			return true;
		}

		private void enableButtons(bool enable)
		{
			buttonToggleAutoManual.IsEnabled = enable;
			buttonFlowLoopInServiceOnOff.IsEnabled = enable;
			buttonPressureLoopInServiceOnOff.IsEnabled = enable;
			buttonFlowLoopSetPointChange.IsEnabled = enable;
			buttonPressureLoopSetPointChange.IsEnabled = enable;
			myButtonResetPID.IsEnabled = enable;
			buttonChangeOutput.IsEnabled = enable;
		}

		/// <summary>
		/// e.Argument is the ToggleType passed by the click handler; a value outside the three
		/// cases still stops and restarts polling. The toggle's result is discarded, so a failure
		/// only shows up in errorMessage.
		/// </summary>
		private void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			if (stopPollingThreadEvent != null)
				stopPollingThreadEvent(sender, e);

			switch ((ToggleType)e.Argument)
			{
				case ToggleType.AUTO_MANUAL:
					setAutoManualToggle();
					break;
				case ToggleType.FLOW_LOOP_IN_SERVICE:
					setFlowLoopInServiceOnOff();
					break;
				case ToggleType.PRESSURE_LOOP_IN_SERVICE:
					setPressureLoopInServiceOnOff();
					break;
				default:
					break;
			}

			if (startPollingThreadEvent != null)
				startPollingThreadEvent(sender, e);

			// Keeps the worker busy for one more second after polling restarts, so the buttons
			// stay disabled and further clicks are dropped for that time.
			System.Threading.Thread.Sleep(1000);
		}

		/// <summary>
		/// Re-enables the buttons whether or not the toggle succeeded; BackgroundWorker raises this
		/// on the thread that started it, which here is the UI thread.
		/// </summary>
		private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			enableButtons(true);
		}

		private void buttonToggleAutoManual_Click(object sender, RoutedEventArgs e)
		{
			// Offline clicks only warn; online clicks while the worker is busy are ignored without
			// a message.
			if (_appConfig.modbusTableFunctions.modbus.isOnline)
			{
				if (!backgroundWorker.IsBusy)
				{
					enableButtons(false);
					backgroundWorker.RunWorkerAsync(ToggleType.AUTO_MANUAL);
				}
			}
			else
				MessageBox.Show("You must be Connected to a Flow Computer to use this command!", "WARNING", MessageBoxButton.OK, MessageBoxImage.Warning);
		}

		private void buttonFlowLoopInServiceOnOff_Click(object sender, RoutedEventArgs e)
		{
			if (_appConfig.modbusTableFunctions.modbus.isOnline)
			{
				if (!backgroundWorker.IsBusy)
				{
					enableButtons(false);
					backgroundWorker.RunWorkerAsync(ToggleType.FLOW_LOOP_IN_SERVICE);
				}
			}
			else
				MessageBox.Show("You must be Connected to a Flow Computer to use this command!", "WARNING", MessageBoxButton.OK, MessageBoxImage.Warning);
		}

		private void buttonPressureLoopInServiceOnOff_Click(object sender, RoutedEventArgs e)
		{
			if (_appConfig.modbusTableFunctions.modbus.isOnline)
			{
				if (!backgroundWorker.IsBusy)
				{
					enableButtons(false);
					backgroundWorker.RunWorkerAsync(ToggleType.PRESSURE_LOOP_IN_SERVICE);
				}
			}
			else
				MessageBox.Show("You must be Connected to a Flow Computer to use this command!", "WARNING", MessageBoxButton.OK, MessageBoxImage.Warning);
		}

		/// <summary>
		/// These four handlers do no Modbus I/O themselves and do nothing when no one has
		/// subscribed.
		/// </summary>
		private void buttonChangeOutput_Click(object sender, RoutedEventArgs e)
		{
			if (pIDOutputChange != null)
				pIDOutputChange(sender, e);
		}

		private void buttonFlowLoopSetPointChange_Click(object sender, RoutedEventArgs e)
		{
			if (pIDFlowLoopSetPointChange != null)
				pIDFlowLoopSetPointChange(sender, e);
		}

		private void buttonPressureLoopSetPointChange_Click(object sender, RoutedEventArgs e)
		{
			if (pIDPressureLoopSetPointChange != null)
				pIDPressureLoopSetPointChange(sender, e);
		}

		private void myButtonResetPID_Click(object sender, RoutedEventArgs e)
		{
			if (pIDReset != null)
				pIDReset(sender, e);
		}

		/// <summary>
		/// Writes 1 to register 2991 and returns false with errorMessage set if the write fails.
		/// </summary>
		public bool ResetPID()
		{
			if (!_appConfig.modbusTableFunctions.modbus.writeRegInt16(2991, 1))
			{
				_errorMessage = _appConfig.modbusTableFunctions.modbus.errorMessage;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Read-modify-write on register 2943: a read value of 0 is written back as 1, and any
		/// nonzero value is written back as 0, so 0 becomes 1 and 1 or 5 becomes 0. If the read
		/// fails, nothing is written and the read's error is kept.
		/// </summary>
		public bool setAutoManualToggle()
		{
			short value = 0;
			if (_appConfig.modbusTableFunctions.modbus.readRegInt16(2943, ref value))
			{
				if (value == 0)
				{
					if (!_appConfig.modbusTableFunctions.modbus.writeRegInt16(2943, 1))
					{
						_errorMessage = _appConfig.modbusTableFunctions.modbus.errorMessage;
						return false;
					}
				}
				else
				{
					if (!_appConfig.modbusTableFunctions.modbus.writeRegInt16(2943, 0))
					{
						_errorMessage = _appConfig.modbusTableFunctions.modbus.errorMessage;
						return false;
					}
				}
			}
			else
			{
				_errorMessage = _appConfig.modbusTableFunctions.modbus.errorMessage;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Same read-then-flip rule as setAutoManualToggle, applied to register 2948.
		/// </summary>
		public bool setFlowLoopInServiceOnOff()
		{
			short value = 0;
			if (_appConfig.modbusTableFunctions.modbus.readRegInt16(2948, ref value))
			{
				if (value == 0)
				{
					if (!_appConfig.modbusTableFunctions.modbus.writeRegInt16(2948, 1))
					{
						_errorMessage = _appConfig.modbusTableFunctions.modbus.errorMessage;
						return false;
					}
				}
				else
				{
					if (!_appConfig.modbusTableFunctions.modbus.writeRegInt16(2948, 0))
					{
						_errorMessage = _appConfig.modbusTableFunctions.modbus.errorMessage;
						return false;
					}
				}
			}
			else
			{
				_errorMessage = _appConfig.modbusTableFunctions.modbus.errorMessage;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Same read-then-flip rule as setAutoManualToggle, applied to register 2949.
		/// </summary>
		public bool setPressureLoopInServiceOnOff()
		{
			short value = 0;
			if (_appConfig.modbusTableFunctions.modbus.readRegInt16(2949, ref value))
			{
				if (value == 0)
				{
					if (!_appConfig.modbusTableFunctions.modbus.writeRegInt16(2949, 1))
					{
						_errorMessage = _appConfig.modbusTableFunctions.modbus.errorMessage;
						return false;
					}
				}
				else
				{
					if (!_appConfig.modbusTableFunctions.modbus.writeRegInt16(2949, 0))
					{
						_errorMessage = _appConfig.modbusTableFunctions.modbus.errorMessage;
						return false;
					}
				}
			}
			else
			{
				_errorMessage = _appConfig.modbusTableFunctions.modbus.errorMessage;
				return false;
			}
            return true;
        }
    }
}
