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
            sevenSegmentControlHH1.segmentValue = hours / 10;
            sevenSegmentControlHH2.segmentValue = hours % 10;
            sevenSegmentControlMM1.segmentValue = minutes / 10;
            sevenSegmentControlMM2.segmentValue = minutes % 10;
            sevenSegmentControlSS1.segmentValue = seconds / 10;
            sevenSegmentControlSS2.segmentValue = seconds % 10;
        }
    }
}
