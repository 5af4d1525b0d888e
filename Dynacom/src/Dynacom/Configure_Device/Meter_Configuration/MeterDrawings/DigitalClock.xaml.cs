using System;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// The flow computer's time (HH:MM:SS) in seven-segment digits, beside the Calendar's date.
    /// </summary>
    public partial class DigitalClock : UserControl
    {
        public DigitalClock()
        {
            InitializeComponent();
        }

        public void refresh(AppConfig appConfig)
        {
            setTime(appConfig.getString(RegisterNamesFC.CURRENT_TIME));
        }

        /// <summary>
        /// A string that is not three numbers split by ':' leaves the previous time showing.
        /// </summary>
        private void setTime(String timeString)
        {
            String[] time = timeString.Split(':');
            int hours, minutes, seconds;
            if (time.Length != 3 || !int.TryParse(time[0], out hours) || !int.TryParse(time[1], out minutes) || !int.TryParse(time[2], out seconds))
            {
                return;
            }
            seventSegmentControlHH1.segmentValue = hours / 10;
            seventSegmentControlHH2.segmentValue = hours % 10;
            seventSegmentControlMM1.segmentValue = minutes / 10;
            seventSegmentControlMM2.segmentValue = minutes % 10;
            seventSegmentControlSS1.segmentValue = seconds / 10;
            seventSegmentControlSS2.segmentValue = seconds % 10;
        }
    }
}
