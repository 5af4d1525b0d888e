/*
 * Fills the company name, location, meter ID and unit ID fields of a meter drawing from the
 * configuration each time refresh is called. EPLUS_TS devices show only the company name and, when
 * live, the unit ID; other models show all four fields. Live data is read from the registers
 * ending in _R and offline data from the stored configuration registers. The unit ID is visible
 * only when live.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    public partial class CompanyNameAndLocationMeter : UserControl
    {
        public CompanyNameAndLocationMeter()
        {
            InitializeComponent();
        }

        public void refresh(AppConfig appconfig)
        {
            FlowComputer flowComputerID = appconfig.flowComputerID;
            // Only this branch changes the meter ID and location panels; the other branch leaves
            // their visibility as it is.
            if (flowComputerID == FlowComputer.EPLUS_TS)
            {
                stackPanelMeterMeterID.Visibility = Visibility.Collapsed;
                stackPanelMeterLocationName.Visibility = Visibility.Collapsed;
                if (appconfig.live)
                {
                    // For EPLUS_TS the unit ID comes from the Modbus link parameters rather than
                    // from a register.
                    this.textBlockUnitID.Text = appconfig.modbusTableFunctions.modbus.modbusParameter.unitID.ToString();
                    this.textBlockCompanyName.Text = appconfig.getString(RegisterNamesFC.COMPANY_NAME_R);
                    stackPanelUnitID.Visibility = Visibility.Visible;
                }
                else
                {
                    this.textBlockCompanyName.Text = appconfig.getString(RegisterNamesFC.COMPANY_NAME);
                    stackPanelUnitID.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                if (appconfig.live)
                {
                    this.textBlockUnitID.Text = appconfig.getString(RegisterNamesFC.UNIT_ID);
                    this.textBlockMeterLocation.Text = appconfig.getString(RegisterNamesFC.METER_LOCATION_R);
                    this.textBlockMeterID.Text = appconfig.getString(RegisterNamesFC.METER1_ID_R);
                    this.textBlockCompanyName.Text = appconfig.getString(RegisterNamesFC.COMPANY_NAME_R);
                    stackPanelUnitID.Visibility = Visibility.Visible;
                }
                else
                {
                    this.textBlockMeterLocation.Text = appconfig.getString(RegisterNamesFC.METER_LOCATION);
                    this.textBlockMeterID.Text = appconfig.getString(RegisterNamesFC.METER_NAME);
                    this.textBlockCompanyName.Text = appconfig.getString(RegisterNamesFC.COMPANY_NAME);
                    stackPanelUnitID.Visibility = Visibility.Collapsed;
                }
            }
        }
    }
}
