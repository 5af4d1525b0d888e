/*
 * Form for the residual oil amount and its unit, built on WindowBase. The constructor lays out the
 * grid and sets the help page, and the two overrides name the registers used and bind the text box
 * and the Gallon radio button to them.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// Interaction logic for ResidualOil.xaml
    /// </summary>
    public partial class ResidualOil : BasicClasses.WindowBase
    {
        public ResidualOil(ref AppConfig appConfig, Window owner):base(ref appConfig, owner)
        {
            InitializeComponent();
            setForm(windowGrid, false);
            _helpID = "Residual Oil.htm";
        }

        internal override void setUploadDownloadFC()
        {
            addRegister(RegisterNamesFC.RESIDUAL_OIL);
            addRegister(RegisterNamesFC.RESIDUAL_OIL_UNIT);
        }

        internal override void initializeForm(bool fill)
        {
            setElement(textBoxResidualOil, RegisterNamesFC.RESIDUAL_OIL);
            setElement(myRadioButtonGallon, RegisterNamesFC.RESIDUAL_OIL_UNIT);
            // BBL is always the opposite of Gallon. If Gallon's IsChecked is null, negating the
            // nullable bool leaves BBL null as well.
            myRadioButtonBBL.IsChecked = !myRadioButtonGallon.IsChecked;
        }
    }
}
