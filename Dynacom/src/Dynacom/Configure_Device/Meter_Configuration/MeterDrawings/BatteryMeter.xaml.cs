using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Battery voltage shown on the configuration screen in diagnostic mode.
    /// </summary>
    public partial class BatteryMeter : UserControl
    {
        public BatteryMeter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the voltage with a " [V]" suffix. The frame turns red only when live, DISABLE_ALARMS
        /// is not 1 and the battery voltage alarm is active.
        /// </summary>
        public void refresh(AppConfig appConfig)
        {
            textBlockBatteryVoltage.Text = appConfig.getString(RegisterNamesFC.ANALOG_BAT_VOLTAGE) + " [V]";

            bool alarm = appConfig.live && appConfig.getUInt16(RegisterNamesFC.DISABLE_ALARMS) != 1 &&
                new Alarms(appConfig).isAlarmActive(alarmType.BATERY_VOLTAGE);
            rectangleAlarm.Visibility = alarm ? Visibility.Visible : Visibility.Hidden;
        }
    }
}
