/*
 * Lets the user edit a flow computer's flow-rate settings: system units, display period,
 * averaging, flow unit, high and low limits, and whether alarms are disabled. initializeForm fills
 * the four combo boxes from fixed lists and binds each control to a register, and
 * setUploadDownloadFC names the registers and groups this window transfers. The selection handlers
 * keep the two limit labels showing the current unit and period, taking them either from the combo
 * boxes or from the registers. For a liquid meter (GAS_OR_LIQUID 1) the flow unit follows the
 * system units and is not chosen by hand: US forces BBL (key 4) and metric forces M3 (key 3).
 */
using Dynacom.MyControls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Dynacom;
using Dynacom.BasicComponents;
using Dynacom.BasicClasses;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// Interaction logic for FlowSettingsWindow.xaml
    /// </summary>
    public partial class FlowSettingsWindow : WindowBase
    {

        public FlowSettingsWindow(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            InitializeComponent();
            // Registers the window's grid with the base class; _helpID names the help page for
            // this window.
            setForm(windowGrid);
            
            _helpID = "Flow Rate Settings.htm";
        }

        /// <summary>
        /// fill controls whether the combo lists are rebuilt. The flow unit list depends on
        /// GAS_OR_LIQUID and the device type at the moment it is built, so it is only as current as
        /// the last call made with fill true.
        /// </summary>
        internal override void initializeForm(bool fill)
        {
            if (fill)
            {
                myComboBoxSelectFlowRate.ItemsSource = MyComboBoxSelectFlowRate();
                myComboBoxSelectFlowRate.DisplayMemberPath = "MyText";
                myComboBoxSelectFlowRate.SelectedValuePath = "MyKey";

                myComboBoxFlowRateAverange.ItemsSource = MyComboBoxFlowRateAverange();
                myComboBoxFlowRateAverange.DisplayMemberPath = "MyText";
                myComboBoxFlowRateAverange.SelectedValuePath = "MyKey";

                myComboBoxSystemUnits.ItemsSource = MyComboBoxSystemUnits();
                myComboBoxSystemUnits.DisplayMemberPath = "MyText";
                myComboBoxSystemUnits.SelectedValuePath = "MyKey";

                comboBoxFlowUnit.ItemsSource = ComboboxDataFlowUnits();
                comboBoxFlowUnit.DisplayMemberPath = "MyText";
                comboBoxFlowUnit.SelectedValuePath = "MyKey";
            }
            
            // System units is bound before checkLiquidOrGas runs, so for liquids the forced unit
            // is chosen from the loaded US/metric value and replaces whatever FLOW_UNITS held.
            setElement(myComboBoxSystemUnits, RegisterNamesFC.US_OR_METRIC);
            setElement(myComboBoxSelectFlowRate, RegisterNamesFC.FLOWRATE_DISPLAY);
            setElement(myComboBoxFlowRateAverange, RegisterNamesFC.FLOW_AVG_SECONDS);
            setElement(comboBoxFlowUnit, RegisterNamesFC.FLOW_UNITS);
            setElement(textBoxFCFlowRateLow, RegisterNamesFC.FLOW_LO_LIMIT);
            setElement(textBoxFCFlowRateHigh, RegisterNamesFC.FLOW_HI_LIMIT);
            setElement(myCheckBoxDisableAlarms, RegisterNamesFC.DISABLE_ALARMS);
            checkLiquidOrGas();

            // Relabels from the registers once every control is set, so the labels show the loaded
            // values whatever the selection handlers wrote while the controls were being filled.
            unitChanged(false);
        }

        internal override void setUploadDownloadFC()
        {
            addRegister(RegisterNamesFC.FLOW_HI_LIMIT);
            addRegister(RegisterNamesFC.FLOW_LO_LIMIT);
            addRegister(RegisterNamesFC.METER_NAME);
            addGroup(GroupsFC.UNITS);
            addGroup(GroupsFC.CFG_3);
            // The ELITE_EXP device also transfers the CFG_4 group; every other device sends only
            // the registers and groups above.
            if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
                addGroup(GroupsFC.CFG_4);
            }
        }

        internal override void setUserDefinedValues()
        {
            // Device defaults are written into _appConfig before the base class applies its own
            // user-defined values.
            DefaultValues.setDefaultValues(_appConfig);
            base.setUserDefinedValues();
        }

        /// <summary>
        /// Keys are the FLOWRATE_DISPLAY register values: 0 hour, 1 day, 2 minute.
        /// </summary>
        public List<ComboboxObject> MyComboBoxSelectFlowRate()
        {
            List<ComboboxObject> data = new List<ComboboxObject>();

            data.Clear();
            data.Add(new ComboboxObject() { MyText = "Per Hour", MyKey = 0 });
            data.Add(new ComboboxObject() { MyText = "Per Day", MyKey = 1 });
            data.Add(new ComboboxObject() { MyText = "Per Minute", MyKey = 2 });

            return data;
        }

        private string getFlowRatePer(ushort flowRate)
        {
            List<ComboboxObject> data = MyComboBoxSelectFlowRate();
            foreach (ComboboxObject obj in data)
            {
                if (flowRate == obj.MyKey)
                {
                    // Drops the four-character "Per " prefix, e.g. key 1 gives "Day" from "Per
                    // Day".
                    return obj.MyText.Remove(0, 4);
                }
            }
            // Returned for a key not in the list, so the label reads e.g. "(MCF/N/A)".
            return "N/A";
        }

        public List<ComboboxObject> MyComboBoxFlowRateAverange()
        {
            List<ComboboxObject> data = new List<ComboboxObject>();

            data.Clear();
            data.Add(new ComboboxObject() { MyText = "0 - None", MyKey = 0 });
            data.Add(new ComboboxObject() { MyText = "1 - One", MyKey = 1 });
            data.Add(new ComboboxObject() { MyText = "2 - Two", MyKey = 2 });
            data.Add(new ComboboxObject() { MyText = "3 - Three", MyKey = 3 });
            data.Add(new ComboboxObject() { MyText = "4 - Four", MyKey = 4 });
            data.Add(new ComboboxObject() { MyText = "5 - Five", MyKey = 5 });

            return data;
        }

        public List<ComboboxObject> MyComboBoxSystemUnits()
        {
            List<ComboboxObject> data = new List<ComboboxObject>();

            data.Clear();
            data.Add(new ComboboxObject() { MyText = "0 - US", MyKey = 0 });
            data.Add(new ComboboxObject() { MyText = "1 - Metric", MyKey = 1 });

            return data;
        }

        /// <summary>
        /// Builds the unit list from GAS_OR_LIQUID and the device type. Gas (0) gets MCF, KM3, CF
        /// and M3; liquid (1) gets M3. ECHART_PLUS and FLOW_PRO add BBL whatever the fluid, while
        /// ECHART and ELITE_EXP add it only for liquid. Any other GAS_OR_LIQUID value leaves only
        /// the device-based BBL, or an empty list.
        /// </summary>
        public List<ComboboxObject> ComboboxDataFlowUnits()
        {
            List<ComboboxObject> data = new List<ComboboxObject>();

            data.Clear();

            if (_appConfig.getInt16(RegisterNamesFC.GAS_OR_LIQUID) == 0)
            {
                data.Add(new ComboboxObject() { MyText = "0 - MCF", MyKey = 0 });
                data.Add(new ComboboxObject() { MyText = "1 - KM3", MyKey = 1 });
                data.Add(new ComboboxObject() { MyText = "2 - CF", MyKey = 2 });
            }

            if (_appConfig.getInt16(RegisterNamesFC.GAS_OR_LIQUID) == 0 || _appConfig.getInt16(RegisterNamesFC.GAS_OR_LIQUID) == 1)
            {
                data.Add(new ComboboxObject() { MyText = "3 - M3", MyKey = 3 });
            }

            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                data.Add(new ComboboxObject() { MyText = "4 - BBL", MyKey = 4 });
            }

            if (_appConfig.flowComputerID == FlowComputer.ECHART || _appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
                if (_appConfig.getInt16(RegisterNamesFC.GAS_OR_LIQUID) == 1)
                {
                    data.Add(new ComboboxObject() { MyText = "4 - BBL", MyKey = 4 });
                }
            }

            return data;
        }

        /// <summary>
        /// The list is rebuilt on each call, so a key missing for the current fluid and device,
        /// such as 4 on a gas ECHART, maps to "N/A".
        /// </summary>
        private string getFlowRateUnit(ushort unitID)
        {
            List<ComboboxObject> data = ComboboxDataFlowUnits();
            foreach (ComboboxObject obj in data)
            {
                if (unitID == obj.MyKey)
                {
                    // Removes the "n - " prefix, so "0 - MCF" becomes "MCF".
                    return obj.MyText.Remove(0, 4);
                }
            }
            return "N/A";
        }

        private void comboBoxFlowUnit_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (comboBoxFlowUnit.SelectedIndex > -1)
            {
                // For liquids the labels come from the registers, which checkLiquidOrGas has
                // already set. Gas reads both combo boxes directly.
                if (_appConfig.getInt16(RegisterNamesFC.GAS_OR_LIQUID) == 1)
                {
                    unitChanged(false);
                }
                else
                {
                    unitChanged(true);
                }
            }

        }

        /// <summary>
        /// Reads both combo boxes. Convert.ToUInt16 turns a null SelectedValue into 0, so if the
        /// unit box has no selection yet its key 0 is looked up.
        /// </summary>
        private void myComboBoxSelectFlowRate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (myComboBoxSelectFlowRate.SelectedIndex != -1)
            {
                unitChanged(true);
            }
        }

        /// <summary>
        /// comboBox true takes keys from the two combo boxes, false from the FLOW_UNITS and
        /// FLOWRATE_DISPLAY registers. Example: units 0 and display 1 on a gas meter give "Flow
        /// Rate Low Limit (MCF/Day)".
        /// </summary>
        private void unitChanged(bool comboBox)
        {
            string flowRateUnit = string.Empty;
            string flowRatePer = string.Empty;

            if (comboBox)
            {
                flowRateUnit = getFlowRateUnit(Convert.ToUInt16(comboBoxFlowUnit.SelectedValue));
                flowRatePer = getFlowRatePer(Convert.ToUInt16(myComboBoxSelectFlowRate.SelectedValue));
            }
            else
            {
                flowRateUnit = getFlowRateUnit(_appConfig.getUInt16(RegisterNamesFC.FLOW_UNITS));
                flowRatePer = getFlowRatePer(_appConfig.getUInt16(RegisterNamesFC.FLOWRATE_DISPLAY));
            }

            labelFlowRateLowLimit.Content = "Flow Rate Low Limit (" + flowRateUnit + "/" + flowRatePer + ")";
            labelFlowRateHighLimit.Content = "Flow Rate High Limit (" + flowRateUnit + "/" + flowRatePer + ")";
        }

        private void myComboBoxSystemUnits_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Skips the moment when the selection is cleared, so a liquid unit is forced only for
            // a real US or metric choice.
            if (myComboBoxSystemUnits.SelectedValue != null)
            {
                checkLiquidOrGas();
            }
        }

        /// <summary>
        /// Does nothing for gas, which leaves the unit combo as it was. For liquid a null
        /// system-units value converts to 0 and is treated as US.
        /// </summary>
        private void checkLiquidOrGas()
        {
            if (_appConfig.getInt16(RegisterNamesFC.GAS_OR_LIQUID) == 1)
            {
                comboBoxFlowUnit.IsEnabled = false;

                if (Convert.ToInt16(myComboBoxSystemUnits.SelectedValue) == 0)
                {
                    // The register is written before the combo is selected, so the flow unit
                    // handler, which reads registers for liquids, already sees the new unit when
                    // it relabels.
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_UNITS.ToString(), 4);
                    comboBoxFlowUnit.SelectedValue = 4;
                }
                else
                {
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_UNITS.ToString(), 3);
                    comboBoxFlowUnit.SelectedValue = 3;
                }
            }
        }
    }
}
