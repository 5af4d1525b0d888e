/*
 * Shows live plunger-lift readings from a flow computer's Modbus register table in a WPF user
 * control, and zeroes or sets its counters on request. initialize stores the shared AppConfig and
 * owner window and, for the two handled flow computer types, lists the four plunger register
 * groups. readGroups reads those groups into the table, and refresh then copies their live values
 * into the text blocks. The buttons only raise events; the host decides when to call the reset
 * methods, which all go through writeToRegister. initialize must run before refresh, readGroups,
 * the resets or startPlungerLiftControl, since each dereferences _appConfig.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Dynacom.Configure_Device.AdditionalOptions;
using System.Windows.Ink;

namespace Dynacom.Plunger
{
    /// <summary>
    /// Interaction logic for PlungerControlMonitor.xaml
    /// </summary>
    public partial class PlungerControlMonitor : UserControl
    {
        /// <summary>
        /// Each event is raised by the matching button handler with the click's own sender and
        /// arguments; nothing is written on click, so a subscriber has to call the matching reset
        /// method itself.
        /// </summary>
        public event PlungerMonitorEvent plungerConfigureController;
        public event PlungerMonitorEvent plungerResetOpenValveTime;
        public event PlungerMonitorEvent plungerResetStatistic;
        public event PlungerMonitorEvent plungerResetEarlyArrShutdown;

        #region Delegates
        public delegate void PlungerMonitorEvent(Object sender, EventArgs e);
        #endregion

        private AppConfig               _appConfig;
        private Window                  _owner;
        /// <summary>
        /// Set only through the canceled property and checked before each group read; while it is
        /// true, readGroups returns true at once without reading anything further.
        /// </summary>
        private bool                    _canceled;
        /// <summary>
        /// Filled by initialize, which appends without clearing for the handled flow computers, so
        /// a second call would list every group twice and readGroups would read each twice.
        /// </summary>
        private List<string>            _groups = new List<string>();
        /// <summary>
        /// Holds the table's error text from the last failed group read; a later successful read
        /// does not clear it.
        /// </summary>
        private string                  _errorMessage = string.Empty;

        public PlungerControlMonitor()
        {
            this.InitializeComponent();

            // Insert code required on object creation below this point.
            _appConfig  = null;
            _owner      = null;

            
        }

        public string errorMessage
        {
            get { return _errorMessage; }
        }
        #region Properties
        public bool canceled
        {
            set { _canceled = value; }
        }

        #endregion Properties

        /// <summary>
        /// The ref parameter is only copied into _appConfig, so this control and its caller share
        /// the same AppConfig object from then on.
        /// </summary>
        public void initialize(ref AppConfig appConfig, Window owner)
        {
            _appConfig = appConfig;
            _owner     = owner;

            switch (appConfig.flowComputerID)
            {
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    _groups.Add(GroupsFC.PLUNGER_1.ToString());
                    _groups.Add(GroupsFC.PLUNGER_2.ToString());
                    _groups.Add(GroupsFC.PLUNGER_3.ToString());
                    _groups.Add(GroupsFC.PLUNGER_4.ToString());
                    break;

                // Other flow computer types get an empty list, so readGroups then reads nothing
                // and reports success.
                default:
                    _groups.Clear();
                    break;
            }
        }

        /// <summary>
        /// For any other flow computer type the text blocks keep whatever they showed before.
        /// </summary>
        public void refresh()
        {
            switch(_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    refreshEChartPlus();
                    break;
            }
        }

        public void refreshEChartPlus()
        {

            // Long-format timers hold a whole number of seconds shown as hh:mm:ss, while the two
            // auto timers below hold minutes shown as hh:mm:00.
            textBlockOnCycleTimer.Text      = ConvertToLongTimeString(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_4_ON_CYCLE.ToString()).valueStringLive);
            textBlockDelayCycleTimer.Text   = ConvertToLongTimeString(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_4_DELAY_CYCLE.ToString()).valueStringLive);
            textBlockOFFCycleTimer.Text     = ConvertToLongTimeString(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_4_OFF_CYCLE.ToString()).valueStringLive);
            textBlockMandatoryShutIn.Text   = ConvertToLongTimeString(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_4_SHUTDN_CYCLE.ToString()).valueStringLive);
            textBlockSyncTime.Text          = ConvertToLongTimeString(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_4_SYNC_TIME.ToString()).valueStringLive);
            textBlockOnTimer.Text           = ConvertToShortTimeString(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_4_AUTO_ON.ToString()).valueStringLive);
            textBlockOffTimer.Text          = ConvertToShortTimeString(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_4_AUTO_OFF.ToString()).valueStringLive);
            
            // Cycle and arrival counts are shown as the raw live strings, with no formatting.
            textBlockCompleteCycles.Text    = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_3_TOTAL_CYCLES.ToString()).valueStringLive;
            textBlockSuccessCycles.Text     = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_3_GOOD_CYCLES.ToString()).valueStringLive;
            textBlockUnsuccessfulCycles.Text= _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_3_BAD_CYCLES.ToString()).valueStringLive;
            textBlockEarlyPlungerArrivals.Text = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_1_NUM_EARLY.ToString()).valueStringLive;
            textBlockRemainingTime.Text     = ConvertToLongTimeString(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_1_REMAIN_TIME.ToString()).valueStringLive);
            textBlockOpenValveTime.Text     = ConvertToLongTimeString(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_3_FLOW_TIME.ToString()).valueStringLive);

            // Each flag shows "Disable" only when the live text is exactly "0"; any other text
            // shows "Enable".
            if(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_2_CONTRL_ENBL.ToString()).valueStringLive == "0")
            {
                textBlockPlungerLiftController.Text = "Disable";
            }
            else
            {
                textBlockPlungerLiftController.Text = "Enable";
            }
            if(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_2_SYNC_ENBL.ToString()).valueStringLive == "0")
            {
                textBlockWell.Text = "Disable";
            }
            else
            {
                textBlockWell.Text = "Enable";
            }
            if(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_2_SENSOR_ENBL.ToString()).valueStringLive == "0")
            {
                textBlockArrivalSensor.Text = "Disable";
            }
            else
            {
                textBlockArrivalSensor.Text = "Enable";
            }
            if(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_2_EARLY_PROTECT.ToString()).valueStringLive =="0")
            {
                textBlockEarlyArrProtect.Text = "Disable";
            }
            else
            {
                textBlockEarlyArrProtect.Text = "Enable";
            }
            if(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_2_AUTO_TIME_ENBL.ToString()).valueStringLive =="0")
            {
                 textBlockTimerAutoMode.Text = "Disable";
            }
            else
            {
                textBlockTimerAutoMode.Text = "Enable";
            }
            // The stage register is only compared with "0", so every nonzero stage reads as
            // "Controller Enable".
            if(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PLUNGER_1_CURR_STAGE.ToString()).valueStringLive == "0")
            {
                textBlockCurrentStage.Text = "Controller Disable";
            }
            else
            {
                textBlockCurrentStage.Text = "Controller Enable";
            }
        }

        /// <summary>
        /// Turns live reading on before the loop and stops at the first group that fails; it turns
        /// live reading off again only on that failure path, so after success or cancellation it
        /// stays on.
        /// </summary>
        public bool readGroups()
        {
            _appConfig.modbusTableFunctions.liveReading = true;


            if (_groups != null)
            {
                foreach (string groupName in _groups)
                {
                    if (_canceled == true)
                    {
                        return true;
                    }

                    if (!_appConfig.modbusTableFunctions.readGroup(groupName))
                    {
                        // The table's message is copied so the caller can read it through
                        // errorMessage after this returns false.
                        _errorMessage = _appConfig.modbusTableFunctions.errorMessage;

                        _appConfig.modbusTableFunctions.liveReading = false;
                        return false;
                    }

                }
            }

            return true;
        }

        /// <summary>
        /// Example: "3725" gives hour 3725/3600 = 1, second 3725%60 = 5, minute (3725-3600-5)/60 =
        /// 2, so "01:02:05"; an empty string gives "00:00:00", and text that is not an integer
        /// makes Convert.ToInt32 throw.
        /// </summary>
        private string ConvertToLongTimeString(string time)
        {
          int second=0;
          int hour=0,minute=0;
          string result ;
          if(time != "")
          {
            hour      = Convert.ToInt32(time)/3600;
            second    = Convert.ToInt32(time)%60;
            minute    =(Convert.ToInt32(time)-(hour*3600)-second)/60;

          }
   
          // The "00" format pads to at least two digits but does not cap hours, so 360000 seconds
          // prints "100:00:00".
          result    =hour.ToString("00") +":"+ minute.ToString("00") +":"+ second.ToString("00");
          

          return result;
        }

        /// <summary>
        /// Takes minutes rather than seconds: "135" gives hour 2 and minute 15, so "02:15:00", with
        /// the seconds field always "00".
        /// </summary>
        private string ConvertToShortTimeString(string time)
        {
            int hour=0,minute=0;
            if(time != "")
            {
              hour      = Convert.ToInt32(time)/60;
              minute    = Convert.ToInt32(time)%60;
            }
            return hour.ToString("00") +":"+ minute.ToString("00") +":00";
           
        }

        public bool resetOpenValveTime()
        {
            // Zeroes the accumulated flow time shown in textBlockOpenValveTime.
            return writeToRegister(RegisterNamesFC.PLUNGER_3_FLOW_TIME, 0);
        }

        /// <summary>
        /// Writes stop at the first register that fails, and registers already zeroed before that
        /// stay zeroed; the error itself has already been shown by writeToRegister.
        /// </summary>
        public bool resetStatistic()
        {
            if(writeToRegister(RegisterNamesFC.PLUNGER_3_TOTAL_CYCLES,0) == false)
            {
                return false ;
            }
            if(writeToRegister(RegisterNamesFC.PLUNGER_3_GOOD_CYCLES,0) == false)
            {
                return false ;
            }
            if(writeToRegister(RegisterNamesFC.PLUNGER_3_BAD_CYCLES,0) == false)
            {
                return false ;
            }
            if(writeToRegister(RegisterNamesFC.PLUNGER_3_BAD_CYCLES,0) == false)
            {
                return false ;
            }
            if(writeToRegister(RegisterNamesFC.PLUNGER_1_NUM_EARLY,0) == false)
            {
                return false ;
            }
            return true;
        }

        public bool resetEarlyArrShutdown()
        {
            // Writes 1 rather than 0 to the early-arrival reset register.
            return writeToRegister(RegisterNamesFC.PLUNGER_EARLY_ARRIVAL_RESET, 1);
        }

        /// <summary>
        /// The table value is set before the write, so the table holds the new value even when the
        /// device write fails; on failure the error appears in a modal box and the caller only sees
        /// false.
        /// </summary>
        private bool writeToRegister(RegisterNamesFC registerName, ushort value)
        {
            _appConfig.modbusTableFunctions.setElementValue(registerName.ToString(), value);

            if (!_appConfig.modbusTableFunctions.writeRegister(registerName.ToString()))
            {
                System.Windows.MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens a modal dialog that shares this control's AppConfig and owner; the call blocks
        /// until the dialog closes.
        /// </summary>
        public void startPlungerLiftControl()
        {
            PlungerLiftControl plungerLiftcontrol = new PlungerLiftControl(ref _appConfig, _owner);
            plungerLiftcontrol.ShowDialog();
        }

        #region Event Handlers
        /// <summary>
        /// With no subscriber attached, these clicks do nothing.
        /// </summary>
        private void buttonConfigureControler_Click(object sender, RoutedEventArgs e)
        {
            if (plungerConfigureController != null)
            {
                plungerConfigureController(sender, e);
            }
        }

        private void buttonResetOpenValveTime_Click(object sender, RoutedEventArgs e)
        {
            if (plungerResetOpenValveTime != null)
            {
                plungerResetOpenValveTime(sender, e);
            }
        }

        private void buttonResetStatistics_Click(object sender, RoutedEventArgs e)
        {
            if (plungerResetStatistic != null)
            {
                plungerResetStatistic(sender, e);
            }
        }

        private void buttonResetEarlyArrShutdown_Click(object sender, RoutedEventArgs e)
        {
            if (plungerResetEarlyArrShutdown != null)
            {
                plungerResetEarlyArrShutdown(sender, e);
            }
        }
        #endregion Event Handlers
    }
}
