/*
 * Shows a venturi meter drawing whose pipe and bore diameter labels are filled in by refresh from
 * the device configuration. When the configuration is live, refresh reads the reported registers;
 * otherwise it reads the configured ones. The units label follows the US-or-metric setting.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Dynacom;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    public partial class VenturiMeter : UserControl
    {
        public VenturiMeter()
        {
            InitializeComponent();
            // The tag is the meter type number padded to two digits, followed by the name. For
            // example, if the enum value were 7, the tag would be "07Venturi".
            this.Tag = Convert.ToUInt16(MainMeterType.VENTURI).ToString().PadLeft(2, '0') + "Venturi";
        }

        /// <summary>
        /// Visibility of pipe and bore diameters
        /// </summary>
        public Visibility isDiameterVisible { set { canvasIDs.Visibility = value; } }

        public void refresh(AppConfig appConfig)
        {
            // Live mode shows the diameters the device reports through the RPT_ registers, not the
            // values held in the configuration.
            if (appConfig.live)
            {
                // Both diameters are shown with two decimals, so 4.026 becomes "4.03".
                textBlockPipeID.Text = appConfig.getFloat(RegisterNamesFC.RPT_PIPE_ID).ToString("0.00");
                textBlockBoreID.Text = appConfig.getFloat(RegisterNamesFC.RPT_ORIFICE_ID).ToString("0.00");
            }
            else
            {
                textBlockPipeID.Text = appConfig.getFloat(RegisterNamesFC.PIPE_ID).ToString("0.00");
                textBlockBoreID.Text = appConfig.getFloat(RegisterNamesFC.ORIFICE_ID).ToString("0.00");
            }

            // US or Metric
            if (appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeasurementSystem.US_CUSTOMARY)
                textBlockUnits.Text = "[Inches]";
            else
                textBlockUnits.Text = "[Milimeters]";
        }
    }
}
