/*
 * Shows which product or application type a flow computer is set up for, and flags a density alarm
 * with a blinking rectangle and a tooltip. refresh stores the AppConfig it receives, builds a new
 * Alarms from it, and sets the label text and the density-alarm flag based on the flow computer
 * model. It then calls checkAlarm, which depends on the AppConfig that refresh has just stored.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for ProductsMeter.xaml
    /// </summary>
    public partial class ProductsMeter : UserControl
    {
        /// <summary>
        /// Each refresh branch sets this from the DENSITY alarm. A flow computer not listed in
        /// refresh leaves the previous value in place.
        /// </summary>
        bool _isAlarmActive = false;
        AppConfig _appConfig;
        Alarms _alarms;

        public ProductsMeter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes the label directly; a later refresh for any listed flow computer overwrites it.
        /// </summary>
        public string productSelection
        {
            set
            {
                textBoxAppType.Text = value;
            }
        }

        /// <summary>
        /// The alarm shows only when DISABLE_ALARMS is not 1, the config is live and the density
        /// alarm is active. In every other case the rectangle is hidden, StoryboardAlarm is stopped
        /// and the tooltip is cleared. So going offline or disabling alarms also clears an alarm
        /// that was showing.
        /// </summary>
        private void checkAlarm()
        {
            ushort disableAlarm = _appConfig.getUInt16(RegisterNamesFC.DISABLE_ALARMS);
            if (disableAlarm != 1 && _appConfig.live == true)
            {
                if (_isAlarmActive == true)
                {
                    rectangleAlarm.Visibility = System.Windows.Visibility.Visible;
                    Storyboard dataStoryboard = (Storyboard)this.FindResource("StoryboardAlarm");
                    dataStoryboard.Begin(this);
                    this.gridProductsMeter.ToolTip = "Density calculation is out of range!";
                }
                else
                {
                    rectangleAlarm.Visibility = System.Windows.Visibility.Hidden;
                    Storyboard dataStoryboard = (Storyboard)this.FindResource("StoryboardAlarm");
                    dataStoryboard.Stop();
                    this.gridProductsMeter.ToolTip = null;
                }
            }
            else
            {
                rectangleAlarm.Visibility = System.Windows.Visibility.Hidden;
                Storyboard dataStoryboard = (Storyboard)this.FindResource("StoryboardAlarm");
                dataStoryboard.Stop();
                this.gridProductsMeter.ToolTip = null;
            }
        }

        public void refresh(AppConfig appConfig)
        {
            _appConfig = appConfig;
            _alarms = new Alarms(_appConfig);
            // ELITE always shows GAS. The eChart-family branch reads GAS_OR_LIQUID, where 0 gives
            // GAS and any other value gives LIQUID.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    refreshProductsEPlusTS();
                    break;
                case FlowComputer.ELITE:
                    _isAlarmActive = _alarms.isAlarmActive(alarmType.DENSITY);
                    textBoxAppType.Text = "GAS";
                    break;
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    refreshProductsEChartFamily();
                    break;
            }
            checkAlarm();
        }

        void refreshProductsEChartFamily()
        {
            _isAlarmActive = _alarms.isAlarmActive(alarmType.DENSITY);
            if (_appConfig.getUInt16(RegisterNamesFC.GAS_OR_LIQUID) == 0)
            {
                textBoxAppType.Text = "GAS";
            }
            else
            {
                textBoxAppType.Text = "LIQUID";
            }
        }

        /// <summary>
        /// Hides the title and sets a 5-unit margin on the label; nothing in refresh restores
        /// either one for other models.
        /// </summary>
        void refreshProductsEPlusTS()
        {
            _isAlarmActive = _alarms.isAlarmActive(alarmType.DENSITY);
            textBoxTitle.Visibility = System.Windows.Visibility.Hidden;
            textBoxAppType.Text = "Product Settings";
            textBoxAppType.Margin = new Thickness(5);
        }
    }
}
