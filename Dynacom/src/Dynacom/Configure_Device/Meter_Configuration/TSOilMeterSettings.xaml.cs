/*
 * Oil meter settings window. It tells the shared WindowBase which register groups and which single
 * register to transfer with the device. It then binds each form control to a named register,
 * including per-well controls that sit on tabs 0 to 7 of tabControlWells. Finally it opens the tab
 * of the well named by the WELL_NUMBER register. The AppConfig passed by ref to the base is the
 * same object that chooseTab reads through _appConfig.
 */
using System.Windows;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    public partial class TSOilMeterSettings : BasicClasses.WindowBase
    {
        /// <summary>
        /// The base receives appConfig by ref and the owner window. setForm must follow
        /// InitializeComponent, because windowGrid and the other XAML-named controls are only
        /// assigned during InitializeComponent.
        /// </summary>
        public TSOilMeterSettings(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            Owner = owner;
            InitializeComponent();
            setForm(windowGrid);

        }

        /// <summary>
        /// Builds the transfer list: the two M3 data groups, then the units register on its own,
        /// then the A, B and B_2 groups for wells 1 to 8. Each well register bound in
        /// initializeForm is expected to belong to one of these groups or to the single register
        /// added here.
        /// </summary>
        override internal void setUploadDownloadFC()
        {
            addGroup(GroupsFC.M3_DATA_A);
            addGroup(GroupsFC.M3_DATA_B);
            // Added singly rather than as part of a group. It is the register behind the
            // gallon/BBL radio buttons in initializeForm.
            addRegister(RegisterNamesFC.OIL_WATER_UNITS);
            addGroup(GroupsFC.WELL1_DATA_A);
            addGroup(GroupsFC.WELL2_DATA_A);
            addGroup(GroupsFC.WELL3_DATA_A);
            addGroup(GroupsFC.WELL4_DATA_A);
            addGroup(GroupsFC.WELL5_DATA_A);
            addGroup(GroupsFC.WELL6_DATA_A);
            addGroup(GroupsFC.WELL7_DATA_A);
            addGroup(GroupsFC.WELL8_DATA_A);

            // Second family of per-well groups, with the same well 1 to 8 order as the A family
            // above.
            addGroup(GroupsFC.WELL1_DATA_B);
            addGroup(GroupsFC.WELL2_DATA_B);
            addGroup(GroupsFC.WELL3_DATA_B);
            addGroup(GroupsFC.WELL4_DATA_B);
            addGroup(GroupsFC.WELL5_DATA_B);
            addGroup(GroupsFC.WELL6_DATA_B);
            addGroup(GroupsFC.WELL7_DATA_B);
            addGroup(GroupsFC.WELL8_DATA_B);

            // Third per-well family. Together with the two above, this gives 24 well groups, three
            // for each of the eight wells.
            addGroup(GroupsFC.WELL1_DATA_B_2);
            addGroup(GroupsFC.WELL2_DATA_B_2);
            addGroup(GroupsFC.WELL3_DATA_B_2);
            addGroup(GroupsFC.WELL4_DATA_B_2);
            addGroup(GroupsFC.WELL5_DATA_B_2);
            addGroup(GroupsFC.WELL6_DATA_B_2);
            addGroup(GroupsFC.WELL7_DATA_B_2);
            addGroup(GroupsFC.WELL8_DATA_B_2);
        }

        override internal void initializeForm(bool fill)
        {

            // Only the gallon button is bound to OIL_WATER_UNITS, so the register's state is
            // carried by that one control.
            setElement(myRadioButtonGallon, RegisterNamesFC.OIL_WATER_UNITS);
            
            // The BBL button has no register of its own and is set to the opposite of the gallon
            // button. If IsChecked is null, the lifted negation is also null, and BBL receives
            // null as well.
            myRadioButtonBBL.IsChecked = !myRadioButtonGallon.IsChecked;
            
            // Meter-wide settings follow; none of them depends on which well tab is showing.
            setElement(textBoxIDNumber, RegisterNamesFC.M3_ID_NUMBER);
            setElement(textBoxKFactor, RegisterNamesFC.K_FACTOR);
            setElement(checkBoxRetroactiveBSW, RegisterNamesFC.M3_RETROACTIVE_BSW);
            setElement(textBoxFlowCutOffFrequency, RegisterNamesFC.M3_FLOW_CUT_OFF);

            // Four indexed pairs: threshold N above and linear factor N below use the same index
            // N, from 1 to 4.
            setElement(textBoxGrossFlowrateTreshold1, RegisterNamesFC.THRESHOLD1);
            setElement(textBoxGrossFlowrateTreshold2, RegisterNamesFC.THRESHOLD2);
            setElement(textBoxGrossFlowrateTreshold3, RegisterNamesFC.THRESHOLD3);
            setElement(textBoxGrossFlowrateTreshold4, RegisterNamesFC.THRESHOLD4);

            setElement(textBoxGrossLinearFactor1, RegisterNamesFC.LINEARFAC1);
            setElement(textBoxGrossLinearFactor2, RegisterNamesFC.LINEARFAC2);
            setElement(textBoxGrossLinearFactor3, RegisterNamesFC.LINEARFAC3);
            setElement(textBoxGrossLinearFactor4, RegisterNamesFC.LINEARFAC4);


            // This overload also takes the tab control and a tab index. Well N always uses index N
            // minus 1, so well 1 maps to 0 and well 8 maps to 7. chooseTab relies on the same
            // mapping.
            setElement(tabControlWells, 0, textBoxOilMeterFactorWell1, RegisterNamesFC.WELL1_OIL_M_FACTOR);
            setElement(tabControlWells, 1, textBoxOilMeterFactorWell2, RegisterNamesFC.WELL2_OIL_M_FACTOR);
            setElement(tabControlWells, 2, textBoxOilMeterFactorWell3, RegisterNamesFC.WELL3_OIL_M_FACTOR);
            setElement(tabControlWells, 3, textBoxOilMeterFactorWell4, RegisterNamesFC.WELL4_OIL_M_FACTOR);
            setElement(tabControlWells, 4, textBoxOilMeterFactorWell5, RegisterNamesFC.WELL5_OIL_M_FACTOR);
            setElement(tabControlWells, 5, textBoxOilMeterFactorWell6, RegisterNamesFC.WELL6_OIL_M_FACTOR);
            setElement(tabControlWells, 6, textBoxOilMeterFactorWell7, RegisterNamesFC.WELL7_OIL_M_FACTOR);
            setElement(tabControlWells, 7, textBoxOilMeterFactorWell8, RegisterNamesFC.WELL8_OIL_M_FACTOR);

            // The blocks below repeat the same per-well pattern, one field type per block, across
            // indexes 0 to 7.
            setElement(tabControlWells, 0, textBoxAPIGravityOverrideWell1, RegisterNamesFC.WELL1_OIL_API_OVERR);
            setElement(tabControlWells, 1, textBoxAPIGravityOverrideWell2, RegisterNamesFC.WELL2_OIL_API_OVERR);
            setElement(tabControlWells, 2, textBoxAPIGravityOverrideWell3, RegisterNamesFC.WELL3_OIL_API_OVERR);
            setElement(tabControlWells, 3, textBoxAPIGravityOverrideWell4, RegisterNamesFC.WELL4_OIL_API_OVERR);
            setElement(tabControlWells, 4, textBoxAPIGravityOverrideWell5, RegisterNamesFC.WELL5_OIL_API_OVERR);
            setElement(tabControlWells, 5, textBoxAPIGravityOverrideWell6, RegisterNamesFC.WELL6_OIL_API_OVERR);
            setElement(tabControlWells, 6, textBoxAPIGravityOverrideWell7, RegisterNamesFC.WELL7_OIL_API_OVERR);
            setElement(tabControlWells, 7, textBoxAPIGravityOverrideWell8, RegisterNamesFC.WELL8_OIL_API_OVERR);

            setElement(tabControlWells, 0, textBoxShrinakgeFactorWell1, RegisterNamesFC.WELL1_OIL_SHRINKAGE);
            setElement(tabControlWells, 1, textBoxShrinakgeFactorWell2, RegisterNamesFC.WELL2_OIL_SHRINKAGE);
            setElement(tabControlWells, 2, textBoxShrinakgeFactorWell3, RegisterNamesFC.WELL3_OIL_SHRINKAGE);
            setElement(tabControlWells, 3, textBoxShrinakgeFactorWell4, RegisterNamesFC.WELL4_OIL_SHRINKAGE);
            setElement(tabControlWells, 4, textBoxShrinakgeFactorWell5, RegisterNamesFC.WELL5_OIL_SHRINKAGE);
            setElement(tabControlWells, 5, textBoxShrinakgeFactorWell6, RegisterNamesFC.WELL6_OIL_SHRINKAGE);
            setElement(tabControlWells, 6, textBoxShrinakgeFactorWell7, RegisterNamesFC.WELL7_OIL_SHRINKAGE);
            setElement(tabControlWells, 7, textBoxShrinakgeFactorWell8, RegisterNamesFC.WELL8_OIL_SHRINKAGE);

            setElement(tabControlWells, 0, textBoxColorWell1, RegisterNamesFC.WELL1_COLOR);
            setElement(tabControlWells, 1, textBoxColorWell2, RegisterNamesFC.WELL2_COLOR);
            setElement(tabControlWells, 2, textBoxColorWell3, RegisterNamesFC.WELL3_COLOR);
            setElement(tabControlWells, 3, textBoxColorWell4, RegisterNamesFC.WELL4_COLOR);
            setElement(tabControlWells, 4, textBoxColorWell5, RegisterNamesFC.WELL5_COLOR);
            setElement(tabControlWells, 5, textBoxColorWell6, RegisterNamesFC.WELL6_COLOR);
            setElement(tabControlWells, 6, textBoxColorWell7, RegisterNamesFC.WELL7_COLOR);
            setElement(tabControlWells, 7, textBoxColorWell8, RegisterNamesFC.WELL8_COLOR);

            setElement(tabControlWells, 0, textBoxBSWOilWell1, RegisterNamesFC.WELL1_OIL_BSW_OVERR);
            setElement(tabControlWells, 1, textBoxBSWOilWell2, RegisterNamesFC.WELL2_OIL_BSW_OVERR);
            setElement(tabControlWells, 2, textBoxBSWOilWell3, RegisterNamesFC.WELL3_OIL_BSW_OVERR);
            setElement(tabControlWells, 3, textBoxBSWOilWell4, RegisterNamesFC.WELL4_OIL_BSW_OVERR);
            setElement(tabControlWells, 4, textBoxBSWOilWell5, RegisterNamesFC.WELL5_OIL_BSW_OVERR);
            setElement(tabControlWells, 5, textBoxBSWOilWell6, RegisterNamesFC.WELL6_OIL_BSW_OVERR);
            setElement(tabControlWells, 6, textBoxBSWOilWell7, RegisterNamesFC.WELL7_OIL_BSW_OVERR);
            setElement(tabControlWells, 7, textBoxBSWOilWell8, RegisterNamesFC.WELL8_OIL_BSW_OVERR);
            // Runs after every binding is set, so the selected tab changes only once the controls
            // are in place.
            chooseTab();
        }
        private void chooseTab()
        {
            // WELL_NUMBER is treated as 1-based. A stored 3 becomes index 2, the third tab. A
            // stored 0 gives the int -1, which the ushort cast turns into 65535 in an unchecked
            // context.
            ushort u16_well_number = (ushort)(_appConfig.getUInt16(RegisterNamesFC.WELL_NUMBER)-1);
            // Only indexes 0 to 7 pass this test. The 65535 case and any well number above 8 leave
            // the current tab selected.
            if (u16_well_number >= 0 && u16_well_number < 8)
            {
                tabControlWells.SelectedIndex = u16_well_number;
            }
        }
    }
}
