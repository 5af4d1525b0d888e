/*
 * Shows a month/day/year date string from the app configuration as eight seven-segment digits.
 * refresh fetches the CURRENT_DATE value, and setDate splits it and writes one digit to each
 * control.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Dynacom.MyControls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for Calendar.xaml
    /// </summary>
    public partial class Calendar : UserControl
    {
        public Calendar()
        {
            InitializeComponent();
        }

        public void refresh(AppConfig appConfig)
        {
            setDate(appConfig.getString(RegisterNamesFC.CURRENT_DATE));
        }

        /// <summary>
        /// display date (MM/DD/YYYY)
        /// </summary>
        /// <param name="timeString"></param>
        private void setDate(String timeString)
        {
            try
            {
                // A string without '/' leaves every digit as it was, and no error is shown.
                if (timeString.Contains('/'))
                {
                    String[] date = timeString.Split('/');

                    // Integer division and remainder split each part into digits, so "07/04/2023"
                    // sets the controls to 0,7 / 0,4 / 2,0,2,3.
                    sevenSegmentControlMM1.segmentValue = Convert.ToInt16(date[0]) / 10;
                    sevenSegmentControlMM2.segmentValue = Convert.ToInt16(date[0]) % 10;
                    sevenSegmentControlDD1.segmentValue = Convert.ToInt16(date[1]) / 10;
                    sevenSegmentControlDD2.segmentValue = Convert.ToInt16(date[1]) % 10;

                    sevenSegmentControlYY1.segmentValue = Convert.ToInt16(date[2]) / 1000;
                    sevenSegmentControlYY2.segmentValue = (Convert.ToInt16(date[2]) % 1000) / 100;
                    sevenSegmentControlYY3.segmentValue = (Convert.ToInt16(date[2]) % 100) / 10;
                    sevenSegmentControlYY4.segmentValue = Convert.ToInt16(date[2]) % 10;
                }
            }
            catch (Exception)
            {
                // A null string, a missing part or a non-numeric part ends up here, and digits
                // written before the failure keep their new values.
                MessageBox.Show("Wrong date format", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
