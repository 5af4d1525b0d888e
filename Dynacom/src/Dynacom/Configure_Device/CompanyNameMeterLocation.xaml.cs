using System.Windows;
using Dynacom.BasicClasses;

namespace Dynacom.Configure_Device
{
    /// <summary>
    /// Company name, meter location and meter ID, the texts the company name drawing of the
    /// configuration screen shows.
    /// </summary>
    public partial class CompanyNameMeterLocation : WindowBase
    {
        public CompanyNameMeterLocation(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            InitializeComponent();
            setForm(windowGrid);
            _helpID = "Company Name And Meter Location.htm";
        }

        internal override void setUploadDownloadFC()
        {
            addGroup(GroupsFC.COMPANY_INFO);
        }

        internal override void initializeForm(bool fill)
        {
            setElement(textBoxCompanyName, RegisterNamesFC.COMPANY_NAME);
            setElement(textBoxMeterLocation, RegisterNamesFC.METER_LOCATION);
            setElement(textBoxMeterID, RegisterNamesFC.METER_NAME);
        }
    }
}
