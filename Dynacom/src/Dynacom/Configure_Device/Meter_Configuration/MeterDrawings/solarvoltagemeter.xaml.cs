/*
 * Meter drawing that shows the solar battery voltage in volts and flags a solar voltage alarm.
 * Each refresh writes the voltage text and then rechecks the alarm. The alarm path is shown and
 * animated only when alarms are enabled, the device is live and the alarm is active.
 */
using Dynacom;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    public partial class SolarVoltageMeter : UserControl
    {
        /// <summary>
        /// Last alarm state read; it is stored even when alarms are disabled or offline and the
        /// marker is hidden.
        /// </summary>
        private bool _isAlarmActive;

        public SolarVoltageMeter()
        {
            InitializeComponent();
        }

        public void refresh(AppConfig appConfig)
        {
            this.textSolarVoltage.Text = appConfig.getString(RegisterNamesFC.ANALOG_SOLAR_BAT_VOLTAGE) + " [V]";
            checkAlarm(appConfig);
        }

        private void checkAlarm(AppConfig appConfig)
        {
            Alarms alarms = new Alarms(appConfig);
            ushort disableAlarm = appConfig.getUInt16(RegisterNamesFC.DISABLE_ALARMS);
            this._isAlarmActive = alarms.isAlarmActive(alarmType.SOLAR_VOLTAGE);
            // A DISABLE_ALARMS value of exactly 1, or offline data, always hides the marker
            // whatever the alarm state.
            if (disableAlarm != 1 && appConfig.live == true)
            {
                if (this._isAlarmActive)
                {
                    this.pathAlarm.Visibility = System.Windows.Visibility.Visible;
                    Storyboard storyboard = (Storyboard)this.FindResource("StoryboardAlarm");
                    storyboard.Begin(this);
                }
                else
                {
                    this.pathAlarm.Visibility = System.Windows.Visibility.Hidden;
                    Storyboard storyboard = (Storyboard)this.FindResource("StoryboardAlarm");
                    storyboard.Stop();
                }
            }
            else
            {
                this.pathAlarm.Visibility = System.Windows.Visibility.Hidden;
                Storyboard storyboard = (Storyboard)this.FindResource("StoryboardAlarm");
                storyboard.Stop();
            }
        }
    }
}
