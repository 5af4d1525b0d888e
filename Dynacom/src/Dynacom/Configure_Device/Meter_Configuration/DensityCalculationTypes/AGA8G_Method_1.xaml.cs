/*
 * Dialog for the AGA8G method 1 density settings: a heating value box and three composition boxes,
 * each tied to a flow-computer register. For EPLUS_TS flow computers, the well number (1 to 8)
 * selects per-well registers and a per-well data group. Other flow computers use HEAT_VALUE,
 * MOL_01 to MOL_03 and DENS_EQ_TYPE. In override mode the constructor reads the registers straight
 * into the boxes, and checkUserDefined writes each box back at once, showing an error for each
 * failed access. Otherwise checkUserDefined only validates the heating value and then defers to
 * WindowBase.
 */
using System.Windows;
using System.Windows.Controls;
using Dynacom.BasicClasses;

namespace Dynacom.Configure_Device.Meter_Configuration.DensityCalculationTypes
{
    public partial class AGA8G_Method_1 : WindowBase
    {
        /// <summary>
        /// Unit settings of the meter; only USMetric is read, by setUnits, to pick the heating
        /// value label.
        /// </summary>
        private MeterUnits _meterUnits;
        /// <summary>
        /// When true, values are read from and written to the device directly by this class instead
        /// of going through the base flow.
        /// </summary>
        private bool _overrideMode;
        /// <summary>
        /// Last heating value text. Set through the property, or copied from the box by
        /// setUserDefinedValues for non-EPLUS_TS devices.
        /// </summary>
        private string _heatingValue = string.Empty;
        /// <summary>
        /// Selects which well's registers are used on EPLUS_TS; stays 0 with the first constructor,
        /// which matches no well case in any switch.
        /// </summary>
        private int _wellNumber;

        /// <summary>
        /// Constructor without a well number, so _wellNumber keeps its default 0 and every EPLUS_TS
        /// well switch falls through without doing anything.
        /// </summary>
        public AGA8G_Method_1(ref AppConfig appConfig, MeterUnits meterUnits, bool overrideMode, Window owner)
            : base(ref appConfig, owner)
        {
            InitializeComponent();

            // The base grid setup receives the inverse of override mode.
            setForm(windowGrid, !overrideMode);

            _meterUnits = meterUnits;
            _overrideMode = overrideMode;
            // Picks the BTU or MJ label before any values are read.
            setUnits();

            if (_overrideMode)
            {
                // Override mode fills the boxes by reading registers now; this needs _appConfig
                // from the base constructor and the mode already stored.
                setForm();
            }

            // Help topic shared with the other density equation windows.
            _helpID = "Density Equations";
        }

        /// <summary>
        /// Constructor for EPLUS_TS wells; wellNumber is expected in 1 to 8, and any other value
        /// makes every well switch skip all registers.
        /// </summary>
        public AGA8G_Method_1(ref AppConfig appConfig, MeterUnits meterUnits, bool overrideMode, Window owner,
            int wellNumber):
            base(ref appConfig, owner)
        {
            InitializeComponent();

            // Stored before setForm() runs below, because that method switches on _wellNumber to
            // choose the registers it reads.
            _wellNumber = wellNumber;

            setForm(windowGrid, !overrideMode);

            _meterUnits = meterUnits;
            _overrideMode = overrideMode;
            setUnits();

            if (_overrideMode)
            {
                setForm();
            }

            _helpID = "Density Equations";
        }

        #region properties

        /// <summary>
        /// Exposes the heating value text; the setter also writes the text into the box, so the box
        /// and field agree right after a set.
        /// </summary>
        public string heatingValue
        {
            get { return _heatingValue; }
            set
            {
                _heatingValue = value;
                textBoxHeatingValue.textBoxFC.Text = value;
            }
        }

        #endregion

