/*
 * Edits the main gas meter settings of a device in one window that shows an orifice, wedge or
 * smart cone page. The meter type first comes from the constructor argument, and on later form
 * initializations it is read back from the FLOW_EQ_TYPE register. initializeForm picks the
 * matching page setter. Each setter clears the old bindings, may load that type's defaults into
 * the shared table, selects the tab and binds each control to its register through setElement.
 * Clicking a meter picture calls the same setters, so the user can switch types. When user values
 * are stored, the chosen type is written to FLOW_EQ_TYPE and to the WELL2 to WELL8 type registers
 * before the base class runs.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.IO.Packaging;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Threading;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// Interaction logic for MainMeterSettingsWindowTS.xaml
    /// </summary>
    public partial class MainMeterSettingsWindowTS : BasicClasses.WindowBase
    {
        /// <summary>
        /// Type whose page is built or shown. It is set by the constructor and replaced from
        /// FLOW_EQ_TYPE by refreshWellMeterType after the first initialization. Each page setter
        /// overwrites it, and setWellMeterType writes it into the type registers.
        /// </summary>
        private TSWellMeterType _tSWellMeterType;
        private int _wellNumber;
        /// <summary>
        /// Stays true until the first initializeForm call, so that call keeps the type given to the
        /// constructor instead of the one stored in the table.
        /// </summary>
        private bool _firstInit = true;

        public MainMeterSettingsWindowTS(ref AppConfig appConfig, Window owner, TSWellMeterType meterType, int wellNumber)
            : base(ref appConfig, owner)
        {
            // Owner and InitializeComponent come before setForm, because windowGrid is a named
            // XAML element that is only assigned inside InitializeComponent.
            Owner = owner;
            InitializeComponent();
            _tSWellMeterType = meterType;
            _wellNumber = wellNumber;
            setForm(windowGrid);
            _helpID = "Meter Settings.htm";
        }

        public TSWellMeterType GetMeterType()
        {
            return _tSWellMeterType;
        }

        /// <summary>
        /// Lists what is transferred with the device: the three M1 data groups, the second meter
        /// settings group, the nine type registers and the well number register.
        /// </summary>
        internal override void setUploadDownloadFC()
        {
            addGroup(GroupsFC.M1_DATA_A);
            addGroup(GroupsFC.M1_DATA_B);
            addGroup(GroupsFC.M1_DATA_C);
            addGroup(GroupsFC.METER_SETT_2);
            setWellMeterTypeRegisterUpload();
            addRegister(RegisterNamesFC.WELL_NUMBER);
        }

        private void setWellMeterTypeRegisterUpload()
        { //as flow eq type is common we have to upload it in downloading
            addRegister(RegisterNamesFC.FLOW_EQ_TYPE);

            // These match the registers that setWellMeterType fills: one per well from 2 to 8,
            // next to FLOW_EQ_TYPE.
            addRegister(RegisterNamesFC.WELL2_GAS_METER_TYPE);
            addRegister(RegisterNamesFC.WELL3_GAS_METER_TYPE);
            addRegister(RegisterNamesFC.WELL4_GAS_METER_TYPE);
            addRegister(RegisterNamesFC.WELL5_GAS_METER_TYPE);
            addRegister(RegisterNamesFC.WELL6_GAS_METER_TYPE);
            addRegister(RegisterNamesFC.WELL7_GAS_METER_TYPE);
            addRegister(RegisterNamesFC.WELL8_GAS_METER_TYPE);
        }

        internal override void initializeForm(bool fill)
        {
            refreshWellMeterType();
            // The incoming flag is overridden, so every initialization rebuilds the Y factor combo
            // box sources.
            fill = true;
            // A type with no case returns at once, without clearing or binding any controls and
            // without changing the tab or title.
            switch (_tSWellMeterType)
            {
                case TSWellMeterType.ORIFICE:
                    setOrificGas1(fill);
                    break;
                case TSWellMeterType.WEDGE:
                    setWedgeGas();
                    break;
                case TSWellMeterType.SmartCone:
                    setSmartConeGas(fill);
                    break;
                default:
                    return;
            }
        }

        internal override void setUserDefinedValues()
        {
            // The type registers are filled in the table before the base implementation runs.
            setWellMeterType();
            base.setUserDefinedValues();
        }

        private void setWellMeterType()
        {
            // The same enum value, cast to ushort, goes to FLOW_EQ_TYPE and to each WELLn type
            // register from 2 to 8, so every listed well gets the type chosen in this window.
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), (ushort)_tSWellMeterType);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL2_GAS_METER_TYPE.ToString(), (ushort)_tSWellMeterType);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL3_GAS_METER_TYPE.ToString(), (ushort)_tSWellMeterType);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL4_GAS_METER_TYPE.ToString(), (ushort)_tSWellMeterType);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL5_GAS_METER_TYPE.ToString(), (ushort)_tSWellMeterType);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL6_GAS_METER_TYPE.ToString(), (ushort)_tSWellMeterType);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL7_GAS_METER_TYPE.ToString(), (ushort)_tSWellMeterType);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL8_GAS_METER_TYPE.ToString(), (ushort)_tSWellMeterType);
        }

        private void refreshWellMeterType()
        {
            // For example, if the constructor got WEDGE but the table holds ORIFICE, the first
            // call shows the wedge page and any later call switches to the orifice page.
            if (!_firstInit)
                _tSWellMeterType = (TSWellMeterType)_appConfig.getInt16(RegisterNamesFC.FLOW_EQ_TYPE);
            _firstInit = false;
        }

        private void setOrificGas1(bool fill)
        {
            // clearElements runs before defaults and bindings, the same first step used by the
            // wedge and smart cone setters.
            clearElements();
            // When the shown or the stored type is another one, the orifice defaults are loaded
            // into the table before the controls are bound, so the controls show those values.
            if (_tSWellMeterType != TSWellMeterType.ORIFICE || (TSWellMeterType)_appConfig.getInt16(RegisterNamesFC.FLOW_EQ_TYPE) != TSWellMeterType.ORIFICE)
                DefaultValues.setDefaultValues(_appConfig, MainMeterType.API_14_3);
            // Tab 0 holds the orifice page, tab 1 the wedge page and tab 2 the smart cone page,
            // matching the indexes the other setters select.
            tabControlMeterSettings.SelectedIndex = 0; myTextBlockMainTitle.Text = "Gas: Orifice";
            // Set only after the default check, which compares the previous type against ORIFICE;
            // setting it earlier would let a switch from another type skip the defaults.
            _tSWellMeterType = TSWellMeterType.ORIFICE;
            if (fill)
            {
                // Because SelectedValuePath is MyKey, the combo box selected value is the key 0, 1
                // or 2 rather than the display text.
                comboBoxYFactor.ItemsSource = this.ComboboxDataYFactorOrifice();
                comboBoxYFactor.DisplayMemberPath = "MyText";
                comboBoxYFactor.SelectedValuePath = "MyKey";
            }
            setElement(textBoxIDNumberOrifice, RegisterNamesFC.M1_ID_NUMBER);   
            setElement(textBoxFCPipeID, RegisterNamesFC.PIPE_ID);
            setElement(textBoxFCOrificeID, RegisterNamesFC.ORIFICE_ID);
            setElement(textBoxFCDPCutOff, RegisterNamesFC.DP_CUTOFF);
            setElement(comboBoxYFactor, RegisterNamesFC.M1_Y_FACTOR);
            setElement(textBoxIsentropicExponentGas1, RegisterNamesFC.ISENTROPIC_EXP);
            setElement(textBoxViscosityGas1, RegisterNamesFC.VISCOSITY);
            setElement(textBoxReferenceTemperatureOfOrifice, RegisterNamesFC.ORIF_REF_T);
            setElement(textBoxOrificeThermalExpansionCoeff, RegisterNamesFC.ORIF_THERM);
            setElement(textBoxReferenceTemperatureofPipe, RegisterNamesFC.PIPE_REF_T);
            setElement(textBoxPipeThermalExpansionCoeff, RegisterNamesFC.PIPE_THERM);
        }

        /// <summary>
        /// Gets the combobox datasource. The datasource doesnt change by .dat files
        /// </summary>
        public List<ComboboxObject> ComboboxDataYFactorOrifice()
        {
            // Builds a new list on each call, so each combo box assignment gets its own item
            // objects.
            List<ComboboxObject> comboboxObjects = new List<ComboboxObject>();
            comboboxObjects.Clear();

            comboboxObjects.Add(new ComboboxObject() { MyText = "0  - None", MyKey = 0 });
            comboboxObjects.Add(new ComboboxObject() { MyText = "1  - Upstream", MyKey = 1 });
            comboboxObjects.Add(new ComboboxObject() { MyText = "2  - Downstream", MyKey = 2 });

            return comboboxObjects;
        }

        private void setSmartConeGas(bool fill)
        {
            clearElements();
            // When the shown or the stored type is another one, the smart cone defaults go into the
            // table before binding, the same way as for the orifice.
            if (_tSWellMeterType != TSWellMeterType.SmartCone || (TSWellMeterType)_appConfig.getInt16(RegisterNamesFC.FLOW_EQ_TYPE) != TSWellMeterType.SmartCone)
                DefaultValues.setDefaultValues(_appConfig, MainMeterType.SMART_CONE);
            // Selects tab 2. The title differs from the one in setSmartConeGas2 only by the gas
            // number.
            tabControlMeterSettings.SelectedIndex = 2; myTextBlockMainTitle.Text = "Gas: Smart Cone";
            _tSWellMeterType = TSWellMeterType.SmartCone;
            // Assigns the combo items and unit labels before any setElement call binds the combo
            // box.
            initializeFormSmartCone(fill);

            // The smart cone page reuses PIPE_ID for the meter inside diameter, ORIFICE_ID for the
            // cone outside diameter and ORIF_THERM for the cone thermal coefficient.
            setElement(textBoxIDNumberSmartCone, RegisterNamesFC.M1_ID_NUMBER);
            setElement(comboBoxYFactorTypeSM, RegisterNamesFC.M1_Y_FACTOR);
            setElement(textBoxMeterID, RegisterNamesFC.PIPE_ID);
            setElement(textBoxConeOD, RegisterNamesFC.ORIFICE_ID);
            setElement(textBoxDPCutOffSM, RegisterNamesFC.DP_CUTOFF);
            setElement(textBoxFlowCoefficientofMeter, RegisterNamesFC.M1_FLOW_COEF);
            setElement(textBoxPipeThermalExpCoeffSM, RegisterNamesFC.PIPE_THERM);
            setElement(textBoxConeThermalExpCoeffSM, RegisterNamesFC.ORIF_THERM);
            setElement(textBoxViscosity, RegisterNamesFC.VISCOSITY);
            setElement(textBoxIsentropicExponentSM, RegisterNamesFC.ISENTROPIC_EXP);
            // The six numbered threshold boxes and the six numbered linear factor boxes are bound
            // in pairs to the registers with the same number.
            setElement(textBoxTreshold1, RegisterNamesFC.M1_MASS_FLOW_RATE_THRESHOLD1);
            setElement(textBoxTreshold2, RegisterNamesFC.M1_MASS_FLOW_RATE_THRESHOLD2);
            setElement(textBoxTreshold3, RegisterNamesFC.M1_MASS_FLOW_RATE_THRESHOLD3);
            setElement(textBoxTreshold4, RegisterNamesFC.M1_MASS_FLOW_RATE_THRESHOLD4);
            setElement(textBoxTreshold5, RegisterNamesFC.M1_MASS_FLOW_RATE_THRESHOLD5);
            setElement(textBoxTreshold6, RegisterNamesFC.M1_MASS_FLOW_RATE_THRESHOLD6);
            setElement(textBoxLinearFactor1, RegisterNamesFC.M1_MASS_FLOW_COEFF_LINEAR_FACTOR1);
            setElement(textBoxLinearFactor2, RegisterNamesFC.M1_MASS_FLOW_COEFF_LINEAR_FACTOR2);
            setElement(textBoxLinearFactor3, RegisterNamesFC.M1_MASS_FLOW_COEFF_LINEAR_FACTOR3);
            setElement(textBoxLinearFactor4, RegisterNamesFC.M1_MASS_FLOW_COEFF_LINEAR_FACTOR4);
            setElement(textBoxLinearFactor5, RegisterNamesFC.M1_MASS_FLOW_COEFF_LINEAR_FACTOR5);
            setElement(textBoxLinearFactor6, RegisterNamesFC.M1_MASS_FLOW_COEFF_LINEAR_FACTOR6);
        }

        /// <summary>
        /// Binds the same smart cone page to the M2 registers. Unlike setSmartConeGas, it loads no
        /// defaults and binds no ID number or isentropic exponent.
        /// </summary>
        private void setSmartConeGas2(bool fill)
        {
            clearElements();
            tabControlMeterSettings.SelectedIndex = 2; myTextBlockMainTitle.Text = "Gas 2: Smart Cone";
            _tSWellMeterType = TSWellMeterType.SmartCone;
            initializeFormSmartCone(fill);

            setElement(comboBoxYFactorTypeSM, RegisterNamesFC.M2_Y_FACTOR);
            setElement(textBoxMeterID, RegisterNamesFC.M2_PIPE_ID);
            setElement(textBoxConeOD, RegisterNamesFC.M2_ORIFICE_ID);
            setElement(textBoxDPCutOffSM, RegisterNamesFC.M2_DP_CUT_OFF);
            setElement(textBoxFlowCoefficientofMeter, RegisterNamesFC.M2_FLOW_COEF);
            setElement(textBoxPipeThermalExpCoeffSM, RegisterNamesFC.M2_PIPE_E6);
            setElement(textBoxConeThermalExpCoeffSM, RegisterNamesFC.M2_ORIFICE_E6);
            setElement(textBoxViscosity, RegisterNamesFC.M2_VISCOSITY);
            setElement(textBoxTreshold1, RegisterNamesFC.M2_MASS_FLOW_RATE_THRESHOLD1);
            setElement(textBoxTreshold2, RegisterNamesFC.M2_MASS_FLOW_RATE_THRESHOLD2);
            setElement(textBoxTreshold3, RegisterNamesFC.M2_MASS_FLOW_RATE_THRESHOLD3);
            setElement(textBoxTreshold4, RegisterNamesFC.M2_MASS_FLOW_RATE_THRESHOLD4);
            setElement(textBoxTreshold5, RegisterNamesFC.M2_MASS_FLOW_RATE_THRESHOLD5);
            setElement(textBoxTreshold6, RegisterNamesFC.M2_MASS_FLOW_RATE_THRESHOLD6);
            setElement(textBoxLinearFactor1, RegisterNamesFC.M2_MASS_FLOW_COEFF_LINEAR_FACTOR1);
            setElement(textBoxLinearFactor2, RegisterNamesFC.M2_MASS_FLOW_COEFF_LINEAR_FACTOR2);
            setElement(textBoxLinearFactor3, RegisterNamesFC.M2_MASS_FLOW_COEFF_LINEAR_FACTOR3);
            setElement(textBoxLinearFactor4, RegisterNamesFC.M2_MASS_FLOW_COEFF_LINEAR_FACTOR4);
            setElement(textBoxLinearFactor5, RegisterNamesFC.M2_MASS_FLOW_COEFF_LINEAR_FACTOR5);
            setElement(textBoxLinearFactor6, RegisterNamesFC.M2_MASS_FLOW_COEFF_LINEAR_FACTOR6);
        }

        /// <summary>
        /// the only thing prepared before datasource is prepared is units
        /// </summary>
        private void initializeFormSmartCone(bool fill)
        {
            // When fill is false the combo box keeps its current items; the unit labels are
            // refreshed either way.
            if (fill)
            {
                comboBoxYFactorTypeSM.ItemsSource = this.ComboboxDataYFactorSmartCone();
                comboBoxYFactorTypeSM.DisplayMemberPath = "MyText";
                comboBoxYFactorTypeSM.SelectedValuePath = "MyKey";
            }
            setUnitSmartCone();
        }

        /// <summary>
        /// Gets the combobox datasource. The datasource doesnt change by .dat files
        /// </summary>
        public List<ComboboxObject> ComboboxDataYFactorSmartCone()
        {
            List<ComboboxObject> comboboxObjects = new List<ComboboxObject>();
            comboboxObjects.Clear();
            comboboxObjects.Add(new ComboboxObject() { MyText = "0 - Non-compressible", MyKey = 0 });
            comboboxObjects.Add(new ComboboxObject() { MyText = "1 - Compressible Fluids - Precision Tube", MyKey = 1 });
            comboboxObjects.Add(new ComboboxObject() { MyText = "2 - Compressible Fluids - Wafer & Cone", MyKey = 2 });
            return comboboxObjects;
        }

        private void setUnitSmartCone()
        {
            // Any US_OR_METRIC value other than US_CUSTOMARY is labelled in millimetres.
            if (_appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeterDrawings.MeasurementSystem.US_CUSTOMARY) //US
            {
                myLabelMeterID.Content = "Meter Inside Diameter (Inches)";
                myLabelConeOD.Content = "Cone Outside Diameter (Inches)";
            }
            else //METRIC
            {
                myLabelMeterID.Content = "Meter Inside Diameter (Milimeters)";
                myLabelConeOD.Content = "Cone Outside Diameter (Milimeters)";
            }
        }

        /// <summary>
        /// Unlike the orifice and smart cone setters, the wedge page loads no defaults and has no
        /// combo box, so it shows the table values present at the time of the switch.
        /// </summary>
        private void setWedgeGas()
        {
            clearElements();
            tabControlMeterSettings.SelectedIndex = 1; myTextBlockMainTitle.Text = "Gas: Wedge";
            _tSWellMeterType = TSWellMeterType.WEDGE;
            setElement(textBoxIDNumberWedge, RegisterNamesFC.M1_ID_NUMBER);
            setElement(textBoxDPCutOffWedge, RegisterNamesFC.DP_CUTOFF);
            // The flow coefficient K is stored in A_CONSTANT and the reference expansion factor in
            // B_CONSTANT.
            setElement(textBoxFlowCoefficientKWedge, RegisterNamesFC.A_CONSTANT);
            setElement(textBoxReferenceExpansionFactorWedge, RegisterNamesFC.B_CONSTANT);
        }

        /// <summary>
        /// The tooltip shows the sender's Tag text with its first two characters removed.
        /// </summary>
        private void Meter_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as UserControl).ToolTip = Convert.ToString((sender as UserControl).Tag).Remove(0, 2);
        }

        private void OrificeMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Each picture click rebuilds its page with fill set. The orifice and smart cone
            // setters load defaults when the type changes.
            setOrificGas1(true);
        }

        private void SmartConeMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setSmartConeGas(true);
        }

        private void WedgeMeter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            setWedgeGas();
        }
    }
}
