using System.Windows.Controls;
using System.Windows.Media;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// The multivariable sensor's status word, shown in diagnostic mode while connected.
    /// </summary>
    public partial class MultivariableStMeter : UserControl
    {
        public MultivariableStMeter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows MV_STATUS as read; the lamp is green for 0 and red for any other status.
        /// </summary>
        public void refresh(AppConfig appConfig)
        {
            textBlockStatus.Text = appConfig.getString(RegisterNamesFC.MV_STATUS);
            ellipseStatus.Fill = appConfig.getUInt16(RegisterNamesFC.MV_STATUS) == 0 ? Brushes.LimeGreen : Brushes.Red;
        }
    }
}
