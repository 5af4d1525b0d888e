/*
 * Edits gas meter settings for up to eight wells, each on one tab of tabControlWells with its own
 * density calculation type, heating value and specific gravity boxes, plus shared base pressure,
 * base temperature, atmospheric pressure and dry-air density boxes. initializeForm builds the
 * combobox item lists, binds each control to a register through setElement, and then chooseTab
 * opens the tab named by WELL_NUMBER. The selected tab sets _selectedWell, which the density setup
 * button uses to choose a dialog and which setUserDefinedValues writes back as WELL_NUMBER. The
 * meter type is held in _tSWellMeterType and kept in step with comboBoxMeterType. On save it is
 * copied into the flow equation register and the meter type registers of wells 2 to 8.
 */
using Dynacom.Configure_Device.Meter_Configuration.DensityCalculationTypes;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// Interaction logic for TSGasMeterSettings.xaml
    /// </summary>
    public partial class TSGasMeterSettings : Dynacom.BasicClasses.WindowBase
    {
        /// <summary>
        /// Current meter type. refreshMeterType sets it from the combobox position and the meter
        /// types dialog can replace it; setWellMeterType writes it as a UInt16.
        /// </summary>
        private TSWellMeterType _tSWellMeterType;

        /// <summary>
        /// One-based well number of the selected tab, so tab index 0 is well 1. It starts at 1, and
        /// tabControlWells_SelectionChanged keeps it current.
        /// </summary>
        private int _selectedWell = 1;
        //-------------------------------------------------------------------------
        public TSGasMeterSettings(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            this.Owner = owner;
            InitializeComponent();
            // setForm receives the root grid declared in the XAML, so it has to run after
            // InitializeComponent has created windowGrid.
            setForm(windowGrid);
        }
        //-------------------------------------------------------------------------
        internal override void setUploadDownloadFC()
        {
            // Lists what this window exchanges with the device: the well number and flow equation
            // type registers on their own, then the M1 groups, the A and B groups of every well,
            // and METER_SETT_2.
            addRegister(RegisterNamesFC.WELL_NUMBER);
            addRegister(RegisterNamesFC.FLOW_EQ_TYPE);

            addGroup(GroupsFC.M1_DATA_A);
            addGroup(GroupsFC.M1_DATA_B);
            addGroup(GroupsFC.M1_DATA_C);

            // All eight wells' groups are added no matter which well is selected.
            addGroup(GroupsFC.WELL1_DATA_A);
            addGroup(GroupsFC.WELL2_DATA_A);
            addGroup(GroupsFC.WELL3_DATA_A);
            addGroup(GroupsFC.WELL4_DATA_A);
            addGroup(GroupsFC.WELL5_DATA_A);
            addGroup(GroupsFC.WELL6_DATA_A);
            addGroup(GroupsFC.WELL7_DATA_A);
            addGroup(GroupsFC.WELL8_DATA_A);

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
        //-------------------------------------------------------------------------
        bool _handleMeterTypeSelection = true;
        internal override void initializeForm(bool fill)
        {
            // clearElements runs on every call and the bindings below are made again each time,
            // while the item lists are only built when fill is true.
            clearElements();
            if (fill == true)
            {
                // The MyKey of each item equals its position, so SelectedValue and SelectedIndex
                // agree; refreshMeterType and getSelectedDensity read SelectedIndex.
                comboBoxMeterType.ItemsSource = ComboboxMeterType();
                comboBoxMeterType.DisplayMemberPath = "MyText";
                comboBoxMeterType.SelectedValuePath = "MyKey";

                // Each well combobox gets its own list instance from ComboboxDensityCalcType,
                // holding three items with keys 0 to 2.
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

            // Binds each combobox to its register; the well number in each register name matches
            // the combobox suffix.
            setElement(comboBoxMeterType, RegisterNamesFC.FLOW_EQ_TYPE);
            setElement(comboBoxDensityCalcTypeWell1, RegisterNamesFC.WELL1_DEN_CALC_TYPE);
            setElement(comboBoxDensityCalcTypeWell2, RegisterNamesFC.WELL2_DEN_CALC_TYPE);
            setElement(comboBoxDensityCalcTypeWell3, RegisterNamesFC.WELL3_DEN_CALC_TYPE);
            setElement(comboBoxDensityCalcTypeWell4, RegisterNamesFC.WELL4_DEN_CALC_TYPE);
            setElement(comboBoxDensityCalcTypeWell5, RegisterNamesFC.WELL5_DEN_CALC_TYPE);
            setElement(comboBoxDensityCalcTypeWell6, RegisterNamesFC.WELL6_DEN_CALC_TYPE);
            setElement(comboBoxDensityCalcTypeWell7, RegisterNamesFC.WELL7_DEN_CALC_TYPE);
            setElement(comboBoxDensityCalcTypeWell8, RegisterNamesFC.WELL8_DEN_CALC_TYPE);



            // The integer is the tab index that holds the box, which is the well number minus one.
            // For example, well 3 is on tab 2.
            setElement(tabControlWells, 0, textBoxHeatingValueWell1, RegisterNamesFC.WELL1_GAS_BTU_OVERR);
            setElement(tabControlWells, 1, textBoxHeatingValueWell2, RegisterNamesFC.WELL2_GAS_BTU_OVERR);
            setElement(tabControlWells, 2, textBoxHeatingValueWell3, RegisterNamesFC.WELL3_GAS_BTU_OVERR);
            setElement(tabControlWells, 3, textBoxHeatingValueWell4, RegisterNamesFC.WELL4_GAS_BTU_OVERR);
            setElement(tabControlWells, 4, textBoxHeatingValueWell5, RegisterNamesFC.WELL5_GAS_BTU_OVERR);
            setElement(tabControlWells, 5, textBoxHeatingValueWell6, RegisterNamesFC.WELL6_GAS_BTU_OVERR);
            setElement(tabControlWells, 6, textBoxHeatingValueWell7, RegisterNamesFC.WELL7_GAS_BTU_OVERR);
            setElement(tabControlWells, 7, textBoxHeatingValueWell8, RegisterNamesFC.WELL8_GAS_BTU_OVERR);

            setElement(tabControlWells, 0, textBoxSGWell1, RegisterNamesFC.WELL1_GAS_SG_OVERR);
            setElement(tabControlWells, 1, textBoxSGWell2, RegisterNamesFC.WELL2_GAS_SG_OVERR);
            setElement(tabControlWells, 2, textBoxSGWell3, RegisterNamesFC.WELL3_GAS_SG_OVERR);
            setElement(tabControlWells, 3, textBoxSGWell4, RegisterNamesFC.WELL4_GAS_SG_OVERR);
            setElement(tabControlWells, 4, textBoxSGWell5, RegisterNamesFC.WELL5_GAS_SG_OVERR);
            setElement(tabControlWells, 5, textBoxSGWell6, RegisterNamesFC.WELL6_GAS_SG_OVERR);
            setElement(tabControlWells, 6, textBoxSGWell7, RegisterNamesFC.WELL7_GAS_SG_OVERR);
            setElement(tabControlWells, 7, textBoxSGWell8, RegisterNamesFC.WELL8_GAS_SG_OVERR);

            // These four boxes sit outside the well tabs, so they are bound without a tab index.
            setElement(textBoxAtmosphericPressure, RegisterNamesFC.ATMOSPHER_PF);
            setElement(textBoxBasePressure, RegisterNamesFC.BASE_PRESSURE);
            setElement(textBoxBaseTemperature, RegisterNamesFC.BASE_TEMPERATURE);
            setElement(textBoxDensitiOfDryAirGas1, RegisterNamesFC.DENSITY_DRY_AIR);

            // Runs after the bindings so the tab shown matches WELL_NUMBER. Selecting a tab also
            // updates _selectedWell through the tab handler.
            chooseTab();
        }
        //-------------------------------------------------------------------------
        internal override void setUserDefinedValues()
        {
            // Writes the one-based well of the open tab into WELL_NUMBER; for example, tab index 4
            // writes 5. This value and the meter type registers are set before
            // base.setUserDefinedValues runs.
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL_NUMBER.ToString(), _selectedWell);
            setWellMeterType();
            base.setUserDefinedValues();
        }
        internal override bool checkUserDefined()
        {
            // Checks wells 1 to 8 in order and stops at the first failing heating value. The user
            // is therefore sent to the lowest-numbered bad well, and the base checks run only if
            // every well passes.
            for (int k = 1; k < 9; k++)
            {
                if (checkHeatingValue(k) == false) return false;
            }
            return base.checkUserDefined();
        }
        /// <summary>
        /// Fails only when the well uses density type 0, its heating value box is not empty, the
        /// text parses as a decimal, and that value is zero or less. For example, "-2" or "0"
        /// fails, while "" or "abc" passes this check.
        /// </summary>
        private bool checkHeatingValue(int tab)
        {
            Dynacom.BasicComponents.TextBoxFC textBoxFC = new BasicComponents.TextBoxFC();
            switch (tab)
            {
                case 1: textBoxFC = textBoxHeatingValueWell1; break;
                case 2: textBoxFC = textBoxHeatingValueWell2; break;
                case 3: textBoxFC = textBoxHeatingValueWell3; break;
                case 4: textBoxFC = textBoxHeatingValueWell4; break;
                case 5: textBoxFC = textBoxHeatingValueWell5; break;
                case 6: textBoxFC = textBoxHeatingValueWell6; break;
                case 7: textBoxFC = textBoxHeatingValueWell7; break;
                case 8: textBoxFC = textBoxHeatingValueWell8; break;
            }
            decimal myD = 0;
            if (getSelectedDensity(tab) == 0 && textBoxFC.myText != string.Empty && decimal.TryParse(textBoxFC.myText, out myD) == true && myD <= 0)
            {
                MessageBox.Show("Heating value must be greater than zero!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                // Opens the failing well's tab (well 3 is index 2) and updates the layout, so the
                // box on that tab can take focus and have its text selected.
                tabControlWells.SelectedIndex = tab - 1;
                this.UpdateLayout();
                textBoxFC.setFocus();
                textBoxFC.textBoxFC.SelectAll();
                return false;
            }
            return true;
        }
        private void setWellMeterType()
        {
            // Reads the combobox first so the value written reflects the current selection, unless
            // the guard flag is off.
            refreshMeterType();

            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), (System.UInt16)_tSWellMeterType);

            // The same meter type goes to the meter type registers of wells 2 to 8.
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL2_GAS_METER_TYPE.ToString(), (System.UInt16)_tSWellMeterType);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL3_GAS_METER_TYPE.ToString(), (System.UInt16)_tSWellMeterType);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL4_GAS_METER_TYPE.ToString(), (System.UInt16)_tSWellMeterType);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL5_GAS_METER_TYPE.ToString(), (System.UInt16)_tSWellMeterType);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL6_GAS_METER_TYPE.ToString(), (System.UInt16)_tSWellMeterType);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL7_GAS_METER_TYPE.ToString(), (System.UInt16)_tSWellMeterType);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL8_GAS_METER_TYPE.ToString(), (System.UInt16)_tSWellMeterType);

        }
        private void chooseTab()
        {
            // WELL_NUMBER is one-based, so subtracting 1 gives the tab index. A stored 0 wraps to
            // 65535 as a UInt16 and any value above 8 fails the range test, so either leaves the
            // current tab unchanged.
            UInt16 well = (UInt16)(_appConfig.getUInt16(RegisterNamesFC.WELL_NUMBER) - 1);
            if (well >= 0 && well < 8)
            {
                tabControlWells.SelectedIndex = well;
            }
        }
        //-------------------------------------------------------------------------
        private void myButtonMeterTypes_Click(object sender, RoutedEventArgs e)
        {
            // The dialog starts from the current meter type and well, and its choice replaces
            // _tSWellMeterType after it closes.
            MainMeterSettingsWindowTS mainMeterSettingsWindowTS = new MainMeterSettingsWindowTS(ref _appConfig, this.Owner, _tSWellMeterType,_selectedWell);
            mainMeterSettingsWindowTS.ShowDialog();
            _tSWellMeterType = mainMeterSettingsWindowTS.GetMeterType();
            // The flag stops the SelectionChanged handler from overwriting the dialog's choice
            // with the combobox index. refreshMeterType resets it to true itself, and the next
            // line resets it again for the case where the value does not change and no event
            // fires.
            _handleMeterTypeSelection = false;
            comboBoxMeterType.SelectedValue = (int)_tSWellMeterType;
            _handleMeterTypeSelection = true;
        }
        //-------------------------------------------------------------------------
        private void comboBoxMeterType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Every change to the combobox selection updates _tSWellMeterType at once through
            // refreshMeterType.
            refreshMeterType();
        }
        //-------------------------------------------------------------------------
        private void refreshMeterType()
        {
            // Skips the update when nothing is selected or the flag is off. Otherwise the cast
            // uses the position, so index 2 yields the meter type whose numeric value is 2.
            if (comboBoxMeterType.SelectedValue != null && _handleMeterTypeSelection == true)
            {
                _tSWellMeterType = (TSWellMeterType)comboBoxMeterType.SelectedIndex;
            }
            // Resetting here means the flag suppresses only one call.
            _handleMeterTypeSelection = true;
        }
        //-------------------------------------------------------------------------
        private void tabControlWells_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // No selected tab (-1) counts as well 1; otherwise the well is the index plus one, so
            // index 7 gives well 8.
            _selectedWell = (tabControlWells.SelectedIndex == -1 ? 1 : tabControlWells.SelectedIndex + 1);
        }
        //-------------------------------------------------------------------------
        private void myButtonDensityCalculationSetupWell_Click(object sender, RoutedEventArgs e)
        {
            // Chooses the dialog from the selected well's density type: 0 edits the heating value,
            // 1 the specific gravity, and 2 opens the detailed dialog. With no selection (-1), no
            // dialog opens.
            switch (getSelectedDensity(_selectedWell))
            {
                case 0:
                    // The dialog is seeded with the text of this window's heating value box for
                    // the same well.
                    AGA8G_Method_1 aga8G_Method_1Wnd = new AGA8G_Method_1(ref _appConfig, new MeterUnits(), false, this.Owner, _selectedWell);
                    switch (_selectedWell)
                    {
                        case 1: aga8G_Method_1Wnd.textBoxHeatingValue.myText = textBoxHeatingValueWell1.myText; break;
                        case 2: aga8G_Method_1Wnd.textBoxHeatingValue.myText = textBoxHeatingValueWell2.myText; break;
                        case 3: aga8G_Method_1Wnd.textBoxHeatingValue.myText = textBoxHeatingValueWell3.myText; break;
                        case 4: aga8G_Method_1Wnd.textBoxHeatingValue.myText = textBoxHeatingValueWell4.myText; break;
                        case 5: aga8G_Method_1Wnd.textBoxHeatingValue.myText = textBoxHeatingValueWell5.myText; break;
                        case 6: aga8G_Method_1Wnd.textBoxHeatingValue.myText = textBoxHeatingValueWell6.myText; break;
                        case 7: aga8G_Method_1Wnd.textBoxHeatingValue.myText = textBoxHeatingValueWell7.myText; break;
                        case 8: aga8G_Method_1Wnd.textBoxHeatingValue.myText = textBoxHeatingValueWell8.myText; break;
                    }
                    aga8G_Method_1Wnd.ShowDialog();
                    // Text is copied back only when the dialog reports OK or Download, so closing
                    // it any other way leaves this well's box unchanged.
                    if (aga8G_Method_1Wnd.OKbuttonIsPressed == true || aga8G_Method_1Wnd.DownloadbuttonIsPressed == true)
                    {
                        switch (_selectedWell)
                        {
                            case 1: textBoxHeatingValueWell1.myText = aga8G_Method_1Wnd.textBoxHeatingValue.myText; break;
                            case 2: textBoxHeatingValueWell2.myText = aga8G_Method_1Wnd.textBoxHeatingValue.myText; break;
                            case 3: textBoxHeatingValueWell3.myText = aga8G_Method_1Wnd.textBoxHeatingValue.myText; break;
                            case 4: textBoxHeatingValueWell4.myText = aga8G_Method_1Wnd.textBoxHeatingValue.myText; break;
                            case 5: textBoxHeatingValueWell5.myText = aga8G_Method_1Wnd.textBoxHeatingValue.myText; break;
                            case 6: textBoxHeatingValueWell6.myText = aga8G_Method_1Wnd.textBoxHeatingValue.myText; break;
                            case 7: textBoxHeatingValueWell7.myText = aga8G_Method_1Wnd.textBoxHeatingValue.myText; break;
                            case 8: textBoxHeatingValueWell8.myText = aga8G_Method_1Wnd.textBoxHeatingValue.myText; break;
                        }
                    }
                    break;
                case 1:
                    // Same exchange as the case above, but with the specific gravity box of the
                    // selected well.
                    AGA8G_Method_2 aga8G_Method_2Wnd = new AGA8G_Method_2(ref _appConfig, this.Owner, _selectedWell);
                    switch (_selectedWell)
                    {
                        case 1: aga8G_Method_2Wnd.textBoxSG.myText = textBoxSGWell1.myText; break;
                        case 2: aga8G_Method_2Wnd.textBoxSG.myText = textBoxSGWell2.myText; break;
                        case 3: aga8G_Method_2Wnd.textBoxSG.myText = textBoxSGWell3.myText; break;
                        case 4: aga8G_Method_2Wnd.textBoxSG.myText = textBoxSGWell4.myText; break;
                        case 5: aga8G_Method_2Wnd.textBoxSG.myText = textBoxSGWell5.myText; break;
                        case 6: aga8G_Method_2Wnd.textBoxSG.myText = textBoxSGWell6.myText; break;
                        case 7: aga8G_Method_2Wnd.textBoxSG.myText = textBoxSGWell7.myText; break;
                        case 8: aga8G_Method_2Wnd.textBoxSG.myText = textBoxSGWell8.myText; break;
                    }
                    aga8G_Method_2Wnd.ShowDialog();
                    if (aga8G_Method_2Wnd.OKbuttonIsPressed == true || aga8G_Method_2Wnd.DownloadbuttonIsPressed == true)
                    {
                        switch (_selectedWell)
                        {
                            case 1: textBoxSGWell1.myText = aga8G_Method_2Wnd.textBoxSG.myText; break;
                            case 2: textBoxSGWell2.myText = aga8G_Method_2Wnd.textBoxSG.myText; break;
                            case 3: textBoxSGWell3.myText = aga8G_Method_2Wnd.textBoxSG.myText; break;
                            case 4: textBoxSGWell4.myText = aga8G_Method_2Wnd.textBoxSG.myText; break;
                            case 5: textBoxSGWell5.myText = aga8G_Method_2Wnd.textBoxSG.myText; break;
                            case 6: textBoxSGWell6.myText = aga8G_Method_2Wnd.textBoxSG.myText; break;
                            case 7: textBoxSGWell7.myText = aga8G_Method_2Wnd.textBoxSG.myText; break;
                            case 8: textBoxSGWell8.myText = aga8G_Method_2Wnd.textBoxSG.myText; break;
                        }
                    }
                    break;
                case 2:
                    // The detailed dialog exchanges nothing with this window's boxes.
                    AGA8_Detailed aga8GDetailedWnd = new AGA8_Detailed(ref _appConfig, this.Owner, _selectedWell);
                    aga8GDetailedWnd.ShowDialog();
                    break;
            }
        }
        //-------------------------------------------------------------------------
        private int getSelectedDensity(int wellNumber)
        {
            // Returns 1 for a well number outside 1 to 8. Otherwise it returns that combobox's
            // SelectedIndex, which is -1 when nothing is selected and so matches no density case.
            int retVal = 1;
            switch (wellNumber)
            {
                case 1: retVal = comboBoxDensityCalcTypeWell1.SelectedIndex; break;
                case 2: retVal = comboBoxDensityCalcTypeWell2.SelectedIndex; break;
                case 3: retVal = comboBoxDensityCalcTypeWell3.SelectedIndex; break;
                case 4: retVal = comboBoxDensityCalcTypeWell4.SelectedIndex; break;
                case 5: retVal = comboBoxDensityCalcTypeWell5.SelectedIndex; break;
                case 6: retVal = comboBoxDensityCalcTypeWell6.SelectedIndex; break;
                case 7: retVal = comboBoxDensityCalcTypeWell7.SelectedIndex; break;
                case 8: retVal = comboBoxDensityCalcTypeWell8.SelectedIndex; break;
            }
            return retVal;
        }
        //-------------------------------------------------------------------------
        public List<ComboboxObject> ComboboxDensityCalcType()
        {
            // Keys equal positions 0 to 2. getSelectedDensity returns SelectedIndex, and both the
            // density button and checkHeatingValue compare it with these numbers, so reordering
            // the items would change which dialog or check applies.
            List<ComboboxObject> comboboxObjectList = new List<ComboboxObject>();
            comboboxObjectList.Clear();
            comboboxObjectList.Add(new ComboboxObject() { MyText = "0 - AGA8 Gross 1", MyKey = 0 });
            comboboxObjectList.Add(new ComboboxObject() { MyText = "1 - AGA8 Gross 2", MyKey = 1 });
            comboboxObjectList.Add(new ComboboxObject() { MyText = "2 - AGA8 Detail", MyKey = 2 });
            return comboboxObjectList;
        }
        public List<ComboboxObject> ComboboxMeterType()
        {
            // Keys equal positions 0 to 2 because refreshMeterType casts SelectedIndex while
            // myButtonMeterTypes_Click sets SelectedValue. The two refer to the same item only
            // while each key matches its position.
            List<ComboboxObject> comboboxObjectList = new List<ComboboxObject>();
            comboboxObjectList.Clear();
            comboboxObjectList.Add(new ComboboxObject() { MyText = "0 - Orifice", MyKey = 0 });
            comboboxObjectList.Add(new ComboboxObject() { MyText = "1 - Wedge", MyKey = 1 });
            comboboxObjectList.Add(new ComboboxObject() { MyText = "2 - Smart Cone", MyKey = 2 });
            return comboboxObjectList;
        }
        //-------------------------------------------------------------------------
    }
}
