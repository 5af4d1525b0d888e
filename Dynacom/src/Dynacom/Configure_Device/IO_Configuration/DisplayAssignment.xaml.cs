/*
 * Edits what a device display shows. Twelve text-screen slots and six graphic-screen slots are
 * combo boxes whose selected key is bound to a register, next to a screen delay value, a
 * Standard/Thousands flow-unit choice and four maximum-value fields. The base window's overrides
 * split the work: setUploadDownloadFC names the register groups, initializeForm fills the item
 * lists and binds every control, and setUserDefinedValues derives one in-use flag per display row
 * from the current selections. The text lists are picked per flow computer model, while one
 * graphic list serves every model. setUnits rebuilds the maximum-value labels from the unit
 * registers and runs again after a radio switch or after the units dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Dynacom.BasicClasses;
using Dynacom.BasicComponents;
using Dynacom.Configure_Device.Meter_Configuration;
using Dynacom.MyControls;

namespace Dynacom.Configure_Device.IO_Configuration
{
    /// <summary>
    /// Interaction logic for DisplayAssignment.xaml
    /// </summary>
    public partial class DisplayAssignment : WindowBase
    {
        /// <summary>
        /// Opens on the text tab with focus in the first text slot. FLOW_PRO has the graphic tab
        /// disabled.
        /// </summary>
        public DisplayAssignment(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            // Must come first. It creates windowGrid, myComboBox0, the tab control and every other
            // named control used below, and those fields stay null until it has run.
            InitializeComponent();

            // Hands the root grid of this window to the base class. It runs right after the
            // controls exist and before any focus or tab changes are made.
            this.setForm(this.windowGrid);
            // Stores the help page file name in the base field _helpID, with its space and
            // extension exactly as written.
            this._helpID = "Display Assignment.htm";
            // Clears any focus left from the owner window, then places keyboard and logical focus
            // on box 0.
            Keyboard.ClearFocus();
            Keyboard.Focus(myComboBox0);
            // Logical focus is kept per focus scope, so setting it on the window as well as the
            // keyboard lets WPF return focus to box 0 when the window is activated again.
            FocusManager.SetFocusedElement(this, myComboBox0);
            // Disabling graphicScreenSelections does not leave out the six graphic boxes.
            // initializeForm still fills and binds them, and setUserDefinedValues still reads them
            // to write DISPLAY_ASSIGNMENT_04..06.
            if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                this.graphicScreenSelections.IsEnabled = false;
            }
        }

        /// <summary>
        /// The same setup as the other constructor, but it can open on the graphic tab. The
        /// FLOW_PRO check comes after the tab choice, so for that model the text tab always wins,
        /// even when graphicScreenFirst is true.
        /// </summary>
        public DisplayAssignment(ref AppConfig appConfig, Window owner, bool graphicScreenFirst)
            : base(ref appConfig, owner)
        {
            InitializeComponent();

            this.setForm(this.windowGrid);
            this._helpID = "Display Assignment.htm";
            Keyboard.ClearFocus();
            Keyboard.Focus(myComboBox0);
            FocusManager.SetFocusedElement(this, myComboBox0);
            // graphicScreenFirst only changes the starting tab. Keyboard and logical focus were
            // already put on box 0, which belongs to the text slots.
            if (graphicScreenFirst)
            {
                // Index 1 is the second tab of tabControlScreenSelection. Index 0 is the text tab,
                // which the FLOW_PRO branch below switches back to.
                this.tabControlScreenSelection.SelectedIndex = 1;
            }
            if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                // Switches back to the text tab before disabling the graphic tab, so the window
                // does not open showing a disabled tab.
                this.tabControlScreenSelection.SelectedIndex = 0;
                this.graphicScreenSelections.IsEnabled = false;
            }
        }

        /// <summary>
        /// Register groups read from and written to the device for this window. They cover the
        /// maximum values, the display in-use flags, the text screen slots and the unit registers
        /// that the labels depend on.
        /// </summary>
        internal override void setUploadDownloadFC()
        {
            this.addGroup(GroupsFC.DISPLAY_MAX_VALUES);
            this.addGroup(GroupsFC.DISPLAY_ASSIGNMENT);
            this.addGroup(GroupsFC.TEXT_SCREEN_SELECTIONS);
            this.addGroup(GroupsFC.UNITS);
        }

        /// <summary>
        /// Binds every control on the form to its device register. When fill is true, the combo box
        /// item lists are built first. The binding pass always runs, so it also refreshes the
        /// values shown without rebuilding the lists.
        /// </summary>
        internal override void initializeForm(bool fill)
        {
            // With fill false only the binding loop runs, so the ItemsSource lists from an earlier
            // call are kept. Calling with false before any call with true binds boxes that have no
            // items, so no stored key can match an entry.
            if (fill)
            {
                // Boxes myComboBox0..17 are found by name. Each name must exist in the XAML, or
                // FindName returns null and the next line throws. Boxes 0-11 are text screen slots
                // and 12-17 are graphic screen slots.
                for (int i = 0; i < 18; i++)
                {
                    string name = "myComboBox" + i.ToString();
                    MyComboBox comboBox = (MyComboBox)this.FindName(name);
                    if (i < 12)
                    {
                        // The text list depends on the connected flow computer model. It must be
                        // set before setElement, so the stored key can match an item through
                        // SelectedValuePath.
                        comboBox.ItemsSource = ComboBoxsTextScreenSelections();
                    }
                    else
                    {
                        // Each box gets a new list of its own, so a fill pass builds the text list
                        // twelve times and the graphic list six times. No two boxes share a list
                        // instance.
                        comboBox.ItemsSource = ComboBoxsGraphicScreenSelections();
                    }
                    // Items show MyText, and the selected MyKey is the value stored to the device
                    // register.
                    comboBox.DisplayMemberPath = "MyText";
                    // SelectedValue then returns the MyKey of the chosen item.
                    // setUserDefinedValues converts exactly that value to decide whether a row is
                    // in use.
                    comboBox.SelectedValuePath = "MyKey";
                }
            }
            // Uses the same 0-11 text and 12-17 graphic split as the fill loop. Changing the
            // number of boxes means changing both loops here and the row loops in
            // setUserDefinedValues.
            for (int i = 0; i < 18; i++)
            {
                string name = "myComboBox" + i.ToString();
                MyComboBox comboBox = (MyComboBox)this.FindName(name);
                if (i < 12)
                {
                    // Text boxes map one to one onto TEXT_SCREEN_SELECTIONS_00..11. The format
                    // "00" pads to two digits, so box 3 becomes "_03".
                    string nameFC = "TEXT_SCREEN_SELECTIONS_" + i.ToString("00");
                    // For example, box 11 binds to TEXT_SCREEN_SELECTIONS_11, the last text
                    // register, and box 0 binds to TEXT_SCREEN_SELECTIONS_00.
                    this.setElement(comboBox, nameFC);
                }
                else
                {
                    // Graphic numbering starts at 01: box 12 maps to GRAPHIC_SCREEN_SELECTIONS_01
                    // and box 17 to _06.
                    string nameFC = "GRAPHIC_SCREEN_SELECTIONS_" + (i - 11).ToString("00");
                    this.setElement(comboBox, nameFC);
                }
            }
            // The delay, the units choice and the maximum values are bound through RegisterNamesFC
            // constants rather than names built from the loop index.
            this.setElement(this.textBoxScreenDelay, RegisterNamesFC.DISPLAY_DELAY);
            // Only the Thousands button is bound to DISPLAY_UNITS. Standard is then set as its
            // opposite. If IsChecked is null, negating it also gives null.
            this.setElement(this.myRadioButtonMMCF, RegisterNamesFC.DISPLAY_UNITS);
            // These four boxes hold the maximum values. Their captions come from setUnits, not
            // from these bindings, so the caption units change without changing the stored
            // numbers.
            this.setElement(this.textBoxFCDP, RegisterNamesFC.DISPLAY_MAX_VALUE_DP);
            this.setElement(this.textBoxFCPress, RegisterNamesFC.DISPLAY_MAX_VALUE_PF);
            this.setElement(this.textBoxFCTemp, RegisterNamesFC.DISPLAY_MAX_VALUE_TF);
            this.setElement(this.textBoxFCNet, RegisterNamesFC.DISPLAY_MAX_VALUE_FL);
            // Reads the Thousands button after its binding, so Standard reflects the loaded
            // register value. If this line moved above that binding, it would copy whatever the
            // Thousands button held before the load.
            this.myRadioButtonMCF.IsChecked = !this.myRadioButtonMMCF.IsChecked;
            // Runs after the radio buttons are set, so the flow label uses the loaded
            // Standard/Thousands choice.
            this.setUnits();
        }

        /// <summary>
        /// Writes one in-use flag per display row to the device table from the current combo box
        /// choices. A row counts as in use as soon as any of its boxes holds a non-zero key. A row
        /// with every box on "0 - None", or with nothing selected, is written as 0.
        /// </summary>
        internal override void setUserDefinedValues()
        {
            // Index of the first combo box in the current text row. Text rows are boxes 0-3, 4-7
            // and 8-11, matching the 4-column grid on the Text Screen Selections tab.
            int numberComboBox = 0;
            // All three rows are always written, with either the row number or 0. This clears a
            // flag that was set earlier once every box in the row is emptied or set back to None.
            for (int row = 0; row < 3; row++)
            {
                // Reset at the start of each row, so a row that is in use does not mark the next
                // row as in use too.
                int isAssigned = 0;
                for (int comboNo = 0; comboNo < 4; comboNo++)
                {
                    // The box index is the row start plus the column. For example, row 1, column 2
                    // gives 4 + 2 = 6, so myComboBox6 is read.
                    string name = "myComboBox" + (numberComboBox + comboNo).ToString();
                    MyComboBox comboBox = (MyComboBox)this.FindName(name);
                    // Convert.ToUInt16 turns a null SelectedValue into 0, so an empty box counts
                    // the same as "0 - None". Every list key, up to 444, fits in a UInt16.
                    if (Convert.ToUInt16(comboBox.SelectedValue) != 0)
                    {
                        isAssigned = 1;
                        // One non-zero box is enough to mark the row, so the remaining boxes in
                        // the row are not checked.
                        break;
                    }
                }
                if (isAssigned != 0)
                {
                    // Text rows go to DISPLAY_ASSIGNMENT_01..03, and the value written is the row
                    // number 1..3. For example, a value in box 5 (row 1) writes 2 to
                    // DISPLAY_ASSIGNMENT_02.
                    _appConfig.modbusTableFunctions.setElementValue("DISPLAY_ASSIGNMENT_" + (row + 1).ToString("00"), row + 1);
                }
                else
                {
                    _appConfig.modbusTableFunctions.setElementValue("DISPLAY_ASSIGNMENT_" + (row + 1).ToString("00"), 0);
                }
                // Moves to the first box of the next row: 4 after row 0 and 8 after row 1. The
                // value set after row 2 is never read.
                numberComboBox = ((row == 0) ? 4 : 8);
            }
            // Graphic rows hold 2 boxes each. The offset is relative to box 12, so the rows are
            // boxes 12-13, 14-15 and 16-17, matching the 2-column grid on the graphic tab.
            numberComboBox = 0;
            // Same scheme as the text rows, with three rows of two boxes each. The flags go to the
            // second half of the DISPLAY_ASSIGNMENT table.
            for (int row = 0; row < 3; row++)
            {
                int isAssigned = 0;
                for (int comboNo = 0; comboNo < 2; comboNo++)
                {
                    // For example, row 2, column 1 gives 12 + 4 + 1 = 17, the last graphic box.
                    // Row 0, column 0 gives box 12.
                    string name = "myComboBox" + (12 + numberComboBox + comboNo).ToString();
                    MyComboBox comboBox = (MyComboBox)this.FindName(name);
                    // The same null-to-0 rule applies, so an empty graphic box counts as None.
                    // Graphic keys go no higher than 38, which also fits an unsigned 16-bit value.
                    if (Convert.ToUInt16(comboBox.SelectedValue) != 0)
                    {
                        isAssigned = 1;
                        break;
                    }
                }
                if (isAssigned != 0)
                {
                    // Graphic rows go to DISPLAY_ASSIGNMENT_04..06, but the value written is still
                    // 1..3, not 4..6. For example, a value in box 16 writes 3 to
                    // DISPLAY_ASSIGNMENT_06.
                    _appConfig.modbusTableFunctions.setElementValue("DISPLAY_ASSIGNMENT_" + (row + 4).ToString("00"), row + 1);
                }
                else
                {
                    // Written as 0 when both boxes of this graphic row are None or have nothing
                    // selected, so the row's flag is cleared.
                    _appConfig.modbusTableFunctions.setElementValue("DISPLAY_ASSIGNMENT_" + (row + 4).ToString("00"), 0);
                }
                // Offset for the next graphic row: 2 after row 0 and 4 after row 1, so 12+2=14 and
                // 12+4=16.
                numberComboBox = ((row == 0) ? 2 : 4);
            }
        }

        /// <summary>
        /// Rebuilds the four maximum-value labels from the device unit registers and the
        /// Standard/Thousands choice. It only changes label text, not any stored value.
        /// </summary>
        private void setUnits()
        {
            // Each unit string starts empty and the branches below fill it. units_NetFlow stays
            // empty when FLOW_UNITS matches none of its cases.
            string units_DP = "";
            string units_Pres = "";
            string units_Temp = "";
            string units_NetFlow = "";
            // The flow label is always per day. No register read in this method changes that part
            // of the text.
            string units_daily = "Day";
            // US_OR_METRIC 0 selects fixed US units. Any other value takes the metric branch,
            // where DP and pressure units come from their own registers.
            if (_appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)Meter_Configuration.MeterDrawings.MeasurementSystem.US_CUSTOMARY)
            {
                // US units are fixed text, so DP_UNITS and PRESSURE_UNITS are not read at all in
                // this branch, whatever they hold.
                units_DP = "(Inches)";
                units_Pres = "(PSIG)";
                units_Temp = "(°F)";
            }
            else
            {
                // DP_UNITS 0 gives mBar. Any non-zero value gives KPa.
                if (_appConfig.getUInt16(RegisterNamesFC.DP_UNITS) == (ushort)Meter_Configuration.MeterDrawings.DPUnits.MBAR)
                {
                    units_DP = "(mBar)";
                }
                else
                {
                    units_DP = "(KPa)";
                }
                // The pressure unit code from PRESSURE_UNITS is read as an unsigned 16-bit value,
                // so it can never be negative here.
                switch (_appConfig.getUInt16(RegisterNamesFC.PRESSURE_UNITS))
                {
                    case 1:
                        units_Pres = "(Kg/cm²)";
                        break;
                    case 2:
                        units_Pres = "(KPa)";
                        break;
                    // Codes other than 1 and 2, including 0 and unknown values, show Bar.
                    default:
                    // In C#, default may share a section with case 0, and the order of the labels
                    // inside the section makes no difference.
                    case 0:
                        units_Pres = "(Bar)";
                        break;
                }
                // Metric always shows Celsius, and this method reads no register to choose the
                // temperature unit.
                units_Temp = "(°C)";
            }
            // FLOW_UNITS codes 0-4 each have a base unit. Thousands adds a prefix: for example,
            // code 2 with Thousands gives "MCF", and code 0 gives "MMCF". Any other code leaves
            // the unit empty, so the label reads "Standard Net Flow (/Day)".
            short flowUnits = _appConfig.getInt16(RegisterNamesFC.FLOW_UNITS);
            // FLOW_UNITS is read as a signed 16-bit value, unlike the other unit registers. A
            // negative value matches no case and leaves the flow unit empty.
            switch(flowUnits)
            {
                case 0:
                    // The prefix is added only when Thousands is checked. If IsChecked is false or
                    // null, the base unit is used.
                    units_NetFlow = (this.myRadioButtonMMCF.IsChecked.GetValueOrDefault() && this.myRadioButtonMMCF.IsChecked.HasValue ? "M" : "") + "MCF";
                break;    
                case 1:
                    // Code 1 gives "KKM3" when Thousands is checked and "KM3" otherwise, because
                    // the prefix is put in front of the whole base unit.
                    units_NetFlow = (this.myRadioButtonMMCF.IsChecked.GetValueOrDefault() && this.myRadioButtonMMCF.IsChecked.HasValue ? "K" : "") + "KM3";
                break;
                case 2:
                    // Code 2 gives "MCF" when Thousands is checked and "CF" with Standard.
                    units_NetFlow = (this.myRadioButtonMMCF.IsChecked.GetValueOrDefault() && this.myRadioButtonMMCF.IsChecked.HasValue ? "M" : "") + "CF";
                break;
                case 3:
                    // Code 3 gives "KM3" when Thousands is checked and "M3" with Standard.
                    units_NetFlow = (this.myRadioButtonMMCF.IsChecked.GetValueOrDefault() && this.myRadioButtonMMCF.IsChecked.HasValue ? "K" : "") + "M3";
                break;
                case 4:
                    // Code 4 gives "KBBL" when Thousands is checked and "BBL" with Standard.
                    units_NetFlow = (this.myRadioButtonMMCF.IsChecked.GetValueOrDefault() && this.myRadioButtonMMCF.IsChecked.HasValue ? "K" : "") + "BBL";
                break;
        }
            // All four labels are overwritten on every call, so they follow the latest register
            // values. The unit text already has its parentheses, so US units give "DP (Inches)".
            this.myLabelDP.Content = "DP " + units_DP;
            this.myLabelPressure.Content = "Press. " + units_Pres;
            this.myLabelTemperature.Content = "Temp. " + units_Temp;
            // For example, FLOW_UNITS 0 with Standard checked gives "Standard Net Flow (MCF/Day)",
            // and with Thousands checked it gives "Standard Net Flow (MMCF/Day)".
            this.myLabelNet.Content = "Standard Net Flow (" + units_NetFlow + "/" + units_daily + ")";
        }

        /// <summary>
        /// Opens the units dialog modally. The labels are refreshed only after it closes, so they
        /// show any units changed there.
        /// </summary>
        private void buttonSetUnits_Click(object sender, RoutedEventArgs e)
        {
            // The config field is passed by reference, so the dialog can change its contents or
            // replace the object held in _appConfig. The lines after ShowDialog see either change.
            UnitsForm dialog = new UnitsForm(ref this._appConfig, this);
            // ShowDialog blocks this handler until the units dialog closes. This is what lets the
            // next lines read the unit registers as the dialog left them.
            dialog.ShowDialog();
            this.setUnits();
            // Runs after the dialog closes, using the unit settings as they are at that point.
            DefaultValues.setDefaultValues(_appConfig);
        }

        /// <summary>
        /// Picks the text screen list for the model. ECHART_PLUS, FLOW_PRO and any model not listed
        /// share the EPlus list.
        /// </summary>
        public List<ComboboxObject> ComboBoxsTextScreenSelections()
        {
            // Switches on the model stored in the config. The chosen builder creates a new list on
            // each call and caches nothing.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ELITE:
                    return ComboBoxsTextScreenSelectionsELite();
                case FlowComputer.ECHART:
                    return ComboBoxsTextScreenSelectionsEChart();
                case FlowComputer.ELITE_EXP:
                    return ComboBoxsTextScreenSelectionsELiteExp();

                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                default:
                    return ComboBoxsTextScreenSelectionsEPlus();
            }
        }
        /// <summary>
        /// EPlus text screen choices. The keys are the codes written to the device, not list
        /// positions. They skip 78-79, 81-97 and 100-442, and the number in each label repeats its
        /// key.
        /// </summary>
        public List<ComboboxObject> ComboBoxsTextScreenSelectionsEPlus()
        {
            // A new list on each call, so every combo box owns its items and no list is shared
            // between boxes.
            List<ComboboxObject> comboBoxLst = new List<ComboboxObject>();
            comboBoxLst.Clear();
            // Key 0 is the None entry and comes first in every text list. setUserDefinedValues
            // treats a 0 key as an unused slot when it sets the row flags.
            comboBoxLst.Add(new ComboboxObject { MyText = "0 - None", MyKey = 0 });
            comboBoxLst.Add(new ComboboxObject { MyText = "1 - Gross Flow", MyKey = 1 });
            comboBoxLst.Add(new ComboboxObject { MyText = "2 - Net Flow", MyKey = 2 });
            comboBoxLst.Add(new ComboboxObject { MyText = "3 - Mass Flow", MyKey = 3 });
            comboBoxLst.Add(new ComboboxObject { MyText = "4 - Energy Flow", MyKey = 4 });
            comboBoxLst.Add(new ComboboxObject { MyText = "5 - Gross Daily Total", MyKey = 5 });
            comboBoxLst.Add(new ComboboxObject { MyText = "6 - Net Daily Total", MyKey = 6 });
            comboBoxLst.Add(new ComboboxObject { MyText = "7 - Mass Daily Total", MyKey = 7 });
            comboBoxLst.Add(new ComboboxObject { MyText = "8 - Energy Daily Total", MyKey = 8 });
            comboBoxLst.Add(new ComboboxObject { MyText = "9 - Cumulative Gross  Total", MyKey = 9 });
            comboBoxLst.Add(new ComboboxObject { MyText = "10 - Cumulative Net Total", MyKey = 10 });
            comboBoxLst.Add(new ComboboxObject { MyText = "11 - Cumulative Mass Total", MyKey = 11 });
            comboBoxLst.Add(new ComboboxObject { MyText = "12 - Cumulative Energy Total", MyKey = 12 });
            comboBoxLst.Add(new ComboboxObject { MyText = "13 - Gross Monthly Total", MyKey = 13 });
            comboBoxLst.Add(new ComboboxObject { MyText = "14 - Net Monthly Total", MyKey = 14 });
            comboBoxLst.Add(new ComboboxObject { MyText = "15 - Mass Monthly Total", MyKey = 15 });
            comboBoxLst.Add(new ComboboxObject { MyText = "16 - Energy Monthly Total", MyKey = 16 });
            comboBoxLst.Add(new ComboboxObject { MyText = "17 - DP", MyKey = 17 });
            comboBoxLst.Add(new ComboboxObject { MyText = "18 - Temperature", MyKey = 18 });
            comboBoxLst.Add(new ComboboxObject { MyText = "19 - Pressure", MyKey = 19 });
            comboBoxLst.Add(new ComboboxObject { MyText = "20 - Density", MyKey = 20 });
            comboBoxLst.Add(new ComboboxObject { MyText = "21 - SG", MyKey = 21 });
            comboBoxLst.Add(new ComboboxObject { MyText = "22 - CO2", MyKey = 22 });
            comboBoxLst.Add(new ComboboxObject { MyText = "23 - N2", MyKey = 23 });
            comboBoxLst.Add(new ComboboxObject { MyText = "24 - Heating Value", MyKey = 24 });
            comboBoxLst.Add(new ComboboxObject { MyText = "25 - Meter ID", MyKey = 25 });
            comboBoxLst.Add(new ComboboxObject { MyText = "26 - Orifice/K.F.", MyKey = 26 });
            comboBoxLst.Add(new ComboboxObject { MyText = "27 - Pipe/M.F.", MyKey = 27 });
            comboBoxLst.Add(new ComboboxObject { MyText = "28 - PID Flow", MyKey = 28 });
            comboBoxLst.Add(new ComboboxObject { MyText = "29 - PID Pressure", MyKey = 29 });
            comboBoxLst.Add(new ComboboxObject { MyText = "30 - PID Output", MyKey = 30 });
            comboBoxLst.Add(new ComboboxObject { MyText = "31 - Date", MyKey = 31 });
            comboBoxLst.Add(new ComboboxObject { MyText = "32 - Time", MyKey = 32 });
            comboBoxLst.Add(new ComboboxObject { MyText = "33 - Alarms ", MyKey = 33 });
            comboBoxLst.Add(new ComboboxObject { MyText = "34 - Aux. Meter 2 Gross Flow Rate", MyKey = 34 });
            comboBoxLst.Add(new ComboboxObject { MyText = "35 - Aux. Meter 2 Gross Day Total", MyKey = 35 });
            comboBoxLst.Add(new ComboboxObject { MyText = "36 - Aux. Meter 2 Gross Cumulative Total", MyKey = 36 });
            comboBoxLst.Add(new ComboboxObject { MyText = "37 - Aux. Meter 2 Gross Month Total", MyKey = 37 });
            comboBoxLst.Add(new ComboboxObject { MyText = "38 - Aux. Meter 2 Previous Day Gross", MyKey = 38 });
            comboBoxLst.Add(new ComboboxObject { MyText = "39 - Aux. 2 Yesterday Cum. Gross Total", MyKey = 39 });
            comboBoxLst.Add(new ComboboxObject { MyText = "40 - BS&W", MyKey = 40 });
            comboBoxLst.Add(new ComboboxObject { MyText = "41 - Previous Daily Gross", MyKey = 41 });
            comboBoxLst.Add(new ComboboxObject { MyText = "42 - Previous Daily Net", MyKey = 42 });
            comboBoxLst.Add(new ComboboxObject { MyText = "43 - Previous Daily Mass", MyKey = 43 });
            comboBoxLst.Add(new ComboboxObject { MyText = "44 - Previous Daily Energy", MyKey = 44 });
            comboBoxLst.Add(new ComboboxObject { MyText = "45 - Previous Daily Cumulative Gross", MyKey = 45 });
            comboBoxLst.Add(new ComboboxObject { MyText = "46 - Previous Daily Cumulative Net", MyKey = 46 });
            comboBoxLst.Add(new ComboboxObject { MyText = "47 - Previous Daily Cumulative Mass", MyKey = 47 });
            comboBoxLst.Add(new ComboboxObject { MyText = "48 - Previous Daily Cumulative Energy", MyKey = 48 });
            comboBoxLst.Add(new ComboboxObject { MyText = "49 - Previous Daily FWA DP", MyKey = 49 });
            comboBoxLst.Add(new ComboboxObject { MyText = "50 - Previous Daily FWA Temperature", MyKey = 50 });
            comboBoxLst.Add(new ComboboxObject { MyText = "51 - Previous Daily FWA Pressure ", MyKey = 51 });
            comboBoxLst.Add(new ComboboxObject { MyText = "52 - Previous Daily FWA SG", MyKey = 52 });
            comboBoxLst.Add(new ComboboxObject { MyText = "53 - Aux. Meter 1 Gross Flow Rate", MyKey = 53 });
            comboBoxLst.Add(new ComboboxObject { MyText = "54 - Aux. Meter 1 Gross Day Total", MyKey = 54 });
            comboBoxLst.Add(new ComboboxObject { MyText = "55 - Aux. Meter 1 Gross Cumulative Total", MyKey = 55 });
            comboBoxLst.Add(new ComboboxObject { MyText = "56 - Aux. Meter 1 Gross Month Total", MyKey = 56 });
            comboBoxLst.Add(new ComboboxObject { MyText = "57 - Aux. Meter 1 Previous Day Gross", MyKey = 57 });
            comboBoxLst.Add(new ComboboxObject { MyText = "58 - Aux. 1 Yesterday Cum. Gross Total", MyKey = 58 });
            comboBoxLst.Add(new ComboboxObject { MyText = "59 - Aux. Meter 1 K Factor", MyKey = 59 });
            comboBoxLst.Add(new ComboboxObject { MyText = "60 - Aux. Meter 2 K Factor", MyKey = 60 });
            comboBoxLst.Add(new ComboboxObject { MyText = "61 - Program Variable 1", MyKey = 61 });
            comboBoxLst.Add(new ComboboxObject { MyText = "62 - Program Variable 2", MyKey = 62 });
            comboBoxLst.Add(new ComboboxObject { MyText = "63 - Program Variable 3", MyKey = 63 });
            comboBoxLst.Add(new ComboboxObject { MyText = "64 - Program Variable 4", MyKey = 64 });
            comboBoxLst.Add(new ComboboxObject { MyText = "65 - Program Variable 5", MyKey = 65 });
            comboBoxLst.Add(new ComboboxObject { MyText = "66 - Program Variable 6", MyKey = 66 });
            comboBoxLst.Add(new ComboboxObject { MyText = "67 - Program Variable 7", MyKey = 67 });
            comboBoxLst.Add(new ComboboxObject { MyText = "68 - Program Variable 8", MyKey = 68 });
            comboBoxLst.Add(new ComboboxObject { MyText = "69 - Enclosure Temperature", MyKey = 69 });
            comboBoxLst.Add(new ComboboxObject { MyText = "70 - Battery Voltage", MyKey = 70 });
            comboBoxLst.Add(new ComboboxObject { MyText = "71 - Spare Input 1", MyKey = 71 });
            comboBoxLst.Add(new ComboboxObject { MyText = "72 - Spare Input 2", MyKey = 72 });
            comboBoxLst.Add(new ComboboxObject { MyText = "73 - Spare Input 3", MyKey = 73 });
            comboBoxLst.Add(new ComboboxObject { MyText = "74 - Spare Input 4", MyKey = 74 });
            comboBoxLst.Add(new ComboboxObject { MyText = "75 - Plunger Curr. Stage", MyKey = 75 });
            comboBoxLst.Add(new ComboboxObject { MyText = "76 - Plunger Last Travel Time", MyKey = 76 });
            comboBoxLst.Add(new ComboboxObject { MyText = "77 - Plunger Stage Time Left", MyKey = 77 });
            // Key 80 is BLM Screen in this list, while Elite Exp uses 80 for Alarms and EChart
            // puts BLM Screen at 34.
            comboBoxLst.Add(new ComboboxObject { MyText = "80 - BLM Screen", MyKey = 80 });
            // Keys 98, 99, 443 and 444 appear with the same text at the end of all four text
            // lists.
            comboBoxLst.Add(new ComboboxObject { MyText = "98 - Firmware Version", MyKey = 98 });
            comboBoxLst.Add(new ComboboxObject { MyText = "99 - Flow Computer Type", MyKey = 99 });
            comboBoxLst.Add(new ComboboxObject { MyText = "443 - Main Comm. Port/Bluetooth Setting", MyKey = 443 });
            comboBoxLst.Add(new ComboboxObject { MyText = "444 - Factory Test", MyKey = 444 });
            // Returned to ComboBoxsTextScreenSelections. initializeForm then assigns it as
            // ItemsSource to one text box.
            return comboBoxLst;
        }
         /// <summary>
         /// Elite Exp text screen choices. The same key can mean something different here than in
         /// the other lists, for example key 28 is Spare Input 1 here but PID Flow in EPlus. Keys
         /// must match this model's codes.
         /// </summary>
         public List<ComboboxObject> ComboBoxsTextScreenSelectionsELiteExp()
        {
            List<ComboboxObject> comboBoxLst = new List<ComboboxObject>();
            comboBoxLst.Clear();
            comboBoxLst.Add(new ComboboxObject { MyText = "0 - None", MyKey = 0 });
            comboBoxLst.Add(new ComboboxObject { MyText = "1 - Gross Flow", MyKey = 1 });
            comboBoxLst.Add(new ComboboxObject { MyText = "2 - Net Flow", MyKey = 2 });
            comboBoxLst.Add(new ComboboxObject { MyText = "3 - Mass Flow", MyKey = 3 });
            comboBoxLst.Add(new ComboboxObject { MyText = "4 - Energy Flow", MyKey = 4 });
            comboBoxLst.Add(new ComboboxObject { MyText = "5 - Gross Daily Total", MyKey = 5 });
            comboBoxLst.Add(new ComboboxObject { MyText = "6 - Net Daily Total", MyKey = 6 });
            comboBoxLst.Add(new ComboboxObject { MyText = "7 - Mass Daily Total", MyKey = 7 });
            comboBoxLst.Add(new ComboboxObject { MyText = "8 - Energy Daily Total", MyKey = 8 });
            comboBoxLst.Add(new ComboboxObject { MyText = "9 - Cumulative Gross Total", MyKey = 9 });
            comboBoxLst.Add(new ComboboxObject { MyText = "10 - Cumulative Net Total", MyKey = 10 });
            comboBoxLst.Add(new ComboboxObject { MyText = "11 - Cumulative Mass Total", MyKey = 11 });
            comboBoxLst.Add(new ComboboxObject { MyText = "12 - Cumulative Energy Total", MyKey = 12 });
            comboBoxLst.Add(new ComboboxObject { MyText = "13 - Gross Monthly Total", MyKey = 13 });
            comboBoxLst.Add(new ComboboxObject { MyText = "14 - Net Monthly Total", MyKey = 14 });
            comboBoxLst.Add(new ComboboxObject { MyText = "15 - Mass Monthly Total", MyKey = 15 });
            comboBoxLst.Add(new ComboboxObject { MyText = "16 - Energy Monthly Total", MyKey = 16 });
            comboBoxLst.Add(new ComboboxObject { MyText = "17 - DP", MyKey = 17 });
            comboBoxLst.Add(new ComboboxObject { MyText = "18 - Temperature", MyKey = 18 });
            comboBoxLst.Add(new ComboboxObject { MyText = "19 - Pressure", MyKey = 19 });
            comboBoxLst.Add(new ComboboxObject { MyText = "20 - Density", MyKey = 20 });
            comboBoxLst.Add(new ComboboxObject { MyText = "21 - SG", MyKey = 21 });
            comboBoxLst.Add(new ComboboxObject { MyText = "22 - CO2", MyKey = 22 });
            comboBoxLst.Add(new ComboboxObject { MyText = "23 - N2", MyKey = 23 });
            comboBoxLst.Add(new ComboboxObject { MyText = "24 - Heating Value", MyKey = 24 });
            comboBoxLst.Add(new ComboboxObject { MyText = "25 - Meter ID", MyKey = 25 });
            comboBoxLst.Add(new ComboboxObject { MyText = "26 - Orifice ID/K.F.", MyKey = 26 });
            comboBoxLst.Add(new ComboboxObject { MyText = "27 - Pipe ID/M.F.", MyKey = 27 });
            comboBoxLst.Add(new ComboboxObject { MyText = "28 - Spare Input 1", MyKey = 28 });
            comboBoxLst.Add(new ComboboxObject { MyText = "29 - Yesterday FWA Spare Input 1", MyKey = 29 });
            // Battery Voltage is key 30 here but key 70 in EPlus, where key 30 is PID Output. Key
            // 70 in this list is Solar Voltage.
            comboBoxLst.Add(new ComboboxObject { MyText = "30 - Battery Voltage ", MyKey = 30 });
            comboBoxLst.Add(new ComboboxObject { MyText = "31 - Date", MyKey = 31 });
            comboBoxLst.Add(new ComboboxObject { MyText = "32 - Time", MyKey = 32 });
            comboBoxLst.Add(new ComboboxObject { MyText = "33 - BLM Screen ", MyKey = 33 });
            // The auxiliary meter numbering is swapped compared with EPlus. Keys 34-39 name meter
            // 1 here and meter 2 in EPlus, and keys 53-58 name meter 2 here and meter 1 in EPlus.
            comboBoxLst.Add(new ComboboxObject { MyText = "34 - Aux. Meter 1 Gross Flow Rate", MyKey = 34 });
            comboBoxLst.Add(new ComboboxObject { MyText = "35 - Aux. Meter 1 Gross Day Total", MyKey = 35 });
            comboBoxLst.Add(new ComboboxObject { MyText = "36 - Aux. Meter 1 Gross Cumulative Total", MyKey = 36 });
            comboBoxLst.Add(new ComboboxObject { MyText = "37 - Aux. Meter 1 Gross Month Total", MyKey = 37 });
            comboBoxLst.Add(new ComboboxObject { MyText = "38 - Aux. Meter 1 Previous Day Gross", MyKey = 38 });
            comboBoxLst.Add(new ComboboxObject { MyText = "39 - Aux. 1 Yesterday Cum. Gross Total", MyKey = 39 });
            comboBoxLst.Add(new ComboboxObject { MyText = "40 - BS&W", MyKey = 40 });
            comboBoxLst.Add(new ComboboxObject { MyText = "41 - Previous Daily Gross", MyKey = 41 });
            comboBoxLst.Add(new ComboboxObject { MyText = "42 - Previous Daily Net", MyKey = 42 });
            comboBoxLst.Add(new ComboboxObject { MyText = "43 - Previous Daily Mass", MyKey = 43 });
            comboBoxLst.Add(new ComboboxObject { MyText = "44 - Previous Daily Energy", MyKey = 44 });
            comboBoxLst.Add(new ComboboxObject { MyText = "45 - Previous Daily Cumulative Gross", MyKey = 45 });
            comboBoxLst.Add(new ComboboxObject { MyText = "46 - Previous Daily Cumulative Net", MyKey = 46 });
            comboBoxLst.Add(new ComboboxObject { MyText = "47 - Previous Daily Cumulative Mass", MyKey = 47 });
            comboBoxLst.Add(new ComboboxObject { MyText = "48 - Previous Daily Cumulative Energy", MyKey = 48 });
            comboBoxLst.Add(new ComboboxObject { MyText = "49 - Previous Daily FWA DP", MyKey = 49 });
            comboBoxLst.Add(new ComboboxObject { MyText = "50 - Previous Daily FWA Temperature", MyKey = 50 });
            comboBoxLst.Add(new ComboboxObject { MyText = "51 - Previous Daily FWA Pressure ", MyKey = 51 });
            comboBoxLst.Add(new ComboboxObject { MyText = "52 - Previous Daily FWA SG", MyKey = 52 });
            comboBoxLst.Add(new ComboboxObject { MyText = "53 - Aux. Meter 2 Gross Flow Rate", MyKey = 53 });
            comboBoxLst.Add(new ComboboxObject { MyText = "54 - Aux. Meter 2 Gross Day Total", MyKey = 54 });
            comboBoxLst.Add(new ComboboxObject { MyText = "55 - Aux. Meter 2 Gross Cumulative Total", MyKey = 55 });
            comboBoxLst.Add(new ComboboxObject { MyText = "56 - Aux. Meter 2 Gross Month Total", MyKey = 56 });
            comboBoxLst.Add(new ComboboxObject { MyText = "57 - Aux. Meter 2 Previous Day Gross", MyKey = 57 });
            comboBoxLst.Add(new ComboboxObject { MyText = "58 - Aux. 2 Yesterday Cum. Gross Total", MyKey = 58 });
            comboBoxLst.Add(new ComboboxObject { MyText = "59 - Aux. Meter 1 K Factor", MyKey = 59 });
            comboBoxLst.Add(new ComboboxObject { MyText = "60 - Aux. Meter 2 K Factor", MyKey = 60 });
            comboBoxLst.Add(new ComboboxObject { MyText = "61 - Program Variable 1", MyKey = 61 });
            comboBoxLst.Add(new ComboboxObject { MyText = "62 - Program Variable 2", MyKey = 62 });
            comboBoxLst.Add(new ComboboxObject { MyText = "63 - Program Variable 3", MyKey = 63 });
            comboBoxLst.Add(new ComboboxObject { MyText = "64 - Program Variable 4", MyKey = 64 });
            comboBoxLst.Add(new ComboboxObject { MyText = "65 - Program Variable 5", MyKey = 65 });
            comboBoxLst.Add(new ComboboxObject { MyText = "66 - Program Variable 6", MyKey = 66 });
            comboBoxLst.Add(new ComboboxObject { MyText = "67 - Program Variable 7", MyKey = 67 });
            comboBoxLst.Add(new ComboboxObject { MyText = "68 - Program Variable 8", MyKey = 68 });
            comboBoxLst.Add(new ComboboxObject { MyText = "69 - Enclosure Temperature", MyKey = 69 });
            comboBoxLst.Add(new ComboboxObject { MyText = "70 - Solar Voltage", MyKey = 70 });
            comboBoxLst.Add(new ComboboxObject { MyText = "71 - Spare Input 2", MyKey = 71 });
            comboBoxLst.Add(new ComboboxObject { MyText = "72 - Spare Input 3", MyKey = 72 });
            comboBoxLst.Add(new ComboboxObject { MyText = "73 - Spare Input 4", MyKey = 73 });
            comboBoxLst.Add(new ComboboxObject { MyText = "74 - Yesterday FWA Spare Input 2", MyKey = 74 });
            comboBoxLst.Add(new ComboboxObject { MyText = "75 - Yesterday FWA Spare Input 3", MyKey = 75 });
            comboBoxLst.Add(new ComboboxObject { MyText = "76 - Yesterday FWA Spare Input 4", MyKey = 76 });
            // PID entries are at keys 77-79 here. EPlus uses 28-30 for them and 77 for a plunger
            // value.
            comboBoxLst.Add(new ComboboxObject { MyText = "77 - PID Flow ", MyKey = 77 });
            comboBoxLst.Add(new ComboboxObject { MyText = "78 - PID Pressure ", MyKey = 78 });
            comboBoxLst.Add(new ComboboxObject { MyText = "79 - PID Output ", MyKey = 79 });
            // Alarms is key 80 here but key 33 in the other three text lists. Key 33 in this list
            // is BLM Screen.
            comboBoxLst.Add(new ComboboxObject { MyText = "80 - Alarms", MyKey = 80 });
            comboBoxLst.Add(new ComboboxObject { MyText = "98 - Firmware Version", MyKey = 98 });
            comboBoxLst.Add(new ComboboxObject { MyText = "99 - Flow Computer Type", MyKey = 99 });
            comboBoxLst.Add(new ComboboxObject { MyText = "443 - Main Comm. Port/Bluetooth Setting", MyKey = 443 });
            comboBoxLst.Add(new ComboboxObject { MyText = "444 - Factory Test", MyKey = 444 });
            return comboBoxLst;
        }
        /// <summary>
        /// EChart text screen choices. Keys 35-40 and 60 are left out, and 53-59 name a single
        /// auxiliary meter.
        /// </summary>
        public List<ComboboxObject> ComboBoxsTextScreenSelectionsEChart()
        {
            List<ComboboxObject> comboBoxLst = new List<ComboboxObject>();
            comboBoxLst.Clear();
            comboBoxLst.Add(new ComboboxObject { MyText = "0 - None", MyKey = 0 });
            comboBoxLst.Add(new ComboboxObject { MyText = "1 - Gross Flow", MyKey = 1 });
            comboBoxLst.Add(new ComboboxObject { MyText = "2 - Net Flow", MyKey = 2 });
            comboBoxLst.Add(new ComboboxObject { MyText = "3 - Mass Flow", MyKey = 3 });
            comboBoxLst.Add(new ComboboxObject { MyText = "4 - Energy Flow", MyKey = 4 });
            comboBoxLst.Add(new ComboboxObject { MyText = "5 - Gross Daily Total", MyKey = 5 });
            comboBoxLst.Add(new ComboboxObject { MyText = "6 - Net Daily Total", MyKey = 6 });
            comboBoxLst.Add(new ComboboxObject { MyText = "7 - Mass Daily Total", MyKey = 7 });
            comboBoxLst.Add(new ComboboxObject { MyText = "8 - Energy Daily Total", MyKey = 8 });
            comboBoxLst.Add(new ComboboxObject { MyText = "9 - Cumulative Gross  Total", MyKey = 9 });
            comboBoxLst.Add(new ComboboxObject { MyText = "10 - Cumulative Net Total", MyKey = 10 });
            comboBoxLst.Add(new ComboboxObject { MyText = "11 - Cumulative Mass Total", MyKey = 11 });
            comboBoxLst.Add(new ComboboxObject { MyText = "12 - Cumulative Energy Total", MyKey = 12 });
            comboBoxLst.Add(new ComboboxObject { MyText = "13 - Gross Monthly Total", MyKey = 13 });
            comboBoxLst.Add(new ComboboxObject { MyText = "14 - Net Monthly Total", MyKey = 14 });
            comboBoxLst.Add(new ComboboxObject { MyText = "15 - Mass Monthly Total", MyKey = 15 });
            comboBoxLst.Add(new ComboboxObject { MyText = "16 - Energy Monthly Total", MyKey = 16 });
            comboBoxLst.Add(new ComboboxObject { MyText = "17 - DP", MyKey = 17 });
            comboBoxLst.Add(new ComboboxObject { MyText = "18 - Temperature", MyKey = 18 });
            comboBoxLst.Add(new ComboboxObject { MyText = "19 - Pressure", MyKey = 19 });
            comboBoxLst.Add(new ComboboxObject { MyText = "20 - Density", MyKey = 20 });
            comboBoxLst.Add(new ComboboxObject { MyText = "21 - SG", MyKey = 21 });
            comboBoxLst.Add(new ComboboxObject { MyText = "22 - CO2", MyKey = 22 });
            comboBoxLst.Add(new ComboboxObject { MyText = "23 - N2", MyKey = 23 });
            comboBoxLst.Add(new ComboboxObject { MyText = "24 - Heating Value", MyKey = 24 });
            comboBoxLst.Add(new ComboboxObject { MyText = "25 - Meter ID", MyKey = 25 });
            comboBoxLst.Add(new ComboboxObject { MyText = "26 - Orifice/K.F.", MyKey = 26 });
            comboBoxLst.Add(new ComboboxObject { MyText = "27 - Pipe/M.F.", MyKey = 27 });
            comboBoxLst.Add(new ComboboxObject { MyText = "28 - PID Flow", MyKey = 28 });
            comboBoxLst.Add(new ComboboxObject { MyText = "29 - PID Pressure", MyKey = 29 });
            comboBoxLst.Add(new ComboboxObject { MyText = "30 - PID Output", MyKey = 30 });
            comboBoxLst.Add(new ComboboxObject { MyText = "31 - Date", MyKey = 31 });
            comboBoxLst.Add(new ComboboxObject { MyText = "32 - Time", MyKey = 32 });
            comboBoxLst.Add(new ComboboxObject { MyText = "33 - Alarms", MyKey = 33 });
            // Key 34 is BLM Screen here. EPlus uses 34 for an auxiliary meter flow rate and 80 for
            // BLM Screen.
            comboBoxLst.Add(new ComboboxObject { MyText = "34 - BLM Screen", MyKey = 34 });
            comboBoxLst.Add(new ComboboxObject { MyText = "41 - Previous Daily Gross", MyKey = 41 });
            comboBoxLst.Add(new ComboboxObject { MyText = "42 - Previous Daily Net", MyKey = 42 });
            comboBoxLst.Add(new ComboboxObject { MyText = "43 - Previous Daily Mass", MyKey = 43 });
            comboBoxLst.Add(new ComboboxObject { MyText = "44 - Previous Daily Energy", MyKey = 44 });
            comboBoxLst.Add(new ComboboxObject { MyText = "45 - Previous Daily Cumulative Gross", MyKey = 45 });
            comboBoxLst.Add(new ComboboxObject { MyText = "46 - Previous Daily Cumumative Net", MyKey = 46 });
            comboBoxLst.Add(new ComboboxObject { MyText = "47 - Previous Daily Cumulative Mass", MyKey = 47 });
            comboBoxLst.Add(new ComboboxObject { MyText = "48 - Previous Daily Cumulative Energy", MyKey = 48 });
            comboBoxLst.Add(new ComboboxObject { MyText = "49 - Previous Daily FWA DP", MyKey = 49 });
            comboBoxLst.Add(new ComboboxObject { MyText = "50 - Previous Daily FWA Temperature", MyKey = 50 });
            comboBoxLst.Add(new ComboboxObject { MyText = "51 - Previous Daily FWA Pressure ", MyKey = 51 });
            comboBoxLst.Add(new ComboboxObject { MyText = "52 - Previous Daily FWA SG", MyKey = 52 });
            // Keys 53-59 have the same codes as the meter 1 entries in EPlus, but their labels
            // name no meter number.
            comboBoxLst.Add(new ComboboxObject { MyText = "53 - Aux. Meter Gross Flow Rate", MyKey = 53 });
            comboBoxLst.Add(new ComboboxObject { MyText = "54 - Aux. Meter Gross Day Total", MyKey = 54 });
            comboBoxLst.Add(new ComboboxObject { MyText = "55 - Aux. Meter Gross Cumulative Total", MyKey = 55 });
            comboBoxLst.Add(new ComboboxObject { MyText = "56 - Aux. Meter Gross Month Total", MyKey = 56 });
            comboBoxLst.Add(new ComboboxObject { MyText = "57 - Aux. Meter Previous Day Gross", MyKey = 57 });
            comboBoxLst.Add(new ComboboxObject { MyText = "58 - Aux. Yesterday Cum. Gross Total", MyKey = 58 });
            comboBoxLst.Add(new ComboboxObject { MyText = "59 - Aux. Meter K Factor", MyKey = 59 });
            comboBoxLst.Add(new ComboboxObject { MyText = "61 - Program Variable 1", MyKey = 61 });
            comboBoxLst.Add(new ComboboxObject { MyText = "62 - Program Variable 2", MyKey = 62 });
            comboBoxLst.Add(new ComboboxObject { MyText = "63 - Program Variable 3", MyKey = 63 });
            comboBoxLst.Add(new ComboboxObject { MyText = "64 - Program Variable 4", MyKey = 64 });
            comboBoxLst.Add(new ComboboxObject { MyText = "65 - Program Variable 5", MyKey = 65 });
            comboBoxLst.Add(new ComboboxObject { MyText = "66 - Program Variable 6", MyKey = 66 });
            comboBoxLst.Add(new ComboboxObject { MyText = "67 - Program Variable 7", MyKey = 67 });
            comboBoxLst.Add(new ComboboxObject { MyText = "68 - Program Variable 8", MyKey = 68 });
            // The list jumps from 68 to 98. It has no enclosure temperature, battery, spare input
            // or plunger entries.
            comboBoxLst.Add(new ComboboxObject { MyText = "98 - Firmware Version", MyKey = 98 });
            comboBoxLst.Add(new ComboboxObject { MyText = "99 - Flow Computer Type", MyKey = 99 });
            comboBoxLst.Add(new ComboboxObject { MyText = "443 - Main Comm. Port/Bluetooth Setting", MyKey = 443 });
            comboBoxLst.Add(new ComboboxObject { MyText = "444 - Factory Test", MyKey = 444 });

            return comboBoxLst;
        }
        /// <summary>
        /// Elite text screen choices. It has no auxiliary meter keys (34-40, 53-60) and no keys 69
        /// and above, except 98, 99, 443 and 444.
        /// </summary>
        public List<ComboboxObject> ComboBoxsTextScreenSelectionsELite()
        {
            List<ComboboxObject> comboBoxLst = new List<ComboboxObject>();
            comboBoxLst.Clear();
            comboBoxLst.Add(new ComboboxObject { MyText = "0 - None", MyKey = 0 });
            comboBoxLst.Add(new ComboboxObject { MyText = "1 - Gross Flow", MyKey = 1 });
            comboBoxLst.Add(new ComboboxObject { MyText = "2 - Net Flow", MyKey = 2 });
            comboBoxLst.Add(new ComboboxObject { MyText = "3 - Mass Flow", MyKey = 3 });
            comboBoxLst.Add(new ComboboxObject { MyText = "4 - Energy Flow", MyKey = 4 });
            comboBoxLst.Add(new ComboboxObject { MyText = "5 - Gross Daily Total", MyKey = 5 });
            comboBoxLst.Add(new ComboboxObject { MyText = "6 - Net Daily Total", MyKey = 6 });
            comboBoxLst.Add(new ComboboxObject { MyText = "7 - Mass Daily Total", MyKey = 7 });
            comboBoxLst.Add(new ComboboxObject { MyText = "8 - Energy Daily Total", MyKey = 8 });
            comboBoxLst.Add(new ComboboxObject { MyText = "9 - Cumulative Gross  Total", MyKey = 9 });
            comboBoxLst.Add(new ComboboxObject { MyText = "10 - Cumulative Net Total", MyKey = 10 });
            comboBoxLst.Add(new ComboboxObject { MyText = "11 - Cumulative Mass Total", MyKey = 11 });
            comboBoxLst.Add(new ComboboxObject { MyText = "12 - Cumulative Energy Total", MyKey = 12 });
            comboBoxLst.Add(new ComboboxObject { MyText = "13 - Gross Monthly Total", MyKey = 13 });
            comboBoxLst.Add(new ComboboxObject { MyText = "14 - Net Monthly Total", MyKey = 14 });
            comboBoxLst.Add(new ComboboxObject { MyText = "15 - Mass Monthly Total", MyKey = 15 });
            comboBoxLst.Add(new ComboboxObject { MyText = "16 - Energy Monthly Total", MyKey = 16 });
            comboBoxLst.Add(new ComboboxObject { MyText = "17 - DP", MyKey = 17 });
            comboBoxLst.Add(new ComboboxObject { MyText = "18 - Temperature", MyKey = 18 });
            comboBoxLst.Add(new ComboboxObject { MyText = "19 - Pressure", MyKey = 19 });
            comboBoxLst.Add(new ComboboxObject { MyText = "20 - Density", MyKey = 20 });
            comboBoxLst.Add(new ComboboxObject { MyText = "21 - SG", MyKey = 21 });
            comboBoxLst.Add(new ComboboxObject { MyText = "22 - CO2", MyKey = 22 });
            comboBoxLst.Add(new ComboboxObject { MyText = "23 - N2", MyKey = 23 });
            comboBoxLst.Add(new ComboboxObject { MyText = "24 - Heating Value", MyKey = 24 });
            comboBoxLst.Add(new ComboboxObject { MyText = "25 - Meter ID", MyKey = 25 });
            comboBoxLst.Add(new ComboboxObject { MyText = "26 - Orifice/K.F.", MyKey = 26 });
            comboBoxLst.Add(new ComboboxObject { MyText = "27 - Pipe/M.F.", MyKey = 27 });
            // Keys 28-30 are the spare input and battery entries here, as in Elite Exp. EPlus and
            // EChart use these keys for PID values.
            comboBoxLst.Add(new ComboboxObject { MyText = "28 - Spare Input", MyKey = 28 });
            comboBoxLst.Add(new ComboboxObject { MyText = "29 - Yesterday FWA Spare Input", MyKey = 29 });
            comboBoxLst.Add(new ComboboxObject { MyText = "30 - Battery Voltage", MyKey = 30 });
            comboBoxLst.Add(new ComboboxObject { MyText = "31 - Date", MyKey = 31 });
            comboBoxLst.Add(new ComboboxObject { MyText = "32 - Time", MyKey = 32 });
            comboBoxLst.Add(new ComboboxObject { MyText = "33 - Alarms", MyKey = 33 });
            comboBoxLst.Add(new ComboboxObject { MyText = "41 - Previous Daily Gross", MyKey = 41 });
            comboBoxLst.Add(new ComboboxObject { MyText = "42 - Previous Daily Net", MyKey = 42 });
            comboBoxLst.Add(new ComboboxObject { MyText = "43 - Previous Daily Mass", MyKey = 43 });
            comboBoxLst.Add(new ComboboxObject { MyText = "44 - Previous Daily Energy", MyKey = 44 });
            comboBoxLst.Add(new ComboboxObject { MyText = "45 - Previous Daily Cumulative Gross", MyKey = 45 });
            comboBoxLst.Add(new ComboboxObject { MyText = "46 - Previous Daily Cumumative Net", MyKey = 46 });
            comboBoxLst.Add(new ComboboxObject { MyText = "47 - Previous Daily Cumulative Mass", MyKey = 47 });
            comboBoxLst.Add(new ComboboxObject { MyText = "48 - Previous Daily Cumulative Energy", MyKey = 48 });
            comboBoxLst.Add(new ComboboxObject { MyText = "49 - Previous Daily FWA DP", MyKey = 49 });
            comboBoxLst.Add(new ComboboxObject { MyText = "50 - Previous Daily FWA Temperature", MyKey = 50 });
            comboBoxLst.Add(new ComboboxObject { MyText = "51 - Previous Daily FWA Pressure ", MyKey = 51 });
            comboBoxLst.Add(new ComboboxObject { MyText = "52 - Previous Daily FWA SG", MyKey = 52 });
            comboBoxLst.Add(new ComboboxObject { MyText = "61 - Program Variable 1", MyKey = 61 });
            comboBoxLst.Add(new ComboboxObject { MyText = "62 - Program Variable 2", MyKey = 62 });
            comboBoxLst.Add(new ComboboxObject { MyText = "63 - Program Variable 3", MyKey = 63 });
            comboBoxLst.Add(new ComboboxObject { MyText = "64 - Program Variable 4", MyKey = 64 });
            comboBoxLst.Add(new ComboboxObject { MyText = "65 - Program Variable 5", MyKey = 65 });
            comboBoxLst.Add(new ComboboxObject { MyText = "66 - Program Variable 6", MyKey = 66 });
            comboBoxLst.Add(new ComboboxObject { MyText = "67 - Program Variable 7", MyKey = 67 });
            comboBoxLst.Add(new ComboboxObject { MyText = "68 - Program Variable 8", MyKey = 68 });
            comboBoxLst.Add(new ComboboxObject { MyText = "98 - Firmware Version", MyKey = 98 });
            comboBoxLst.Add(new ComboboxObject { MyText = "99 - Flow Computer Type", MyKey = 99 });
            comboBoxLst.Add(new ComboboxObject { MyText = "443 - Main Comm. Port/Bluetooth Setting", MyKey = 443 });
            comboBoxLst.Add(new ComboboxObject { MyText = "444 - Factory Test", MyKey = 444 });
            
                    return comboBoxLst;
        }

        /// <summary>
        /// Graphic screen choices, the same for every model. The tens digit groups the statistic (1
        /// average, 2 minimum, 3 maximum), and the units digit picks hour DP, pressure, temperature
        /// or flow (1-4) or the day values (5-8). For example, 26 is Minimum Day Pressure.
        /// </summary>
        public List<ComboboxObject> ComboBoxsGraphicScreenSelections()
        {
            List<ComboboxObject> comboBoxLst = new List<ComboboxObject>();
            comboBoxLst.Clear();
            // Key 0 is None here too. setUserDefinedValues reads it as an empty graphic slot when
            // it sets the DISPLAY_ASSIGNMENT_04..06 flags.
            comboBoxLst.Add(new ComboboxObject { MyText = "0 - None", MyKey = 0 });
            // Keys 11-18 are the average entries. No key ends in 0 or 9, so 19, 20, 29 and 30
            // never occur.
            comboBoxLst.Add(new ComboboxObject { MyText = "11 - Average Hour DP", MyKey = 11 });
            comboBoxLst.Add(new ComboboxObject { MyText = "12 - Average Hour Pressure", MyKey = 12 });
            comboBoxLst.Add(new ComboboxObject { MyText = "13 - Average Hour Temperature", MyKey = 13 });
            comboBoxLst.Add(new ComboboxObject { MyText = "14 - Average Hour Flow", MyKey = 14 });
            comboBoxLst.Add(new ComboboxObject { MyText = "15 - Average Day DP", MyKey = 15 });
            comboBoxLst.Add(new ComboboxObject { MyText = "16 - Average Day Pressure", MyKey = 16 });
            comboBoxLst.Add(new ComboboxObject { MyText = "17 - Average Day Temperature", MyKey = 17 });
            comboBoxLst.Add(new ComboboxObject { MyText = "18 - Average Day Flow", MyKey = 18 });
            comboBoxLst.Add(new ComboboxObject { MyText = "21 - Minimum Hour DP", MyKey = 21 });
            comboBoxLst.Add(new ComboboxObject { MyText = "22 - Minimum Hour Pressure", MyKey = 22 });
            comboBoxLst.Add(new ComboboxObject { MyText = "23 - Minimum Hour Temperature", MyKey = 23 });
            comboBoxLst.Add(new ComboboxObject { MyText = "24 - Minimum Hour Flow", MyKey = 24 });
            comboBoxLst.Add(new ComboboxObject { MyText = "25 - Minimum Day DP", MyKey = 25 });
            comboBoxLst.Add(new ComboboxObject { MyText = "26 - Minimum Day Pressure", MyKey = 26 });
            comboBoxLst.Add(new ComboboxObject { MyText = "27 - Minimum Day Temperature", MyKey = 27 });
            comboBoxLst.Add(new ComboboxObject { MyText = "28 - Minimum Day Flow", MyKey = 28 });
            comboBoxLst.Add(new ComboboxObject { MyText = "31 - Maximum Hour DP", MyKey = 31 });
            comboBoxLst.Add(new ComboboxObject { MyText = "32 - Maximum Hour Pressure", MyKey = 32 });
            comboBoxLst.Add(new ComboboxObject { MyText = "33 - Maximum Hour Temperature", MyKey = 33 });
            comboBoxLst.Add(new ComboboxObject { MyText = "34 - Maximum Hour Flow", MyKey = 34 });
            comboBoxLst.Add(new ComboboxObject { MyText = "35 - Maximum Day DP", MyKey = 35 });
            comboBoxLst.Add(new ComboboxObject { MyText = "36 - Maximum Day Pressure", MyKey = 36 });
            comboBoxLst.Add(new ComboboxObject { MyText = "37 - Maximum Day Temperature", MyKey = 37 });
            comboBoxLst.Add(new ComboboxObject { MyText = "38 - Maximum Day Flow", MyKey = 38 });
            // Holds 25 entries: None plus three statistics times eight values.
            return comboBoxLst;
        }

        /// <summary>
        /// Both buttons are in the DisplayUnits group, so each switch raises Checked on exactly one
        /// of them. Both handlers refresh the flow label.
        /// </summary>
        private void myRadioButtonMCF_Checked(object sender, RoutedEventArgs e)
        {
            // Runs for the Standard button. Only the flow label depends on this choice, but
            // setUnits rebuilds all four labels and reads the unit registers again.
            this.setUnits();
        }

        /// <summary>
        /// Does the same for the Thousands button. setUnits reads this button's IsChecked, and WPF
        /// has already set it to true by the time Checked is raised.
        /// </summary>
        private void myRadioButtonMMCF_Checked(object sender, RoutedEventArgs e)
        {
            this.setUnits();
        }
    }
}
