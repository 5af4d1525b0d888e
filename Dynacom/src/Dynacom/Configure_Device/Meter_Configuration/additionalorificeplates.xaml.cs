/*
 * Edit window for six auxiliary orifice plate diameters. Each text box is bound to one AUX_ORIFICE
 * register through the base window's setElement. On load the labels switch between inch and
 * millimetre units according to the meter's measurement system. This window adds no register
 * groups for upload or download; it only binds the fields.
 */
using System.Windows;
using Dynacom.BasicClasses;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    public partial class AdditionalOrificePlates : WindowBase
    {
        /// <summary>
        /// Supplied by the caller; only its USMetric value is read, and only when the window loads.
        /// </summary>
        private MeterUnits _meterUnits;

        public AdditionalOrificePlates(ref AppConfig appConfig, MeterUnits meterUnits, Window owner) : base(ref appConfig, owner)
        {
            InitializeComponent();
            this.setForm(this.windowGrid, false);
            this._meterUnits = meterUnits;
            // Help topic that the base window uses for this screen.
            this._helpID = "API 14.3 Data (new AGA3)";
        }

        /// <summary>
        /// Any unit system other than US customary gets the millimetre labels.
        /// </summary>
        private void WindowBase_Loaded(object sender, RoutedEventArgs e)
        {
            if (this._meterUnits.USMetric == (ushort)MeterDrawings.MeasurementSystem.US_CUSTOMARY)
            {
                this.myLabelOrificeID1.Content = "Orifice ID 1 (Inches)";
                this.myLabelOrificeID2.Content = "Orifice ID 2 (Inches)";
                this.myLabelOrificeID3.Content = "Orifice ID 3 (Inches)";
                this.myLabelOrificeID4.Content = "Orifice ID 4 (Inches)";
                this.myLabelOrificeID5.Content = "Orifice ID 5 (Inches)";
                this.myLabelOrificeID6.Content = "Orifice ID 6 (Inches)";
            }
            else
            {
                this.myLabelOrificeID1.Content = "Orifice ID 1 (Milimeters)";
                this.myLabelOrificeID2.Content = "Orifice ID 2 (Milimeters)";
                this.myLabelOrificeID3.Content = "Orifice ID 3 (Milimeters)";
                this.myLabelOrificeID4.Content = "Orifice ID 4 (Milimeters)";
                this.myLabelOrificeID5.Content = "Orifice ID 5 (Milimeters)";
                this.myLabelOrificeID6.Content = "Orifice ID 6 (Milimeters)";
            }
        }

        /// <summary>
        /// Registers no upload or download groups, unlike windows that call addGroup here.
        /// </summary>
        internal override void setUploadDownloadFC() { }

        internal override void initializeForm(bool fill)
        {
            // Text boxes 1 to 6 map in order to AUX_ORIFICE_01 through AUX_ORIFICE_06; the fill
            // flag is not used here.
            this.setElement(this.textBoxOrificeID1, RegisterNamesFC.AUX_ORIFICE_01);
            this.setElement(this.textBoxOrificeID2, RegisterNamesFC.AUX_ORIFICE_02);
            this.setElement(this.textBoxOrificeID3, RegisterNamesFC.AUX_ORIFICE_03);
            this.setElement(this.textBoxOrificeID4, RegisterNamesFC.AUX_ORIFICE_04);
            this.setElement(this.textBoxOrificeID5, RegisterNamesFC.AUX_ORIFICE_05);
            this.setElement(this.textBoxOrificeID6, RegisterNamesFC.AUX_ORIFICE_06);
        }
    }
}
