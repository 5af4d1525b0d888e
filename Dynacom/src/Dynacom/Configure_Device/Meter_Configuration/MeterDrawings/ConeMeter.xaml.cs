using System;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for ConeMeter.xaml
    /// Cone Meter interphase
    /// </summary>
    public partial class ConeMeter :  UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ConeMeter()
        {
            InitializeComponent();
            // Tag is the meter type number padded to two digits followed by a label, so a type
            // value of 7 gives "07Ven Cone"; readers of the tag can rely on the first two
            // characters being the code.
            this.Tag = (Convert.ToUInt16(MainMeterType.VEN_CONE).ToString().PadLeft(2, '0') + "Ven Cone");
        }

        /// <summary>
        /// Boolean for displaying info about cone meter id/od
        /// </summary>
        public Visibility isDiameterVisible
        {
            set
            {
                this.canvasIDs.Visibility = value;
            }
        }

        /// <summary>
        /// Configure View for Cone Meter screen
        /// </summary>
        /// <param name="appConfig"></param>
        public void refresh(AppConfig appConfig)
        {
            // In live mode the RPT_ registers are shown instead of the configured PIPE_ID and
            // ORIFICE_ID values.
            if (appConfig.live == true)
            {
                textBlockPipeID.Text = appConfig.getFloat(RegisterNamesFC.RPT_PIPE_ID).ToString("0.00");
                textBlockConeOD.Text = appConfig.getFloat(RegisterNamesFC.RPT_ORIFICE_ID).ToString("0.00");
            }
            else
            {
                textBlockPipeID.Text = appConfig.getFloat(RegisterNamesFC.PIPE_ID).ToString("0.00");
                textBlockConeOD.Text = appConfig.getFloat(RegisterNamesFC.ORIFICE_ID).ToString("0.00");
            }

            // Any unit value other than US customary is labelled as millimetres.
            if (appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (UInt16)MeasurementSystem.US_CUSTOMARY)
            {
                textBlockUnits.Text = "[Inches]";
            }
            else
            {
                textBlockUnits.Text = "[Milimeters]";
            }
        }
    }
}
