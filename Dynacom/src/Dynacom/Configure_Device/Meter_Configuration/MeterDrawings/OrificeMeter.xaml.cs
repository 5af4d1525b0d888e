/*
 * Shows an orifice meter drawing with pipe and orifice diameters and a unit label, filled from an
 * AppConfig by refresh; callers can hide the diameter canvas.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;


namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    public partial class OrificeMeter : UserControl
    {     
        public OrificeMeter() 
        {          
            InitializeComponent();
            // The enum value is padded to two digits, so a value such as 3 gives "03Orifice".
            this.Tag = Convert.ToUInt16(MainMeterType.API_14_3).ToString().PadLeft(2, '0') + "Orifice";

        }

        public Visibility isDiameterVisible
        {
            set
            {
                canvasIDs.Visibility = value;
            }
        }

        public void refresh(AppConfig appConfig)
        {           
            // Live mode reads the RPT_ registers instead of the configured ones; either way four
            // decimals are shown.
            if (appConfig.live)
            {
                textBlockPipeID.Text = appConfig.getFloat(RegisterNamesFC.RPT_PIPE_ID).ToString("0.0000");
                textBlockOrificeID.Text = appConfig.getFloat(RegisterNamesFC.RPT_ORIFICE_ID).ToString("0.0000");
            }
            else
            {
                textBlockPipeID.Text = appConfig.getFloat(RegisterNamesFC.PIPE_ID).ToString("0.0000");
                textBlockOrificeID.Text = appConfig.getFloat(RegisterNamesFC.ORIFICE_ID).ToString("0.0000");
            }

            // Any value other than US_CUSTOMARY labels millimetres; the numbers are not converted.
            if (appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeasurementSystem.US_CUSTOMARY) 
                textBlockUnits.Text = "[Inches]";   
            else
                textBlockUnits.Text = "[Milimeters]";          
        }
    }
}
