using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// The main meter of the configuration screen: the DP meter or the frequency meter, as the
    /// screen chose from the main meter type, with the pipe connector of that meter drawing.
    /// </summary>
    public partial class MainMeter : UserControl
    {
        public enum TypeOfMainMeter { DP, FREQUENCY };

        /// <summary>
        /// Connectors 0 to 2 and NONE are drawn by the DP meter, 3 and 4 by the frequency meter.
        /// </summary>
        public enum PipeConnector { PIPECONNECTOR_0, PIPECONNECTOR_1, PIPECONNECTOR_2, PIPECONNECTOR_3, PIPECONNECTOR_4, PIPECONNECTOR_NONE };

        private TypeOfMainMeter _typeOfMainMeter = TypeOfMainMeter.DP;
        private PipeConnector _pipeConnector = PipeConnector.PIPECONNECTOR_0;

        public MainMeter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the DP meter or the frequency meter; the values follow on the next refresh.
        /// </summary>
        public TypeOfMainMeter typeOfMainMeter
        {
            get { return _typeOfMainMeter; }
            set
            {
                _typeOfMainMeter = value;
                mainMeterDP.Visibility = value == TypeOfMainMeter.DP ? Visibility.Visible : Visibility.Collapsed;
                mainMeterFrequency.Visibility = value == TypeOfMainMeter.FREQUENCY ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public PipeConnector pipeConnector
        {
            get { return _pipeConnector; }
            set
            {
                _pipeConnector = value;
                mainMeterDP.pipeConnector = value;
                mainMeterFrequency.pipeConnector = value;
            }
        }

        public void refresh(AppConfig appConfig)
        {
            if (_typeOfMainMeter == TypeOfMainMeter.DP)
            {
                mainMeterDP.refresh(appConfig);
            }
            else
            {
                mainMeterFrequency.refresh(appConfig);
            }
        }
    }
}
