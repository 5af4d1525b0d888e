/*
 * A settings control for one flow type that shows and edits two flags in the shared AppConfig:
 * whether the flow rate is monitored per day or per hour, and, for OIL and WATER only, whether the
 * unit is BBL or gallon. Setting FlowType picks which flags apply and hides the unit group for the
 * two gas types. initializeFlowMonitor then copies the stored flags into the radio buttons and
 * keeps the config. After that, each Checked handler writes the chosen option back. Until
 * initializeFlowMonitor runs, the handlers write nothing, so FlowType should be set before it is
 * called.
 */
using System.Windows.Controls;
using System.Windows;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    public partial class FlowRateUnitMeter : UserControl
    {
        /// <summary>
        /// Selects which flowRateTS fields the handlers read and write; it is also used by
        /// refreshFlowType to decide whether the unit group is shown.
        /// </summary>
        private FlowType _flowType;
        private AppConfig _appConfig;

        public FlowRateUnitMeter()
        {
            // Stays null until initializeFlowMonitor runs, and every Checked handler tests it
            // first, so radio changes made before initialization are not written anywhere.
            _appConfig = null;
            InitializeComponent();
        }

        public FlowType FlowType
        {
            get { return _flowType; }
            set
            {
                _flowType = value;
                // The unit group visibility is applied as soon as the type changes, so it does not
                // depend on initializeFlowMonitor being called.
                refreshFlowType();
            }
        }

        private void refreshFlowType()
        {
            switch (_flowType)
            {
                case FlowType.GAS1:
                case FlowType.GAS2:
                    // Gas flow has no BBL/gallon choice, so the unit group is hidden; Hidden
                    // rather than Collapsed keeps its layout space.
                    myGroupBoxFlowRateUnit.Visibility = Visibility.Hidden;
                    break;
                default:
                    myGroupBoxFlowRateUnit.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// The config is kept so later Checked events can write into it.
        /// </summary>
        public void initializeFlowMonitor(ref AppConfig appConfig)
        {
            // It is stored before the radio buttons are set, so the Checked events raised by those
            // assignments write back the same values just read; for example, oil with oil=true
            // writes oil=true again.
            _appConfig = appConfig;

            // These false defaults apply to any flow type not listed below, and unitBBL also stays
            // false for both gas types. For GAS1 the Gallon button ends up checked, although its
            // group is hidden.
            bool monitorDay=false;
            bool unitBBL=false;

            switch (_flowType)
            {
                case FlowType.GAS1:
                    monitorDay = appConfig.appParameters.flowRateTS.gas1;
                    break;
                case FlowType.GAS2:
                    monitorDay = appConfig.appParameters.flowRateTS.gas2;
                    break;
                case FlowType.OIL:
                    monitorDay = appConfig.appParameters.flowRateTS.oil;
                    unitBBL = appConfig.appParameters.flowRateTS.oilUnit;
                    break;
                case FlowType.WATER:
                    monitorDay = appConfig.appParameters.flowRateTS.water;
                    unitBBL = appConfig.appParameters.flowRateTS.waterUnit;
                    break;
            }

            // Each pair gets complementary values, so exactly one button of each pair shows as
            // checked.
            myRadioButtonPerDay.IsChecked = monitorDay;
            myRadioButtonPerHour.IsChecked = !monitorDay;

            myRadioButtonBBL.IsChecked = unitBBL;
            myRadioButtonGallon.IsChecked = !unitBBL;
        }

        /// <summary>
        /// Per day is stored as true and per hour as false in the flag for the current flow type.
        /// </summary>
        private void myRadioButtonPerDay_Checked(object sender, RoutedEventArgs e)
        {
            if(_appConfig!=null)
            {
                switch (_flowType)
                {
                    case FlowType.GAS1:
                        _appConfig.appParameters.flowRateTS.gas1 = true;
                        break;
                    case FlowType.GAS2:
                        _appConfig.appParameters.flowRateTS.gas2 = true;
                        break;
                    case FlowType.OIL:
                        _appConfig.appParameters.flowRateTS.oil = true;
                        break;
                    case FlowType.WATER:
                        _appConfig.appParameters.flowRateTS.water = true;
                        break;
                }
            }
        }

        private void myRadioButtonPerHour_Checked(object sender, RoutedEventArgs e)
        {
            if (_appConfig != null)
            {
                switch (_flowType)
                {
                    case FlowType.GAS1:
                        _appConfig.appParameters.flowRateTS.gas1 = false;
                        break;
                    case FlowType.GAS2:
                        _appConfig.appParameters.flowRateTS.gas2 = false;
                        break;
                    case FlowType.OIL:
                        _appConfig.appParameters.flowRateTS.oil = false;
                        break;
                    case FlowType.WATER:
                        _appConfig.appParameters.flowRateTS.water = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Only OIL and WATER have a unit flag; for the gas types, a BBL or Gallon check changes
        /// nothing.
        /// </summary>
        private void myRadioButtonBBL_Checked(object sender, RoutedEventArgs e)
        {
            if (_appConfig != null)
            {
                switch (_flowType)
                {
                    case FlowType.OIL:
                        _appConfig.appParameters.flowRateTS.oilUnit = true;
                        break;
                    case FlowType.WATER:
                        _appConfig.appParameters.flowRateTS.waterUnit = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Gallon is stored as false, the opposite of BBL.
        /// </summary>
        private void myRadioButtonGallon_Checked(object sender, RoutedEventArgs e)
        {
            if (_appConfig != null)
            {
                switch (_flowType)
                {
                    case FlowType.OIL:
                        _appConfig.appParameters.flowRateTS.oilUnit = false;
                        break;
                    case FlowType.WATER:
                        _appConfig.appParameters.flowRateTS.waterUnit = false;
                        break;
                }
            }
        }
    }
}
