/*
 * Builds the product settings window for a device with eight wells. Each well has its own tab of
 * overrides and factors, and a few base conditions are shared by all wells. setUploadDownloadFC
 * names the register and groups to transfer. initializeForm can fill the combo box item lists,
 * then binds every control to its device register, giving per-well boxes their tab index. The
 * well-number combo box and the well tab control copy each other's selected index, so one index
 * picks the same well in both. That index drives the density setup dialog exchange and the heating
 * value check in checkUserDefined.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Dynacom.BasicClasses;
using ModBusDriver;
using Dynacom.BasicComponents;
using System.Windows.Threading;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// Interaction logic for ProductsEPlusTS.xaml
    /// </summary>
    public partial class ProductsEPlusTS : WindowBase
    {
        /// <summary>
        /// The caller's application configuration is passed by reference to WindowBase, together
        /// with the owner window.
        /// </summary>
        public ProductsEPlusTS(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            // The XAML must load first, because windowGrid and every control used below are
            // created by InitializeComponent.
            InitializeComponent();

            // Hands the root grid of the window to the base class.
            setForm(windowGrid);
            // Help topic file name for this window.
            _helpID = "Product Settings.htm";
        }
        /// <summary>
        /// Declares what moves between the window and the device: the single WELL_NUMBER register,
        /// an A and a B group for each of wells 1 to 8, and METER_SETT_2.
        /// </summary>
        internal override void setUploadDownloadFC()
        {
            addRegister(RegisterNamesFC.WELL_NUMBER);
            
            // Data A groups for wells 1 to 8, in well order.
            addGroup(GroupsFC.WELL1_DATA_A);
            addGroup(GroupsFC.WELL2_DATA_A);
            addGroup(GroupsFC.WELL3_DATA_A);
            addGroup(GroupsFC.WELL4_DATA_A);
            addGroup(GroupsFC.WELL5_DATA_A);
            addGroup(GroupsFC.WELL6_DATA_A);
            addGroup(GroupsFC.WELL7_DATA_A);
            addGroup(GroupsFC.WELL8_DATA_A);

            // Data B groups for wells 1 to 8, in the same order.
            addGroup(GroupsFC.WELL1_DATA_B);
            addGroup(GroupsFC.WELL2_DATA_B);
            addGroup(GroupsFC.WELL3_DATA_B);
            addGroup(GroupsFC.WELL4_DATA_B);
            addGroup(GroupsFC.WELL5_DATA_B);
            addGroup(GroupsFC.WELL6_DATA_B);
            addGroup(GroupsFC.WELL7_DATA_B);
            addGroup(GroupsFC.WELL8_DATA_B);

            addGroup(GroupsFC.METER_SETT_2);
        }
        /// <summary>
        /// When fill is true, the combo boxes first get their item lists; the register bindings
        /// below are made on every call, whatever fill is.
        /// </summary>
        internal override void initializeForm(bool fill)
        {
            // Each item list is a new List instance from its own method call, so no two combo
            // boxes share an item collection.
            if (fill)
            {
                // The well list shows MyText, and the 1 to 8 MyKey becomes SelectedValue;
                // SelectedIndex stays 0 to 7.
                myComboBoxWellNumber.ItemsSource = ComboboxWellNumber();
                myComboBoxWellNumber.DisplayMemberPath = "MyText";
                myComboBoxWellNumber.SelectedValuePath = "MyKey";

                // The density type list uses keys 0 to 2, which equal their indices, so
                // SelectedIndex and SelectedValue agree for these eight boxes.
                comboBoxDensityCalcTypeWell1.ItemsSource = ComboboxDensityCalcType();
                comboBoxDensityCalcTypeWell1.DisplayMemberPath = "MyText";
                comboBoxDensityCalcTypeWell1.SelectedValuePath = "MyKey";

                comboBoxDensityCalcTypeWell2.ItemsSource = ComboboxDensityCalcType();
                comboBoxDensityCalcTypeWell2.DisplayMemberPath = "MyText";
                comboBoxDensityCalcTypeWell2.SelectedValuePath = "MyKey";

                comboBoxDensityCalcTypeWell3.ItemsSource = ComboboxDensityCalcType();
                comboBoxDensityCalcTypeWell3.DisplayMemberPath = "MyText";
                comboBoxDensityCalcTypeWell3.SelectedValuePath = "MyKey";

                comboBoxDensityCalcTypeWell4.ItemsSource = ComboboxDensityCalcType();
                comboBoxDensityCalcTypeWell4.DisplayMemberPath = "MyText";
                comboBoxDensityCalcTypeWell4.SelectedValuePath = "MyKey";

                comboBoxDensityCalcTypeWell5.ItemsSource = ComboboxDensityCalcType();
                comboBoxDensityCalcTypeWell5.DisplayMemberPath = "MyText";
                comboBoxDensityCalcTypeWell5.SelectedValuePath = "MyKey";

                comboBoxDensityCalcTypeWell6.ItemsSource = ComboboxDensityCalcType();
                comboBoxDensityCalcTypeWell6.DisplayMemberPath = "MyText";
                comboBoxDensityCalcTypeWell6.SelectedValuePath = "MyKey";

                comboBoxDensityCalcTypeWell7.ItemsSource = ComboboxDensityCalcType();
                comboBoxDensityCalcTypeWell7.DisplayMemberPath = "MyText";
                comboBoxDensityCalcTypeWell7.SelectedValuePath = "MyKey";

                comboBoxDensityCalcTypeWell8.ItemsSource = ComboboxDensityCalcType();
                comboBoxDensityCalcTypeWell8.DisplayMemberPath = "MyText";
                comboBoxDensityCalcTypeWell8.SelectedValuePath = "MyKey";
            }
            // The well-number combo box is bound to the WELL_NUMBER register added in
            // setUploadDownloadFC.
            setElement(myComboBoxWellNumber, RegisterNamesFC.WELL_NUMBER);

            // Each well has its own density calculation type register; getSelectedDensity reads
            // the index of these boxes later.
            setElement(comboBoxDensityCalcTypeWell1, RegisterNamesFC.WELL1_DEN_CALC_TYPE);
            setElement(comboBoxDensityCalcTypeWell2, RegisterNamesFC.WELL2_DEN_CALC_TYPE);
            setElement(comboBoxDensityCalcTypeWell3, RegisterNamesFC.WELL3_DEN_CALC_TYPE);
            setElement(comboBoxDensityCalcTypeWell4, RegisterNamesFC.WELL4_DEN_CALC_TYPE);
            setElement(comboBoxDensityCalcTypeWell5, RegisterNamesFC.WELL5_DEN_CALC_TYPE);
            setElement(comboBoxDensityCalcTypeWell6, RegisterNamesFC.WELL6_DEN_CALC_TYPE);
            setElement(comboBoxDensityCalcTypeWell7, RegisterNamesFC.WELL7_DEN_CALC_TYPE);
            setElement(comboBoxDensityCalcTypeWell8, RegisterNamesFC.WELL8_DEN_CALC_TYPE);

            // This setElement overload also takes the tab control and the zero-based tab that
            // holds the box. Tab 0 is Well 1 and tab 7 is Well 8, and every block below keeps that
            // mapping.
            setElement(tabControlWells, 0, textBoxHeatingValueWell1, RegisterNamesFC.WELL1_GAS_BTU_OVERR);
            setElement(tabControlWells, 1, textBoxHeatingValueWell2, RegisterNamesFC.WELL2_GAS_BTU_OVERR);
            setElement(tabControlWells, 2, textBoxHeatingValueWell3, RegisterNamesFC.WELL3_GAS_BTU_OVERR);
            setElement(tabControlWells, 3, textBoxHeatingValueWell4, RegisterNamesFC.WELL4_GAS_BTU_OVERR);
            setElement(tabControlWells, 4, textBoxHeatingValueWell5, RegisterNamesFC.WELL5_GAS_BTU_OVERR);
            setElement(tabControlWells, 5, textBoxHeatingValueWell6, RegisterNamesFC.WELL6_GAS_BTU_OVERR);
            setElement(tabControlWells, 6, textBoxHeatingValueWell7, RegisterNamesFC.WELL7_GAS_BTU_OVERR);
            setElement(tabControlWells, 7, textBoxHeatingValueWell8, RegisterNamesFC.WELL8_GAS_BTU_OVERR);

            // Specific gravity overrides; the AGA8 Gross 2 dialog reads and writes these boxes.
            setElement(tabControlWells, 0, textBoxSGWell1, RegisterNamesFC.WELL1_GAS_SG_OVERR);
            setElement(tabControlWells, 1, textBoxSGWell2, RegisterNamesFC.WELL2_GAS_SG_OVERR);
            setElement(tabControlWells, 2, textBoxSGWell3, RegisterNamesFC.WELL3_GAS_SG_OVERR);
            setElement(tabControlWells, 3, textBoxSGWell4, RegisterNamesFC.WELL4_GAS_SG_OVERR);
            setElement(tabControlWells, 4, textBoxSGWell5, RegisterNamesFC.WELL5_GAS_SG_OVERR);
            setElement(tabControlWells, 5, textBoxSGWell6, RegisterNamesFC.WELL6_GAS_SG_OVERR);
            setElement(tabControlWells, 6, textBoxSGWell7, RegisterNamesFC.WELL7_GAS_SG_OVERR);
            setElement(tabControlWells, 7, textBoxSGWell8, RegisterNamesFC.WELL8_GAS_SG_OVERR);

            // The oil meter factor, API gravity, shrinkage and color blocks follow the same tab
            // index to well mapping.
            setElement(tabControlWells, 0, textBoxOilMeterFactorWell1, RegisterNamesFC.WELL1_OIL_M_FACTOR);
            setElement(tabControlWells, 1, textBoxOilMeterFactorWell2, RegisterNamesFC.WELL2_OIL_M_FACTOR);
            setElement(tabControlWells, 2, textBoxOilMeterFactorWell3, RegisterNamesFC.WELL3_OIL_M_FACTOR);
            setElement(tabControlWells, 3, textBoxOilMeterFactorWell4, RegisterNamesFC.WELL4_OIL_M_FACTOR);
            setElement(tabControlWells, 4, textBoxOilMeterFactorWell5, RegisterNamesFC.WELL5_OIL_M_FACTOR);
            setElement(tabControlWells, 5, textBoxOilMeterFactorWell6, RegisterNamesFC.WELL6_OIL_M_FACTOR);
            setElement(tabControlWells, 6, textBoxOilMeterFactorWell7, RegisterNamesFC.WELL7_OIL_M_FACTOR);
            setElement(tabControlWells, 7, textBoxOilMeterFactorWell8, RegisterNamesFC.WELL8_OIL_M_FACTOR);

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

            // The water salinity, chloride and water meter factor blocks follow the same mapping.
            setElement(tabControlWells, 0, textBoxSalinityFactorWell1, RegisterNamesFC.WELL1_WATER_SALINITY);
            setElement(tabControlWells, 1, textBoxSalinityFactorWell2, RegisterNamesFC.WELL2_WATER_SALINITY);
            setElement(tabControlWells, 2, textBoxSalinityFactorWell3, RegisterNamesFC.WELL3_WATER_SALINITY);
            setElement(tabControlWells, 3, textBoxSalinityFactorWell4, RegisterNamesFC.WELL4_WATER_SALINITY);
            setElement(tabControlWells, 4, textBoxSalinityFactorWell5, RegisterNamesFC.WELL5_WATER_SALINITY);
            setElement(tabControlWells, 5, textBoxSalinityFactorWell6, RegisterNamesFC.WELL6_WATER_SALINITY);
            setElement(tabControlWells, 6, textBoxSalinityFactorWell7, RegisterNamesFC.WELL7_WATER_SALINITY);
            setElement(tabControlWells, 7, textBoxSalinityFactorWell8, RegisterNamesFC.WELL8_WATER_SALINITY);

            setElement(tabControlWells, 0, textBoxChlorideWell1, RegisterNamesFC.WELL1_WATER_CHLORIDE);
            setElement(tabControlWells, 1, textBoxChlorideWell2, RegisterNamesFC.WELL2_WATER_CHLORIDE);
            setElement(tabControlWells, 2, textBoxChlorideWell3, RegisterNamesFC.WELL3_WATER_CHLORIDE);
            setElement(tabControlWells, 3, textBoxChlorideWell4, RegisterNamesFC.WELL4_WATER_CHLORIDE);
            setElement(tabControlWells, 4, textBoxChlorideWell5, RegisterNamesFC.WELL5_WATER_CHLORIDE);
            setElement(tabControlWells, 5, textBoxChlorideWell6, RegisterNamesFC.WELL6_WATER_CHLORIDE);
            setElement(tabControlWells, 6, textBoxChlorideWell7, RegisterNamesFC.WELL7_WATER_CHLORIDE);
            setElement(tabControlWells, 7, textBoxChlorideWell8, RegisterNamesFC.WELL8_WATER_CHLORIDE);

            setElement(tabControlWells, 0, textBoxWaterMeterFactorWell1, RegisterNamesFC.WELL1_WATER_M_FACTOR);
            setElement(tabControlWells, 1, textBoxWaterMeterFactorWell2, RegisterNamesFC.WELL2_WATER_M_FACTOR);
            setElement(tabControlWells, 2, textBoxWaterMeterFactorWell3, RegisterNamesFC.WELL3_WATER_M_FACTOR);
            setElement(tabControlWells, 3, textBoxWaterMeterFactorWell4, RegisterNamesFC.WELL4_WATER_M_FACTOR);
            setElement(tabControlWells, 4, textBoxWaterMeterFactorWell5, RegisterNamesFC.WELL5_WATER_M_FACTOR);
            setElement(tabControlWells, 5, textBoxWaterMeterFactorWell6, RegisterNamesFC.WELL6_WATER_M_FACTOR);
            setElement(tabControlWells, 6, textBoxWaterMeterFactorWell7, RegisterNamesFC.WELL7_WATER_M_FACTOR);
            setElement(tabControlWells, 7, textBoxWaterMeterFactorWell8, RegisterNamesFC.WELL8_WATER_M_FACTOR);
                       
            // These boxes are shared by all wells and are bound without a tab index. Each Gas1 box
            // goes to an unprefixed register and its Gas2 partner to the M2_ register.
            setElement(textBoxAtmosphericPressure, RegisterNamesFC.ATMOSPHER_PF);
            setElement(textBoxBasePressure, RegisterNamesFC.BASE_PRESSURE);
            setElement(textBoxBaseTemperature, RegisterNamesFC.BASE_TEMPERATURE);
            setElement(textBoxIsentropicExponentGas1, RegisterNamesFC.ISENTROPIC_EXP);
            setElement(textBoxIsentropicExponentGas2, RegisterNamesFC.M2_ISENTROPIC_EXP);
            setElement(textBoxViscosityGas1, RegisterNamesFC.VISCOSITY);
            setElement(textBoxViscosityGas2, RegisterNamesFC.M2_VISCOSITY);
            setElement(textBoxDensitiOfDryAirGas1, RegisterNamesFC.DENSITY_DRY_AIR);
            setElement(textBoxDensitiOfDryAirGas2, RegisterNamesFC.M2_DESITY_AIR);
        }

        /// <summary>
        /// This window adds no user-defined values, so the override has an empty body.
        /// </summary>
        internal override void setUserDefinedValues()
        {
            //nothing
        }
        /// <summary>
        /// Checks wells 0 to 7 in order and stops at the first failure. By then checkHeatingValue
        /// has shown its message and switched to that well's tab. The base validation runs only
        /// when all eight wells pass.
        /// </summary>
        internal override bool checkUserDefined()
        {
            for (int i = 0; i < 8; i++)
            {
                if (!checkHeatingValue(i))
                {
                    return false;
                }
            }
            return base.checkUserDefined();
        }
        /// <summary>
        /// Builds the well list. Keys run 1 to 8 and indices 0 to 7, so key equals index plus one.
        /// For example, "3 - Well 3" has index 2 and key 3.
        /// </summary>
        public List<ComboboxObject> ComboboxWellNumber()
        {
            List<ComboboxObject> comboboxObjects = new List<ComboboxObject>();
            comboboxObjects.Clear();
            comboboxObjects.Add(new ComboboxObject { MyText = "1 - Well 1", MyKey = 1 });
            comboboxObjects.Add(new ComboboxObject { MyText = "2 - Well 2", MyKey = 2 });
            comboboxObjects.Add(new ComboboxObject { MyText = "3 - Well 3", MyKey = 3 });
            comboboxObjects.Add(new ComboboxObject { MyText = "4 - Well 4", MyKey = 4 });
            comboboxObjects.Add(new ComboboxObject { MyText = "5 - Well 5", MyKey = 5 });
            comboboxObjects.Add(new ComboboxObject { MyText = "6 - Well 6", MyKey = 6 });
            comboboxObjects.Add(new ComboboxObject { MyText = "7 - Well 7", MyKey = 7 });
            comboboxObjects.Add(new ComboboxObject { MyText = "8 - Well 8", MyKey = 8 });
            return comboboxObjects;
        }
        /// <summary>
        /// Builds the density type list. The click handler switches on these same indices: 0 is
        /// AGA8 Gross 1, 1 is AGA8 Gross 2 and 2 is AGA8 Detail.
        /// </summary>
        public List<ComboboxObject> ComboboxDensityCalcType()
        {
            List<ComboboxObject> comboboxObjects = new List<ComboboxObject>();
            comboboxObjects.Clear();
            comboboxObjects.Add(new ComboboxObject { MyText = "0 - AGA8 Gross 1", MyKey = 0 });
            comboboxObjects.Add(new ComboboxObject { MyText = "1 - AGA8 Gross 2", MyKey = 1 });
            comboboxObjects.Add(new ComboboxObject { MyText = "2 - AGA8 Detail", MyKey = 2 });
            return comboboxObjects;
        }

        /// <summary>
        /// Keeps the tab control on the well chosen in the combo box. The guard skips the
        /// assignment when both already agree, so the change echoed back from
        /// tabControlWells_SelectionChanged ends here.
        /// </summary>
        private void comboBoxWellNumber_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tabControlWells.SelectedIndex != myComboBoxWellNumber.SelectedIndex)
            {
                tabControlWells.SelectedIndex = myComboBoxWellNumber.SelectedIndex;
            }
        }
        /// <summary>
        /// Opens the density setup dialog for the selected well's density type. The dialog gets the
        /// well's 1 to 8 key from SelectedValue, while the 0 to 7 SelectedIndex picks the per-well
        /// boxes. For example, with Well 3 selected, the dialog gets 3 and the boxes for Well3 are
        /// used. A density combo box with no selection returns -1, which matches no case, so no
        /// dialog opens.
        /// </summary>
        private void myButtonDensityCalculationSetupWell_Click(object sender, RoutedEventArgs e)
        {
            switch (getSelectedDensity(myComboBoxWellNumber.SelectedIndex))
            {
                case 0:
                    // The current heating value of the selected well is copied into the dialog
                    // before it is shown.
                    DensityCalculationTypes.AGA8G_Method_1 aga_1 = new DensityCalculationTypes.AGA8G_Method_1(ref _appConfig, new MeterUnits(), false, Owner, Convert.ToUInt16(myComboBoxWellNumber.SelectedValue));
                    // A well index outside 0 to 7 matches no case here, so nothing is copied in.
                    switch (myComboBoxWellNumber.SelectedIndex) 
                    {
                        case 0:
                            aga_1.textBoxHeatingValue.myText = textBoxHeatingValueWell1.myText;
                            break;
                        case 1:
                            aga_1.textBoxHeatingValue.myText = textBoxHeatingValueWell2.myText;
                            break;
                        case 2:
                            aga_1.textBoxHeatingValue.myText = textBoxHeatingValueWell3.myText;
                            break;
                        case 3:
                            aga_1.textBoxHeatingValue.myText = textBoxHeatingValueWell4.myText;
                            break;
                        case 4:
                            aga_1.textBoxHeatingValue.myText = textBoxHeatingValueWell5.myText;
                            break;
                        case 5:
                            aga_1.textBoxHeatingValue.myText = textBoxHeatingValueWell6.myText;
                            break;
                        case 6:
                            aga_1.textBoxHeatingValue.myText = textBoxHeatingValueWell7.myText;
                            break;
                        case 7:
                            aga_1.textBoxHeatingValue.myText = textBoxHeatingValueWell8.myText;
                            break;
                    }
                    
                    // ShowDialog is modal, so the result check below runs only after the dialog
                    // closes.
                    aga_1.ShowDialog();
                    // The edited heating value is copied back only when OK or Download was
                    // pressed; any other way of closing drops the dialog's edits.
                    if (aga_1.OKbuttonIsPressed || aga_1.DownloadbuttonIsPressed)
                    {
                        switch (myComboBoxWellNumber.SelectedIndex) 
                        {
                            case 0:
                                textBoxHeatingValueWell1.myText = aga_1.textBoxHeatingValue.myText;
                                break;
                            case 1:
                                textBoxHeatingValueWell2.myText = aga_1.textBoxHeatingValue.myText;
                                break;
                            case 2:
                                textBoxHeatingValueWell3.myText = aga_1.textBoxHeatingValue.myText;
                                break;
                            case 3:
                                textBoxHeatingValueWell4.myText = aga_1.textBoxHeatingValue.myText;
                                break;
                            case 4:
                                textBoxHeatingValueWell5.myText = aga_1.textBoxHeatingValue.myText;
                                break;
                            case 5:
                                textBoxHeatingValueWell6.myText = aga_1.textBoxHeatingValue.myText;
                                break;
                            case 6:
                                textBoxHeatingValueWell7.myText = aga_1.textBoxHeatingValue.myText;
                                break;
                            case 7:
                                textBoxHeatingValueWell8.myText = aga_1.textBoxHeatingValue.myText;
                                break;
                        }
                    }
                    break;
                // The AGA8 Gross 2 path works like the one above, but exchanges the specific
                // gravity box instead of the heating value.
                case 1:
                    DensityCalculationTypes.AGA8G_Method_2 aga_2 = new DensityCalculationTypes.AGA8G_Method_2(ref _appConfig, Owner, Convert.ToUInt16(myComboBoxWellNumber.SelectedValue));
                    switch (myComboBoxWellNumber.SelectedIndex)
                    {
                        case 0:
                            aga_2.textBoxSG.myText = textBoxSGWell1.myText;
                            break;
                        case 1:
                            aga_2.textBoxSG.myText = textBoxSGWell2.myText;
                            break;
                        case 2:
                            aga_2.textBoxSG.myText = textBoxSGWell3.myText;
                            break;
                        case 3:
                            aga_2.textBoxSG.myText = textBoxSGWell4.myText;
                            break;
                        case 4:
                            aga_2.textBoxSG.myText = textBoxSGWell5.myText;
                            break;
                        case 5:
                            aga_2.textBoxSG.myText = textBoxSGWell6.myText;
                            break;
                        case 6:
                            aga_2.textBoxSG.myText = textBoxSGWell7.myText;
                            break;
                        case 7:
                            aga_2.textBoxSG.myText = textBoxSGWell8.myText;
                            break;
                    }                    
                    aga_2.ShowDialog();
                    // The edited specific gravity is copied back under the same OK or Download
                    // condition.
                    if (aga_2.OKbuttonIsPressed || aga_2.DownloadbuttonIsPressed)
                    {
                        switch (myComboBoxWellNumber.SelectedIndex)
                        {
                            case 0:
                                textBoxSGWell1.myText = aga_2.textBoxSG.myText;
                                break;
                            case 1:
                                textBoxSGWell2.myText = aga_2.textBoxSG.myText;
                                break;
                            case 2:
                                textBoxSGWell3.myText = aga_2.textBoxSG.myText;
                                break;
                            case 3:
                                textBoxSGWell4.myText = aga_2.textBoxSG.myText;
                                break;
                            case 4:
                                textBoxSGWell5.myText = aga_2.textBoxSG.myText;
                                break;
                            case 5:
                                textBoxSGWell6.myText = aga_2.textBoxSG.myText;
                                break;
                            case 6:
                                textBoxSGWell7.myText = aga_2.textBoxSG.myText;
                                break;
                            case 7:
                                textBoxSGWell8.myText = aga_2.textBoxSG.myText;
                                break;
                        }
                    }
                    break;
                // The detail method exchanges no field with this window; the dialog is only shown
                // for the selected well.
                case 2:
                    DensityCalculationTypes.AGA8_Detailed aga_3 = new DensityCalculationTypes.AGA8_Detailed(ref _appConfig, Owner, Convert.ToUInt16(myComboBoxWellNumber.SelectedValue));
                    aga_3.ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// Maps a zero-based well index to the SelectedIndex of that well's density type combo box.
        /// It returns -1 when that box has no selection. Because result starts at 0, any index
        /// outside 0 to 7, such as -1 when no well is selected, returns 0, the AGA8 Gross 1 entry.
        /// </summary>
        private int getSelectedDensity(int wellNumber)
        {
            int result =0;
            switch (wellNumber)
	        {
                case 0:
                    result = comboBoxDensityCalcTypeWell1.SelectedIndex;
                    break;
                case 1:
                    result = comboBoxDensityCalcTypeWell2.SelectedIndex;
                    break;
                case 2:
                    result = comboBoxDensityCalcTypeWell3.SelectedIndex;
                    break;
                case 3:
                    result = comboBoxDensityCalcTypeWell4.SelectedIndex;
                    break;
                case 4:
                    result = comboBoxDensityCalcTypeWell5.SelectedIndex;
                    break;
                case 5:
                    result = comboBoxDensityCalcTypeWell6.SelectedIndex;
                    break;
                case 6:
                    result = comboBoxDensityCalcTypeWell7.SelectedIndex;
                    break;
                case 7:
                    result = comboBoxDensityCalcTypeWell8.SelectedIndex;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Mirrors comboBoxWellNumber_SelectionChanged in the other direction. The inequality guard
        /// again stops the two handlers from setting each other once they agree.
        /// </summary>
        private void tabControlWells_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (myComboBoxWellNumber.SelectedIndex != tabControlWells.SelectedIndex)
            {
                myComboBoxWellNumber.SelectedIndex = tabControlWells.SelectedIndex;
            }   
        }
        /// <summary>
        /// Validates one well's heating value, and only when that well's density type is index 0
        /// (AGA8 Gross 1). Returns false after telling the user and focusing the bad box; otherwise
        /// returns true.
        /// </summary>
        private bool checkHeatingValue(int tab)
        {
            // The default branch keeps this new, unbound box. Only a tab outside 0 to 7 reaches
            // it, and checkUserDefined never passes one.
            TextBoxFC tempTextBoxFC = new TextBoxFC();
            switch (tab) 
            {
            
                case 0:
                    tempTextBoxFC = textBoxHeatingValueWell1;
                    break;
                case 1:
                    tempTextBoxFC = textBoxHeatingValueWell2;
                    break;
                case 2:
                    tempTextBoxFC = textBoxHeatingValueWell3;
                    break;
                case 3:
                    tempTextBoxFC = textBoxHeatingValueWell4;
                    break;
                case 4:
                    tempTextBoxFC = textBoxHeatingValueWell5;
                    break;
                case 5:
                    tempTextBoxFC = textBoxHeatingValueWell6;
                    break;
                case 6:
                    tempTextBoxFC = textBoxHeatingValueWell7;
                    break;
                case 7:
                    tempTextBoxFC = textBoxHeatingValueWell8;
                    break;
               default:
                    break;
            }
            // Wells whose density type is index 1 or 2, or that have no selection (-1), skip the
            // check and pass.
            if (getSelectedDensity(tab) == 0)
            {
                decimal isMoreThanZero = 0;
                // A value fails only if the text is non-empty, parses as a decimal in the current
                // culture, and is zero or less. For example, "0" and "-5" fail, while "1000", ""
                // and "abc" pass this check.
                if (tempTextBoxFC.myText != string.Empty && decimal.TryParse(tempTextBoxFC.myText, out isMoreThanZero) && isMoreThanZero <= 0)
                {
                    System.Windows.MessageBox.Show("Heating value must be greater than zero!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    // Switching tabs here also moves the well-number combo box through
                    // tabControlWells_SelectionChanged.
                    tabControlWells.SelectedIndex = tab;
                    // Layout is updated right after the tab switch, so the box on the newly shown
                    // tab is laid out before setFocus and SelectAll run.
                    this.UpdateLayout();
                    tempTextBoxFC.setFocus();
                    // The whole bad value is selected so the user can type over it at once.
                    tempTextBoxFC.textBoxFC.SelectAll();
                    return false;
                }
            }
            return true;
        }
    }
}
