using System;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Annubar drawing: an averaging pitot probe across the pipe, with the pipe inside diameter.
    /// </summary>
    public partial class AnnubarMeter : UserControl
    {
        public AnnubarMeter()
        {
            InitializeComponent();
            // Tag is the meter type number padded to two digits followed by the name, as in the
            // other meter drawings.
            this.Tag = Convert.ToUInt16(MainMeterType.ANNUBAR).ToString().PadLeft(2, '0') + "Annubar";
        }

        /// <summary>
        /// Visibility of the pipe diameter
        /// </summary>
        public Visibility isDiameterVisible { set { canvasIDs.Visibility = value; } }

        /// <summary>
        /// Live data reads RPT_PIPE_ID, otherwise the configured PIPE_ID. ORIFICE_ID holds the
        /// Annubar blockage number, not a diameter, so it is not drawn.
        /// </summary>
        public void refresh(AppConfig appConfig)
        {
            if (appConfig.live)
                textBlockPipeID.Text = appConfig.getFloat(RegisterNamesFC.RPT_PIPE_ID).ToString("0.00");
            else
                textBlockPipeID.Text = appConfig.getFloat(RegisterNamesFC.PIPE_ID).ToString("0.00");

            if (appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeasurementSystem.US_CUSTOMARY)
                textBlockUnits.Text = "[Inches]";
            else
                textBlockUnits.Text = "[Milimeters]";
        }
    }
}
