using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Dynacom.BasicClasses;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// The unit settings (UNITS group): unit system, flow units, flow rate period and the metric
    /// pressure and DP units. Opened from the meter settings and the display assignment; the
    /// caller reads needToRefreshForm and needToRefreshUnits after it closes.
    /// </summary>
    public partial class UnitsForm : WindowBase
    {
        private static readonly RegisterNamesFC[] _unitRegisters = { RegisterNamesFC.US_OR_METRIC, RegisterNamesFC.FLOW_UNITS,
            RegisterNamesFC.FLOWRATE_DISPLAY, RegisterNamesFC.PRESSURE_UNITS, RegisterNamesFC.DP_UNITS };
        private MainMeterType _meterType;
        private ushort[] _unitsOnOpen;

        /// <summary>
        /// True when the change of unit system reset the main meter to Orifice API 14.3, so the
        /// meter settings must be built again.
        /// </summary>
        public bool needToRefreshForm { get; private set; }

        /// <summary>
        /// True when OK stored units other than those the window opened with.
        /// </summary>
        public bool needToRefreshUnits { get; private set; }

        /// <summary>
        /// The main meter is the one the configuration's flow equation names.
        /// </summary>
        public UnitsForm(ref AppConfig appConfig, Window owner)
            : this(ref appConfig, owner, EquationType.getMainMeter(appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE), appConfig.flowComputerID))
        {
        }

        public UnitsForm(ref AppConfig appConfig, Window owner, MainMeterType meterValue)
            : base(ref appConfig, owner)
        {
            _meterType = meterValue;
            _unitsOnOpen = readUnits();
            InitializeComponent();
            setForm(windowGrid);
            _helpID = "Meter Settings.htm";
        }

        internal override void setUploadDownloadFC()
        {
            addGroup(GroupsFC.UNITS);
        }

        internal override void initializeForm(bool fill)
        {
            if (fill)
            {
                setList(myComboBoxSystemUnits, comboboxData("US", "Metric"));
                setList(comboBoxFlowUnit, comboboxDataFlowUnits());
                setList(myComboBoxSelectFlowRate, comboboxData("Per Hour", "Per Day", "Per Minute"));
                setList(myComboBoxPressureUnits, comboboxData("Bar", "Kg/cm²", "KPa"));
                setList(myComboBoxDPUnits, comboboxData("mBar", "KPa"));
            }

            setElement(myComboBoxSystemUnits, RegisterNamesFC.US_OR_METRIC);
            setElement(comboBoxFlowUnit, RegisterNamesFC.FLOW_UNITS);
            setElement(myComboBoxSelectFlowRate, RegisterNamesFC.FLOWRATE_DISPLAY);
            setElement(myComboBoxPressureUnits, RegisterNamesFC.PRESSURE_UNITS);
            setElement(myComboBoxDPUnits, RegisterNamesFC.DP_UNITS);
        }

        /// <summary>
        /// A new unit system must suit the main meter; the user may accept resetting the meter to
        /// Orifice API 14.3 instead, or OK is refused.
        /// </summary>
        internal override bool checkUserDefined()
        {
            ushort toSystem = Convert.ToUInt16(myComboBoxSystemUnits.SelectedValue);
            if (toSystem != _appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC))
            {
                MainMeterType meterType = _meterType;
                if (!UnitSupport.checkUnitFormSupport(toSystem, _appConfig, ref meterType))
                {
                    return false;
                }
                needToRefreshForm = meterType != _meterType;
                _meterType = meterType;
            }
            return base.checkUserDefined();
        }

        /// <summary>
        /// Runs after the combo boxes stored their values: values still at the old units' defaults
        /// move to the new units' defaults.
        /// </summary>
        internal override void setUserDefinedValues()
        {
            needToRefreshUnits = unitsChanged();
            if (needToRefreshUnits)
            {
                DefaultValues.setDefaultValues(_appConfig, _meterType);
            }
            base.setUserDefinedValues();
        }

        private ushort[] readUnits()
        {
            ushort[] units = new ushort[_unitRegisters.Length];
            for (int i = 0; i < _unitRegisters.Length; i++)
            {
                units[i] = _appConfig.getUInt16(_unitRegisters[i]);
            }
            return units;
        }

        private bool unitsChanged()
        {
            ushort[] units = readUnits();
            for (int i = 0; i < units.Length; i++)
            {
                if (units[i] != _unitsOnOpen[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// US units use PSI and InH2O, so the pressure and DP units are chosen only for metric.
        /// </summary>
        private void myComboBoxSystemUnits_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bool metric = myComboBoxSystemUnits.SelectedIndex > 0;
            myComboBoxPressureUnits.IsEnabled = metric;
            myComboBoxDPUnits.IsEnabled = metric;
        }

        /// <summary>
        /// MCF, KM3 and CF are gas units; BBL is offered for liquids, and for gas on ECHART_PLUS and
        /// FLOW_PRO.
        /// </summary>
        private List<ComboboxObject> comboboxDataFlowUnits()
        {
            bool gas = _appConfig.getUInt16(RegisterNamesFC.GAS_OR_LIQUID) == 0;
            bool bblForGas = _appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO;
            List<ComboboxObject> units = new List<ComboboxObject>();
            foreach (ComboboxObject unit in comboboxData("MCF", "KM3", "CF", "M3", "BBL"))
            {
                if (gas)
                {
                    if (unit.MyKey < 4 || bblForGas)
                    {
                        units.Add(unit);
                    }
                }
                else if (unit.MyKey >= 3)
                {
                    units.Add(unit);
                }
            }
            return units;
        }

        /// <summary>
        /// The items are keyed by their position, shown as "0 - first", "1 - second" and so on.
        /// </summary>
        private static List<ComboboxObject> comboboxData(params string[] texts)
        {
            List<ComboboxObject> list = new List<ComboboxObject>();
            for (int key = 0; key < texts.Length; key++)
            {
                list.Add(new ComboboxObject { MyText = key + " - " + texts[key], MyKey = key });
            }
            return list;
        }

        private static void setList(ComboBox comboBox, List<ComboboxObject> items)
        {
            comboBox.ItemsSource = items;
            comboBox.DisplayMemberPath = "MyText";
            comboBox.SelectedValuePath = "MyKey";
        }
    }
}
