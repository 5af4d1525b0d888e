/*
 * Two WPF user controls fill their text blocks from an AppConfig each time refresh is called. When
 * the config is not live they show configured setup values, and when it is live they show current
 * values read as strings. WellSelectorMeter also moves a marker onto the grid row of the selected
 * well.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Timers;
using PRIVORA.Dynacom.LanguageManager;
using System.Windows.Resources;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for WellSelectorMeter.xaml
    /// </summary>
    public partial class WellSelectorMeter : UserControl
    {
        public WellSelectorMeter()
        {
            InitializeComponent();
        }
        public  void refresh(AppConfig appConfig)
        {
            UInt16 well = appConfig.getUInt16(RegisterNamesFC.WELL_NUMBER);

            if (!appConfig.live)
            {
                // Per-well keys are built from the number, so well 3 reads "WELL3_NAME" and so on.
                // A number above 8 leaves all five text blocks holding whatever they showed
                // before.
                if (well  >= 0 && well <= 8)
                {
                    textBlockWellNumber.Text = well.ToString();
                    textBlockName.Text = appConfig.getString("WELL" + well.ToString() + "_NAME");
                    textBlockCountry.Text = appConfig.getString("WELL" + well.ToString() + "_COUNTRY");
                    textBlockField.Text = appConfig.getString("WELL" + well.ToString() + "_FIELD");
                    textBlockStation.Text = appConfig.getString("WELL" + well.ToString() + "_STATION");
                }
            }
            else
            {
                // The live branch shows the well number without any range check; names come from
                // current-value registers instead of per-well keys.
                textBlockWellNumber.Text = well.ToString() ;
                textBlockName.Text = appConfig.getString(RegisterNamesFC.CURR_WELL_NAME);
                textBlockCountry.Text = appConfig.getString(RegisterNamesFC.CURR_COUNTRY_NAME);
                textBlockField.Text  = appConfig.getString(RegisterNamesFC.CURR_FIELD_NAME);
                textBlockStation.Text = appConfig.getString(RegisterNamesFC.CURR_STATION_NAME);
            }


            // Well 0 passes the text range above but gets no marker. Rows count from zero, so well
            // 3 puts the marker on row 2.
            if (well > 0 && well <= 8)
            {

                pathActiveWell.Visibility = Visibility.Visible;
                Grid.SetRow(pathActiveWell, (well - 1));
            }
            else
                // invalid well, hide
                pathActiveWell.Visibility = Visibility.Hidden;
        }
    }

    /// <summary>
    /// Interaction logic for TestMeter.xaml
    /// </summary>
    public partial class TestMeter : UserControl
    {
        public TestMeter()
        {
            InitializeComponent();
        }

        public void refresh(AppConfig appConfig)
        {

            if (!appConfig.live)
            {
                UInt32 t;
                t = appConfig.getUInt32(RegisterNamesFC.PURGE_TIME);
                // The value is split by 60 into two fields, so 135 shows as "02:15:00"; 6000 or
                // more gives a three-digit first field.
                textBlockPurgeLeft.Text = (t / 60).ToString("00") + ":" + (t % 60).ToString("00") + ":00";
                // The period fills only the first field, so 4 shows as "04:00:00".
                textBlockTestLeft.Text = appConfig.getUInt32(RegisterNamesFC.TEST_TIME_PERIOD).ToString("00") + ":00:00" ;
                textBlockGas1Test.Text = "0.0";
                textBlockOilTest.Text = "0.0";
                textBlockWaterTest.Text = "0.0";

            }
            else
            {
                textBlockPurgeLeft.Text = appConfig.getString(RegisterNamesFC.CURR_PURGE_TIMER_LEFT);
                textBlockTestLeft.Text = appConfig.getString(RegisterNamesFC.CURR_PROVE_TIME_LEFT);
                // Gas, oil and water totals come from the M1, M3 and M4 net-total registers.
                textBlockGas1Test.Text = appConfig.getString(RegisterNamesFC.CURR_M1_NET_TOTAL);
                textBlockOilTest.Text = appConfig.getString(RegisterNamesFC.CURR_M3_NET_TOTAL);
                textBlockWaterTest.Text = appConfig.getString(RegisterNamesFC.CURR_M4_NET_TOTAL);

            }
        }
    }
}