        /// <summary>
        /// Registers the groups and registers this window transfers. EPLUS_TS gets only the chosen
        /// well's DATA_B group (none when the well number is outside 1 to 8); other devices get the
        /// heating value, the mol percentage group and the density equation type.
        /// </summary>
        internal override void setUploadDownloadFC()
        {
            FlowComputer flowComputer = _appConfig.flowComputerID;
            if( flowComputer == FlowComputer.EPLUS_TS )
            {
                switch (_wellNumber)
                {
                    case 1:
                        addGroup(GroupsFC.WELL1_DATA_B);
                        break;
                    case 2:
                        addGroup(GroupsFC.WELL2_DATA_B);
                        break;
                    case 3:
                        addGroup(GroupsFC.WELL3_DATA_B);
                        break;
                    case 4:
                        addGroup(GroupsFC.WELL4_DATA_B);
                        break;
                    case 5:
                        addGroup(GroupsFC.WELL5_DATA_B);
                        break;
                    case 6:
                        addGroup(GroupsFC.WELL6_DATA_B);
                        break;
                    case 7:
                        addGroup(GroupsFC.WELL7_DATA_B);
                        break;
                    case 8:
                        addGroup(GroupsFC.WELL8_DATA_B);
                        break;
                }
            }
            else
            {
                // DENS_EQ_TYPE is included so the value set in setUserDefinedValues can be
                // transferred with the rest.
                addRegister(RegisterNamesFC.HEAT_VALUE);
                addGroup(GroupsFC.MOL_PERCENTAGES);
                addRegister(RegisterNamesFC.DENS_EQ_TYPE);
            }

        }

