/*
 * Settings window for the oil/water volume unit, the M4 ID number, K factor and flow cut-off
 * frequency, and per-well water salinity, chloride and meter factor values for eight wells on
 * separate tabs. Through WindowBase, setUploadDownloadFC lists the register groups and single
 * registers the form works with. initializeForm then binds each control to its register and
 * finally selects the tab of the well number stored in the AppConfig.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Dynacom.MyControls;
using Dynacom.BasicComponents;
using Dynacom.BasicClasses;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// Interaction logic for TSWaterMeterSettings.xaml
    /// </summary>
    public partial class TSWaterMeterSettings : Dynacom.BasicClasses.WindowBase
    {
        /// <summary>
        /// The owner is passed to the base and also set here. setForm must follow
        /// InitializeComponent because windowGrid exists only once the XAML has been loaded.
        /// </summary>
        public TSWaterMeterSettings(ref Dynacom.AppConfig appConfig, Window owner): base(ref appConfig, owner)
	    {
		    Owner = owner;
            InitializeComponent();
            setForm(windowGrid);
	    }
        #region Functions derived from WindowBase
        internal override void setUploadDownloadFC()
        {
            //Read
            addGroup(GroupsFC.M4_DATA_A);
            // The M4 groups and OIL_WATER_UNITS are listed for the unit and M4 fields bound at the
            // top of initializeForm.
            addGroup(GroupsFC.M4_DATA_B);
            addRegister(RegisterNamesFC.OIL_WATER_UNITS);

            //Read
            addGroup(GroupsFC.WELL1_DATA_B);
            // One DATA_B group per well, wells 1 to 8, matching the eight well tabs bound in
            // initializeForm.
            addGroup(GroupsFC.WELL2_DATA_B);
            addGroup(GroupsFC.WELL3_DATA_B);
            addGroup(GroupsFC.WELL4_DATA_B);

            addGroup(GroupsFC.WELL5_DATA_B);
            addGroup(GroupsFC.WELL6_DATA_B);
            addGroup(GroupsFC.WELL7_DATA_B);
            addGroup(GroupsFC.WELL8_DATA_B);

            // WELL_NUMBER is listed because chooseTab reads it from _appConfig to pick the tab to
            // show.
            addRegister(RegisterNamesFC.WELL_NUMBER);
          
    }
        internal override void initializeForm(bool fill)
        {
            //oil water unit
            setElement(myRadioButtonGallon, RegisterNamesFC.OIL_WATER_UNITS);
            // BBL is set to the inverse of the Gallon button after setElement has filled it, so
            // the pair shows the opposite choice.
            myRadioButtonBBL.IsChecked = !myRadioButtonGallon.IsChecked;

            setElement(textBoxIDNumber, RegisterNamesFC.M4_ID_NUMBER);
            setElement(textBoxKFactor, RegisterNamesFC.M4_K_FACTOR);
            setElement(textBoxFlowCutOffFrequency, RegisterNamesFC.M4_FLOW_CUT_OFF);

            //Wells 1 - 8
            //salinity
            setElement(tabControlWells, (short)0, textBoxSalinityFactorWell1, RegisterNamesFC.WELL1_WATER_SALINITY);
            setElement(tabControlWells, (short)1, textBoxSalinityFactorWell2, RegisterNamesFC.WELL2_WATER_SALINITY);
            setElement(tabControlWells, (short)2, textBoxSalinityFactorWell3, RegisterNamesFC.WELL3_WATER_SALINITY);
            setElement(tabControlWells, (short)3, textBoxSalinityFactorWell4, RegisterNamesFC.WELL4_WATER_SALINITY);

            setElement(tabControlWells, (short)4, textBoxSalinityFactorWell5, RegisterNamesFC.WELL5_WATER_SALINITY);
            setElement(tabControlWells, (short)5, textBoxSalinityFactorWell6, RegisterNamesFC.WELL6_WATER_SALINITY);
            setElement(tabControlWells, (short)6, textBoxSalinityFactorWell7, RegisterNamesFC.WELL7_WATER_SALINITY);
            setElement(tabControlWells, (short)7, textBoxSalinityFactorWell8, RegisterNamesFC.WELL8_WATER_SALINITY);

            //chloride
            setElement(tabControlWells, (short)0, textBoxChlorideWell1, RegisterNamesFC.WELL1_WATER_CHLORIDE);
            setElement(tabControlWells, (short)1, textBoxChlorideWell2, RegisterNamesFC.WELL2_WATER_CHLORIDE);
            setElement(tabControlWells, (short)2, textBoxChlorideWell3, RegisterNamesFC.WELL3_WATER_CHLORIDE);
            setElement(tabControlWells, (short)3, textBoxChlorideWell4, RegisterNamesFC.WELL4_WATER_CHLORIDE);

            setElement(tabControlWells, (short)4, textBoxChlorideWell5, RegisterNamesFC.WELL5_WATER_CHLORIDE);
            setElement(tabControlWells, (short)5, textBoxChlorideWell6, RegisterNamesFC.WELL6_WATER_CHLORIDE);
            setElement(tabControlWells, (short)6, textBoxChlorideWell7, RegisterNamesFC.WELL7_WATER_CHLORIDE);
            setElement(tabControlWells, (short)7, textBoxChlorideWell8, RegisterNamesFC.WELL8_WATER_CHLORIDE);

            //meter factor
            setElement(tabControlWells, (short)0, textBoxWaterMeterFactorWell1, RegisterNamesFC.WELL1_WATER_M_FACTOR);
            setElement(tabControlWells, (short)1, textBoxWaterMeterFactorWell2, RegisterNamesFC.WELL2_WATER_M_FACTOR);
            setElement(tabControlWells, (short)2, textBoxWaterMeterFactorWell3, RegisterNamesFC.WELL3_WATER_M_FACTOR);
            setElement(tabControlWells, (short)3, textBoxWaterMeterFactorWell4, RegisterNamesFC.WELL4_WATER_M_FACTOR);

            setElement(tabControlWells, (short)4, textBoxWaterMeterFactorWell5, RegisterNamesFC.WELL5_WATER_M_FACTOR);
            setElement(tabControlWells, (short)5, textBoxWaterMeterFactorWell6, RegisterNamesFC.WELL6_WATER_M_FACTOR);
            setElement(tabControlWells, (short)6, textBoxWaterMeterFactorWell7, RegisterNamesFC.WELL7_WATER_M_FACTOR);
            setElement(tabControlWells, (short)7, textBoxWaterMeterFactorWell8, RegisterNamesFC.WELL8_WATER_M_FACTOR);  

           //choose the well
            chooseTab();
        }

        private void chooseTab()
        {
            // Well numbers are 1-based and tabs 0-based, so a stored 3 gives index 2, the third
            // tab. A stored 0 gives -1, which the unchecked cast wraps to 65535. The range test
            // then fails and the current tab stays selected, as it also does for any number above
            // 8.
            ushort index = (ushort)(_appConfig.getUInt16(RegisterNamesFC.WELL_NUMBER) - 1);
            if (index >= 0 && index < 8)
            {
                tabControlWells.SelectedIndex = index;
            }

        }

        #endregion
    }
}
