using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// The plunger lift controller's stage, timers and cycle counts. The Travel Times button raises
    /// plungerHistory, which the configuration screen answers by opening the travel-time history.
    /// </summary>
    public partial class PlungerLiftMeter : UserControl
    {
        public delegate void plungerEvent(object sender, EventArgs e);

        public event plungerEvent plungerHistory;

        /// <summary>
        /// Set by the owner from the expander; when false groupsForReading requests no groups.
        /// </summary>
        private bool _isActive;

        public PlungerLiftMeter()
        {
            InitializeComponent();
        }

        public bool isActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        /// <summary>
        /// The controller settings are static; the stage, timers, counts and travel times are read
        /// live.
        /// </summary>
        public void groupsForReading(ref List<string> groupsStatic, ref List<string> groupsLive)
        {
            if (_isActive)
            {
                addGroup(ref groupsStatic, GroupsFC.PLUNGER_2);
                addGroup(ref groupsLive, GroupsFC.PLUNGER_1);
                addGroup(ref groupsLive, GroupsFC.PLUNGER_3);
            }
        }

        private void addGroup(ref List<string> groups, GroupsFC group)
        {
            if (!groups.Contains(group.ToString()))
            {
                groups.Add(group.ToString());
            }
        }

        /// <summary>
        /// Times are held in seconds. A current stage of 0 means the controller is disabled.
        /// </summary>
        public void refresh(AppConfig appConfig)
        {
            textBlockCurrentStage.Text = appConfig.getUInt16(RegisterNamesFC.PLUNGER_1_CURR_STAGE) == 0 ? "Controller Disable" : "Controller Enable";
            textBlockRemainingTime.Text = appConfig.getLongTimeString(RegisterNamesFC.PLUNGER_1_REMAIN_TIME);
            textBlockOpenValveTime.Text = appConfig.getLongTimeString(RegisterNamesFC.PLUNGER_3_FLOW_TIME);
            textBlockEarlyArrivals.Text = appConfig.getString(RegisterNamesFC.PLUNGER_1_NUM_EARLY);
            textBlockCompleteCycles.Text = appConfig.getString(RegisterNamesFC.PLUNGER_3_TOTAL_CYCLES);
            textBlockSuccessCycles.Text = appConfig.getString(RegisterNamesFC.PLUNGER_3_GOOD_CYCLES);
            textBlockUnsuccessfulCycles.Text = appConfig.getString(RegisterNamesFC.PLUNGER_3_BAD_CYCLES);
        }

        private void buttonHistory_Click(object sender, RoutedEventArgs e)
        {
            if (plungerHistory != null)
            {
                plungerHistory(sender, e);
            }
        }
    }
}
