/*
 * Dialog for saturated steam density that binds the steam quality text box to its register, queues
 * the steam group and density equation type register for transfer, and fixes the equation type
 * value when user values are applied.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.DensityCalculationTypes
{
	/// <summary>
	/// Interaction logic for SaturatedSteam.xaml
	/// </summary>
	public partial class SaturatedSteam : Dynacom.BasicClasses.WindowBase
	{
		public SaturatedSteam(ref AppConfig appConfig, Window owner)
			: base(ref appConfig, owner)
		{
			InitializeComponent();
			setForm(windowGrid);
            _helpID = "Density Equations";
		}

		internal override void setUploadDownloadFC()
		{
			addGroup(GroupsFC.STEAM);
			addRegister(RegisterNamesFC.DENS_EQ_TYPE);
		}
		internal override void initializeForm(bool fill)
		{
			setElement(textBoxGasQuality, RegisterNamesFC.STEAM_QUALITY);
		}
		internal override void setUserDefinedValues()
		{
            var registerName = RegisterNamesFC.DENS_EQ_TYPE;

            // The fixed value 5 is stored before the base method runs, so the table already holds
            // it when the base handling follows.
            _appConfig.modbusTableFunctions.setElementValue(registerName.ToString(), (object)5);

			base.setUserDefinedValues();
		}
	}
}
