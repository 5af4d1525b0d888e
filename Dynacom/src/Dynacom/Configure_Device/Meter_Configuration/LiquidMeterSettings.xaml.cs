/*
 * Shows and edits a liquid meter's base and flowing densities, labelling them in LB/FT3 or KG/M3
 * to match the meter's measurement system, and binding both text boxes to their density registers.
 */
using Dynacom.BasicClasses;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    public partial class LiquidMeterSettings : WindowBase
    {
        private MeterUnits _meterUnits;
        public LiquidMeterSettings(ref AppConfig appConfig, MeterUnits meterUnits,System.Windows.Window owner):base(ref appConfig, owner) 
        {
            InitializeComponent();
            setForm(windowGrid);
            _meterUnits = meterUnits;
        }

        private void WindowBase_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Any value other than US customary, including an unrecognised one, gets the metric
            // labels.
            if (_meterUnits.USMetric == (ushort)MeterDrawings.MeasurementSystem.US_CUSTOMARY)
            {
                myLabelBaseDensity.Content = "Base Density (LB/FT3)";
                myLabelFlowingDensity.Content = "Flowing Density (LB/FT3)";
            }
            else
            {
                myLabelBaseDensity.Content = "Base Density (KG/M3)";
                myLabelFlowingDensity.Content = "Flowing Density (KG/M3)";
            }
        }


        internal override void setUploadDownloadFC()
        {
            // The density group and the gas-or-liquid register are what this window transfers.
            addGroup(GroupsFC.DENSITY);
            addRegister(RegisterNamesFC.GAS_OR_LIQUID);
        }

        internal override void initializeForm( bool fill)
        {
            setElement(textBoxBaseDensity, RegisterNamesFC.BASE_DENSITY);
            setElement(textBoxFlowingDensity, RegisterNamesFC.FLOWING_DENSITY);
        }

        internal override void setUserDefinedValues()
        {
            // The register is set to 1 before the base call, so the base processing already sees
            // this value in the table.
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.GAS_OR_LIQUID.ToString(), 1);
            base.setUserDefinedValues();
        }
    }
}
