/*
 * Shows a smart cone meter drawing with pipe and cone diameter labels. The Tag carries a two-digit
 * type number plus a name, and refresh fills the diameters and unit label from an AppConfig.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Dynacom.BasicClasses;
using Dynacom.BasicComponents;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for SmartConeMeter.xaml
    /// </summary>
    public partial class SmartConeMeter : UserControl
    {
        public SmartConeMeter()
        {
            InitializeComponent();

            // PadLeft only adds zeros, so a type value of 7 would give "07Smart Cone", while
            // values of 100 or more keep all their digits.
            Tag = Convert.ToUInt16(MainMeterType.SMART_CONE).ToString().PadLeft(2, '0') + "Smart Cone";
        }

        /// <summary>
        /// This is write-only and shows or hides the canvas that holds the diameter labels.
        /// </summary>
        public Visibility isDiameterVisible
        {
            set
            {
                canvasIDs.Visibility = value;
            }
        }

        /// <summary>
        /// Refreshes the pipe and cone diameters and their units.
        /// </summary>
        /// <param name="appConfig">AppConfig : appConfig holds the values shown in the drawing.</param>
        public void refresh(AppConfig appConfig)
        {
            // Live configurations read the RPT_ registers, and others read the configured PIPE_ID
            // and ORIFICE_ID. The cone OD label comes from the orifice register in both cases.
            if (appConfig.live)
            {
                // The "0.00" format rounds to two decimals, so 4.026 displays as "4.03".
                textBlockPipeID.Text = appConfig.getFloat(RegisterNamesFC.RPT_PIPE_ID).ToString("0.00");
                textBlockConeOD.Text = appConfig.getFloat(RegisterNamesFC.RPT_ORIFICE_ID).ToString("0.00");
            }
            else
            {
                textBlockPipeID.Text = appConfig.getFloat(RegisterNamesFC.PIPE_ID).ToString("0.00");
                textBlockConeOD.Text = appConfig.getFloat(RegisterNamesFC.ORIFICE_ID).ToString("0.00");
            }

            // Any unit-system value other than US_CUSTOMARY shows the millimetre label.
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
