/*
 * Shows a slotted DP meter drawing with pipe inner-diameter and unit labels that refresh fills
 * from the configuration.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for SlottedDPMeter.xaml
    /// </summary>
    public partial class SlottedDPMeter : UserControl
    {
        public SlottedDPMeter()
        {
            InitializeComponent();
            // The Tag is the meter type number padded to two digits plus "Slotted"; a value of 3
            // would give "03Slotted".
            this.Tag = Convert.ToUInt16(MainMeterType.SLOTTED_DP).ToString().PadLeft(2, '0') + "Slotted";
        }

        /// <summary>
        /// Write-only: shows or hides the diameter annotation canvas.
        /// </summary>
        public Visibility isDiameterVisible
        {
            set
            {
                canvasIDs.Visibility = value;
            }
        }

        public void refresh(AppConfig appConfig)
        {
            // In live mode the reported register is shown, otherwise the configured one, both with
            // two decimals.
            if (appConfig.live)
            {
                textBlockPipeID.Text = appConfig.getFloat(RegisterNamesFC.RPT_PIPE_ID).ToString("0.00");
            }
            else
            {
                textBlockPipeID.Text = appConfig.getFloat(RegisterNamesFC.PIPE_ID).ToString("0.00");
            }

            // Any unit setting other than US customary falls through to millimeters.
            if (appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeasurementSystem.US_CUSTOMARY)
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