        /// <summary>
        /// Binds each box to its register. For EPLUS_TS the heating box maps to the well's
        /// GAS_BTU_OVERR register and the three composition boxes to that well's MOL_03, MOL_08 and
        /// MOL_09. For well 2 that is WELL2_GAS_BTU_OVERR, WELL2_GAS_MOL_03, _08 and _09. Other
        /// devices use HEAT_VALUE and MOL_01 to MOL_03.
        /// </summary>
        internal override void initializeForm(bool fill)
        {
            FlowComputer flowComputer = _appConfig.flowComputerID;
            if( flowComputer == FlowComputer.EPLUS_TS )
            {
                switch (_wellNumber)
                {
                    case 1:
                        setElement(textBoxHeatingValue, RegisterNamesFC.WELL1_GAS_BTU_OVERR);
                        setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL1_GAS_MOL_03);
                        setElement(textBoxHydrogen, RegisterNamesFC.WELL1_GAS_MOL_08);
                        setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL1_GAS_MOL_09);
                        break;
                    case 2:
                        setElement(textBoxHeatingValue, RegisterNamesFC.WELL2_GAS_BTU_OVERR);
                        setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL2_GAS_MOL_03);
                        setElement(textBoxHydrogen, RegisterNamesFC.WELL2_GAS_MOL_08);
                        setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL2_GAS_MOL_09);
                        break;
                    case 3:
                        setElement(textBoxHeatingValue, RegisterNamesFC.WELL3_GAS_BTU_OVERR);
                        setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL3_GAS_MOL_03);
                        setElement(textBoxHydrogen, RegisterNamesFC.WELL3_GAS_MOL_08);
                        setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL3_GAS_MOL_09);
                        break;
                    case 4:
                        setElement(textBoxHeatingValue, RegisterNamesFC.WELL4_GAS_BTU_OVERR);
                        setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL4_GAS_MOL_03);
                        setElement(textBoxHydrogen, RegisterNamesFC.WELL4_GAS_MOL_08);
                        setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL4_GAS_MOL_09);
                        break;
                    case 5:
                        setElement(textBoxHeatingValue, RegisterNamesFC.WELL5_GAS_BTU_OVERR);
                        setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL5_GAS_MOL_03);
                        setElement(textBoxHydrogen, RegisterNamesFC.WELL5_GAS_MOL_08);
                        setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL5_GAS_MOL_09);
                        break;
                    case 6:
                        setElement(textBoxHeatingValue, RegisterNamesFC.WELL6_GAS_BTU_OVERR);
                        setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL6_GAS_MOL_03);
                        setElement(textBoxHydrogen, RegisterNamesFC.WELL6_GAS_MOL_08);
                        setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL6_GAS_MOL_09);
                        break;
                    case 7:
                        setElement(textBoxHeatingValue, RegisterNamesFC.WELL7_GAS_BTU_OVERR);
                        setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL7_GAS_MOL_03);
                        setElement(textBoxHydrogen, RegisterNamesFC.WELL7_GAS_MOL_08);
                        setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL7_GAS_MOL_09);
                        break;
                    case 8:
                        setElement(textBoxHeatingValue, RegisterNamesFC.WELL8_GAS_BTU_OVERR);
                        setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL8_GAS_MOL_03);
                        setElement(textBoxHydrogen, RegisterNamesFC.WELL8_GAS_MOL_08);
                        setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL8_GAS_MOL_09);
                        break;
                   // An unmatched well number leaves all four boxes unbound.
                   default:
                            break;
                }
            }
            else
            {
                setElement(textBoxHeatingValue, RegisterNamesFC.HEAT_VALUE);
                setElement(textBoxCarbonDioxide, RegisterNamesFC.MOL_01);
                setElement(textBoxHydrogen, RegisterNamesFC.MOL_02);
                setElement(textBoxCarbonMonoxide, RegisterNamesFC.MOL_03);
            }
        }

        /// <summary>
        /// USMetric 0 shows BTU/F3; any other value, such as 1, shows MJ/M3.
        /// </summary>
        private void setUnits()
        {
            if (_meterUnits.USMetric == 0)
            {
                //Heating Value Units.
                myLabelHeatingValue.Content = ("Heating Value (BTU/F3)");
            }
            else
            {
                myLabelHeatingValue.Content = ("Heating Value (MJ/M3)");
            }
        }

        /// <summary>
        /// For non-EPLUS_TS devices this sets the density equation type element to 1 in the table
        /// and captures the heating text before the base class applies its own values. EPLUS_TS
        /// goes straight to the base.
        /// </summary>
        internal override void setUserDefinedValues()
        {
            if (_appConfig.flowComputerID != FlowComputer.EPLUS_TS)
            {
                // Writes only the value in the local Modbus table; sending it is left to the
                // upload and download groups listed above.
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.DENS_EQ_TYPE.ToString(), 1);
                _heatingValue = textBoxHeatingValue.textBoxFC.Text;
            }
            base.setUserDefinedValues();
        }

        /// <summary>
        /// Returns false to stop the caller when validation or a register write fails.
        /// </summary>
        internal override bool checkUserDefined()
        {
            // Override mode writes every box to the device here instead of leaving the download to
            // the base class.
            if (_overrideMode)
            {
                // Starts true and is combined with each write's result, so one failed write makes
                // the whole result false.
                bool downloaded = true;
                switch (_appConfig.flowComputerID)
                {
                    // On EPLUS_TS only the three composition boxes of the chosen well are written;
                    // the heating value box is neither checked nor written on this path.
                    case FlowComputer.EPLUS_TS:
                        switch (_wellNumber)
                        {
                            case 1:
                                // Uses the non-short-circuit &= so every write is attempted even
                                // after a failure; each failed write shows its own error box.
                                downloaded &= downloadToRegister(textBoxCarbonDioxide, RegisterNamesFC.WELL1_GAS_MOL_03);
                                downloaded &= downloadToRegister(textBoxHydrogen, RegisterNamesFC.WELL1_GAS_MOL_08);
                                downloaded &= downloadToRegister(textBoxCarbonMonoxide, RegisterNamesFC.WELL1_GAS_MOL_09);
                                break;
                            case 2:
                                downloaded &= downloadToRegister(textBoxCarbonDioxide, RegisterNamesFC.WELL2_GAS_MOL_03);
                                downloaded &= downloadToRegister(textBoxHydrogen, RegisterNamesFC.WELL2_GAS_MOL_08);
                                downloaded &= downloadToRegister(textBoxCarbonMonoxide, RegisterNamesFC.WELL2_GAS_MOL_09);
                                break;
                            case 3:
                                downloaded &= downloadToRegister(textBoxCarbonDioxide, RegisterNamesFC.WELL3_GAS_MOL_03);
                                downloaded &= downloadToRegister(textBoxHydrogen, RegisterNamesFC.WELL3_GAS_MOL_08);
                                downloaded &= downloadToRegister(textBoxCarbonMonoxide, RegisterNamesFC.WELL3_GAS_MOL_09);
                                break;
                            case 4:
                                downloaded &= downloadToRegister(textBoxCarbonDioxide, RegisterNamesFC.WELL4_GAS_MOL_03);
                                downloaded &= downloadToRegister(textBoxHydrogen, RegisterNamesFC.WELL4_GAS_MOL_08);
                                downloaded &= downloadToRegister(textBoxCarbonMonoxide, RegisterNamesFC.WELL4_GAS_MOL_09);
                                break;
                            case 5:
                                downloaded &= downloadToRegister(textBoxCarbonDioxide, RegisterNamesFC.WELL5_GAS_MOL_03);
                                downloaded &= downloadToRegister(textBoxHydrogen, RegisterNamesFC.WELL5_GAS_MOL_08);
                                downloaded &= downloadToRegister(textBoxCarbonMonoxide, RegisterNamesFC.WELL5_GAS_MOL_09);
                                break;
                            case 6:
                                downloaded &= downloadToRegister(textBoxCarbonDioxide, RegisterNamesFC.WELL6_GAS_MOL_03);
                                downloaded &= downloadToRegister(textBoxHydrogen, RegisterNamesFC.WELL6_GAS_MOL_08);
                                downloaded &= downloadToRegister(textBoxCarbonMonoxide, RegisterNamesFC.WELL6_GAS_MOL_09);
                                break;
                            case 7:
                                downloaded &= downloadToRegister(textBoxCarbonDioxide, RegisterNamesFC.WELL7_GAS_MOL_03);
                                downloaded &= downloadToRegister(textBoxHydrogen, RegisterNamesFC.WELL7_GAS_MOL_08);
                                downloaded &= downloadToRegister(textBoxCarbonMonoxide, RegisterNamesFC.WELL7_GAS_MOL_09);
                                break;
                            case 8:
                                downloaded &= downloadToRegister(textBoxCarbonDioxide, RegisterNamesFC.WELL8_GAS_MOL_03);
                                downloaded &= downloadToRegister(textBoxHydrogen, RegisterNamesFC.WELL8_GAS_MOL_08);
                                downloaded &= downloadToRegister(textBoxCarbonMonoxide, RegisterNamesFC.WELL8_GAS_MOL_09);
                                break;
                            // A well number outside 1 to 8 writes nothing and returns true.
                            default:
                                break;
                        }
                        break;
                    default:
                        // The check only rejects text that parses to a number at or below zero:
                        // "0" and "-5" are rejected, "1020" passes, and empty text or text that
                        // does not parse, such as "abc", skips the check.
                        decimal heatingValue = 0;
                        if (textBoxHeatingValue.myText != string.Empty &&
                            decimal.TryParse(textBoxHeatingValue.myText, out heatingValue)
                            && heatingValue <= 0)
                        {
                            MessageBox.Show("Heating value must be greater than zero!",
                                        "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                            // Focus and select-all put the rejected value in front of the user for
                            // correction.
                            textBoxHeatingValue.setFocus();
                            textBoxHeatingValue.textBoxFC.SelectAll();
                            return false;
                        }
                        // Plain assignment starts the result from the first write; the three
                        // writes after it are combined with &=, so all of them still run.
                        downloaded = downloadToRegister(textBoxHeatingValue, RegisterNamesFC.HEAT_VALUE);
                        downloaded &= downloadToRegister(textBoxCarbonDioxide, RegisterNamesFC.MOL_01);
                        downloaded &= downloadToRegister(textBoxHydrogen, RegisterNamesFC.MOL_02);
                        downloaded &= downloadToRegister(textBoxCarbonMonoxide, RegisterNamesFC.MOL_03);
                        break;
                }
                return downloaded;
            }
            else
            {
                // Non-override mode runs the same heating value check before handing off to the
                // base class.
                decimal heatingValue = 0;
                if (textBoxHeatingValue.myText != string.Empty &&
                    decimal.TryParse(textBoxHeatingValue.myText, out heatingValue)
                    && heatingValue <= 0)
                {
                    MessageBox.Show("Heating value must be greater than zero!",
                                "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    textBoxHeatingValue.setFocus();
                    textBoxHeatingValue.textBoxFC.SelectAll();
                    return false;
                }
                // The base class does the rest of the checking and downloading when not in
                // override mode.
                return base.checkUserDefined();
            }
        }

        /// <summary>
        /// Writes one box to one register, using the register enum's name as the table key, and
        /// shows the table's error message when the write reports failure.
        /// </summary>
        private bool downloadToRegister(BasicComponents.TextBoxFC textBoxFC, RegisterNamesFC register)
        {
            bool written = false;
            // The table's live reading flag is cleared before each single write, as
            // setTextBoxValue also does before each read.
            _appConfig.modbusTableFunctions.liveReading = false;
            // The box's setMyValue runs before writeRegister is called for this register name.
            textBoxFC.setMyValue();
            written = _appConfig.modbusTableFunctions.writeRegister(register.ToString());
            if (!written)
            {
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage,
                                "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            // The caller combines this result with the others; the error box is already shown on
            // failure.
            return written;
        }

        /// <summary>
        /// Override-mode fill, run once from the constructor. It reads the same registers
        /// checkUserDefined writes: on EPLUS_TS only the chosen well's three composition registers,
        /// elsewhere the heating value and MOL_01 to MOL_03.
        /// </summary>
        private void setForm()
        {
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    switch (_wellNumber)
                    {
                        case 1:
                            setTextBoxValue(textBoxCarbonDioxide, RegisterNamesFC.WELL1_GAS_MOL_03);
                            setTextBoxValue(textBoxHydrogen, RegisterNamesFC.WELL1_GAS_MOL_08);
                            setTextBoxValue(textBoxCarbonMonoxide, RegisterNamesFC.WELL1_GAS_MOL_09);
                            break;
                        case 2:
                            setTextBoxValue(textBoxCarbonDioxide, RegisterNamesFC.WELL2_GAS_MOL_03);
                            setTextBoxValue(textBoxHydrogen, RegisterNamesFC.WELL2_GAS_MOL_08);
                            setTextBoxValue(textBoxCarbonMonoxide, RegisterNamesFC.WELL2_GAS_MOL_09);
                            break;
                        case 3:
                            setTextBoxValue(textBoxCarbonDioxide, RegisterNamesFC.WELL3_GAS_MOL_03);
                            setTextBoxValue(textBoxHydrogen, RegisterNamesFC.WELL3_GAS_MOL_08);
                            setTextBoxValue(textBoxCarbonMonoxide, RegisterNamesFC.WELL3_GAS_MOL_09);
                            break;
                        case 4:
                            setTextBoxValue(textBoxCarbonDioxide, RegisterNamesFC.WELL4_GAS_MOL_03);
                            setTextBoxValue(textBoxHydrogen, RegisterNamesFC.WELL4_GAS_MOL_08);
                            setTextBoxValue(textBoxCarbonMonoxide, RegisterNamesFC.WELL4_GAS_MOL_09);
                            break;
                        case 5:
                            setTextBoxValue(textBoxCarbonDioxide, RegisterNamesFC.WELL5_GAS_MOL_03);
                            setTextBoxValue(textBoxHydrogen, RegisterNamesFC.WELL5_GAS_MOL_08);
                            setTextBoxValue(textBoxCarbonMonoxide, RegisterNamesFC.WELL5_GAS_MOL_09);
                            break;
                        case 6:
                            setTextBoxValue(textBoxCarbonDioxide, RegisterNamesFC.WELL6_GAS_MOL_03);
                            setTextBoxValue(textBoxHydrogen, RegisterNamesFC.WELL6_GAS_MOL_08);
                            setTextBoxValue(textBoxCarbonMonoxide, RegisterNamesFC.WELL6_GAS_MOL_09);
                            break;
                        case 7:
                            setTextBoxValue(textBoxCarbonDioxide, RegisterNamesFC.WELL7_GAS_MOL_03);
                            setTextBoxValue(textBoxHydrogen, RegisterNamesFC.WELL7_GAS_MOL_08);
                            setTextBoxValue(textBoxCarbonMonoxide, RegisterNamesFC.WELL7_GAS_MOL_09);
                            break;
                        case 8:
                            setTextBoxValue(textBoxCarbonDioxide, RegisterNamesFC.WELL8_GAS_MOL_03);
                            setTextBoxValue(textBoxHydrogen, RegisterNamesFC.WELL8_GAS_MOL_08);
                            setTextBoxValue(textBoxCarbonMonoxide, RegisterNamesFC.WELL8_GAS_MOL_09);
                            break;
                        // An unmatched well number reads nothing, so the boxes keep what
                        // InitializeComponent gave them.
                        default:
                            break;
                    }
                    break;
                default:
                    setTextBoxValue(textBoxHeatingValue, RegisterNamesFC.HEAT_VALUE);
                    setTextBoxValue(textBoxCarbonDioxide, RegisterNamesFC.MOL_01);
                    setTextBoxValue(textBoxHydrogen, RegisterNamesFC.MOL_02);
                    setTextBoxValue(textBoxCarbonMonoxide, RegisterNamesFC.MOL_03);
                    break;
            }
        }

        /// <summary>
        /// Reads one register into its box, using the register enum's name as the table key.
        /// </summary>
        private void setTextBoxValue(BasicComponents.TextBoxFC textBoxFC, RegisterNamesFC register)
        {
            _appConfig.modbusTableFunctions.liveReading = false;
            // On a failed read the error is shown and the box keeps its current element; other
            // boxes are still read by setForm.
            if (!_appConfig.modbusTableFunctions.readRegister(register.ToString()))
            {
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage,
                                "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // The box is given the table's element for the register after the read succeeds.
            textBoxFC.element = _appConfig.modbusTableFunctions.getElement(register.ToString());
        }
    }
}
