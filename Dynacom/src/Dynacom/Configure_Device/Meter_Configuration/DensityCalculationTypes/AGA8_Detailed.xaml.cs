/*
 * Lets the user edit the 21 gas-component mole percentages for the detailed AGA8 density setting
 * and binds each text box to a Modbus register through the WindowBase hooks. The register set
 * depends on the flow computer. An EPLUS_TS uses a per-well block chosen by _wellNumber (1 to 8).
 * Any other model uses one shared MOL_01 to MOL_21 block plus the equation-type and recalc
 * registers. While the user types, focus and text-change handlers share one backup string and a
 * running total, so unparsable or negative input is rolled back and the total label turns red
 * above 100. checkUserDefined rejects a total that does not round to 100.0000, and
 * setUserDefinedValues sets the recalc registers in the Modbus table before handing on to the base
 * method.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Dynacom.BasicClasses;

namespace Dynacom.Configure_Device.Meter_Configuration.DensityCalculationTypes
{
    /// <summary>
    /// Interaction logic for AGA8_Detailed.xaml
    /// </summary>
    public partial class AGA8_Detailed : WindowBase
    {
        /// <summary>
        /// Selects which well's register block the EPLUS_TS branches use. The first constructor
        /// leaves it at 1. A value outside 1 to 8 matches no case, so both switch statements then
        /// add no group and bind no text box.
        /// </summary>
        private int _wellNumber = 1;
        /// <summary>
        /// Holds the sum of all component boxes as last computed by setTotalPercentage.
        /// checkUserDefined reads this field rather than the boxes, so it has to be refreshed after
        /// every accepted edit for the check to see current values.
        /// </summary>
        private double _totalPercentage = 0;
        /// <summary>
        /// Holds the text of the box that last gained focus or last passed validation. One field
        /// serves all 21 boxes because only the focused box is being edited at a time.
        /// checkTotalPercentage writes it back when new text is rejected.
        /// </summary>
        private string _textBoxBackupedText = string.Empty;

        /// <summary>
        /// Opens the window for the default well 1, which only affects the EPLUS_TS branches.
        /// </summary>
        public AGA8_Detailed(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            InitializeComponent();
            // setForm runs after InitializeComponent because it is handed windowGrid, and the
            // named text boxes used by the overrides exist only once the XAML has been loaded.
            setForm(windowGrid);
            // Computes the starting total from whatever the boxes hold at this point, so the label
            // and _totalPercentage are set before any handler is attached on Loaded.
            setTotalPercentage();
            _helpID = "Density Equations";
        }

        /// <summary>
        /// Opens the window for a given well; on an EPLUS_TS this decides which WELLn register
        /// block is grouped and bound.
        /// </summary>
        public AGA8_Detailed(ref AppConfig appConfig, Window owner, int wellNumber)
            : base(ref appConfig, owner)
        {
            InitializeComponent();
            //set Well Number
            _wellNumber = wellNumber;
            // The well number is stored before setForm, so if the base calls the well-dependent
            // overrides during setup they see the requested well and not the default 1.
            setForm(windowGrid);
            setTotalPercentage();
            _helpID = "Density Equations";
        }

        //Overrided to inherit
        //set only the elements required
        //to uploadDownload
        internal override void setUploadDownloadFC()
        {
            // Chooses what is transferred with the device for this window. An EPLUS_TS moves one
            // whole per-well data group. Other models move the shared mole-percentage group plus
            // the two single registers that setUserDefinedValues fills in.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    // Example: _wellNumber 3 adds WELL3_DATA_B only. A value such as 0 or 9
                    // reaches the empty default, so no component data is listed for transfer.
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

                        default:
                            break;
                    }
                    break;

                default:
                    // On models other than EPLUS_TS, DENS_EQ_TYPE and AGA8_RECALC are listed next
                    // to the mole group because setUserDefinedValues writes both of them.
                    addGroup(GroupsFC.MOL_PERCENTAGES);
                    addRegister(RegisterNamesFC.DENS_EQ_TYPE);
                    addRegister(RegisterNamesFC.AGA8_RECALC);
                    break;
            }
        }

        //Overrided to inherit
        //set the Modbus registers to form controls
        internal override void initializeForm(bool fill)
        {
            // Binds each of the 21 text boxes to one register, using the same component order in
            // every branch. Methane is always slot 01 and argon slot 21. Adding or reordering a
            // component therefore has to be repeated in all nine lists, in setTotalPercentage and
            // in WindowBase_Loaded.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    // Per-well binding on an EPLUS_TS. For example, well 2 maps textBoxMethane to
                    // WELL2_GAS_MOL_01 and textBoxArgon to WELL2_GAS_MOL_21. An unmatched well
                    // leaves every box unbound.
                    switch (_wellNumber)
                    {
                        case 1:
                            setElement(textBoxMethane, RegisterNamesFC.WELL1_GAS_MOL_01);
                            setElement(textBoxNitrogen, RegisterNamesFC.WELL1_GAS_MOL_02);
                            setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL1_GAS_MOL_03);
                            setElement(textBoxEthane, RegisterNamesFC.WELL1_GAS_MOL_04);
                            setElement(textBoxPropane, RegisterNamesFC.WELL1_GAS_MOL_05);
                            setElement(textBoxWater, RegisterNamesFC.WELL1_GAS_MOL_06);
                            setElement(textBoxHydrogeneSulfide, RegisterNamesFC.WELL1_GAS_MOL_07);
                            setElement(textBoxHydrogene, RegisterNamesFC.WELL1_GAS_MOL_08);
                            setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL1_GAS_MOL_09);
                            setElement(textBoxOxigene, RegisterNamesFC.WELL1_GAS_MOL_10);
                            setElement(textBoxiButane, RegisterNamesFC.WELL1_GAS_MOL_11);
                            setElement(textBoxnButane, RegisterNamesFC.WELL1_GAS_MOL_12);
                            setElement(textBoxiPentane, RegisterNamesFC.WELL1_GAS_MOL_13);
                            setElement(textBoxnPentane, RegisterNamesFC.WELL1_GAS_MOL_14);
                            setElement(textBoxnHexane, RegisterNamesFC.WELL1_GAS_MOL_15);
                            setElement(textBoxnHeptane, RegisterNamesFC.WELL1_GAS_MOL_16);
                            setElement(textBoxnOctane, RegisterNamesFC.WELL1_GAS_MOL_17);
                            setElement(textBoxnNonane, RegisterNamesFC.WELL1_GAS_MOL_18);
                            setElement(textBoxnDecane, RegisterNamesFC.WELL1_GAS_MOL_19);
                            setElement(textBoxHelium, RegisterNamesFC.WELL1_GAS_MOL_20);
                            setElement(textBoxArgon, RegisterNamesFC.WELL1_GAS_MOL_21);
                            break;

                        case 2:
                            setElement(textBoxMethane, RegisterNamesFC.WELL2_GAS_MOL_01);
                            setElement(textBoxNitrogen, RegisterNamesFC.WELL2_GAS_MOL_02);
                            setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL2_GAS_MOL_03);
                            setElement(textBoxEthane, RegisterNamesFC.WELL2_GAS_MOL_04);
                            setElement(textBoxPropane, RegisterNamesFC.WELL2_GAS_MOL_05);
                            setElement(textBoxWater, RegisterNamesFC.WELL2_GAS_MOL_06);
                            setElement(textBoxHydrogeneSulfide, RegisterNamesFC.WELL2_GAS_MOL_07);
                            setElement(textBoxHydrogene, RegisterNamesFC.WELL2_GAS_MOL_08);
                            setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL2_GAS_MOL_09);
                            setElement(textBoxOxigene, RegisterNamesFC.WELL2_GAS_MOL_10);
                            setElement(textBoxiButane, RegisterNamesFC.WELL2_GAS_MOL_11);
                            setElement(textBoxnButane, RegisterNamesFC.WELL2_GAS_MOL_12);
                            setElement(textBoxiPentane, RegisterNamesFC.WELL2_GAS_MOL_13);
                            setElement(textBoxnPentane, RegisterNamesFC.WELL2_GAS_MOL_14);
                            setElement(textBoxnHexane, RegisterNamesFC.WELL2_GAS_MOL_15);
                            setElement(textBoxnHeptane, RegisterNamesFC.WELL2_GAS_MOL_16);
                            setElement(textBoxnOctane, RegisterNamesFC.WELL2_GAS_MOL_17);
                            setElement(textBoxnNonane, RegisterNamesFC.WELL2_GAS_MOL_18);
                            setElement(textBoxnDecane, RegisterNamesFC.WELL2_GAS_MOL_19);
                            setElement(textBoxHelium, RegisterNamesFC.WELL2_GAS_MOL_20);
                            setElement(textBoxArgon, RegisterNamesFC.WELL2_GAS_MOL_21);
                            break;

                        case 3:
                            setElement(textBoxMethane, RegisterNamesFC.WELL3_GAS_MOL_01);
                            setElement(textBoxNitrogen, RegisterNamesFC.WELL3_GAS_MOL_02);
                            setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL3_GAS_MOL_03);
                            setElement(textBoxEthane, RegisterNamesFC.WELL3_GAS_MOL_04);
                            setElement(textBoxPropane, RegisterNamesFC.WELL3_GAS_MOL_05);
                            setElement(textBoxWater, RegisterNamesFC.WELL3_GAS_MOL_06);
                            setElement(textBoxHydrogeneSulfide, RegisterNamesFC.WELL3_GAS_MOL_07);
                            setElement(textBoxHydrogene, RegisterNamesFC.WELL3_GAS_MOL_08);
                            setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL3_GAS_MOL_09);
                            setElement(textBoxOxigene, RegisterNamesFC.WELL3_GAS_MOL_10);
                            setElement(textBoxiButane, RegisterNamesFC.WELL3_GAS_MOL_11);
                            setElement(textBoxnButane, RegisterNamesFC.WELL3_GAS_MOL_12);
                            setElement(textBoxiPentane, RegisterNamesFC.WELL3_GAS_MOL_13);
                            setElement(textBoxnPentane, RegisterNamesFC.WELL3_GAS_MOL_14);
                            setElement(textBoxnHexane, RegisterNamesFC.WELL3_GAS_MOL_15);
                            setElement(textBoxnHeptane, RegisterNamesFC.WELL3_GAS_MOL_16);
                            setElement(textBoxnOctane, RegisterNamesFC.WELL3_GAS_MOL_17);
                            setElement(textBoxnNonane, RegisterNamesFC.WELL3_GAS_MOL_18);
                            setElement(textBoxnDecane, RegisterNamesFC.WELL3_GAS_MOL_19);
                            setElement(textBoxHelium, RegisterNamesFC.WELL3_GAS_MOL_20);
                            setElement(textBoxArgon, RegisterNamesFC.WELL3_GAS_MOL_21);
                            break;

                        case 4:
                            setElement(textBoxMethane, RegisterNamesFC.WELL4_GAS_MOL_01);
                            setElement(textBoxNitrogen, RegisterNamesFC.WELL4_GAS_MOL_02);
                            setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL4_GAS_MOL_03);
                            setElement(textBoxEthane, RegisterNamesFC.WELL4_GAS_MOL_04);
                            setElement(textBoxPropane, RegisterNamesFC.WELL4_GAS_MOL_05);
                            setElement(textBoxWater, RegisterNamesFC.WELL4_GAS_MOL_06);
                            setElement(textBoxHydrogeneSulfide, RegisterNamesFC.WELL4_GAS_MOL_07);
                            setElement(textBoxHydrogene, RegisterNamesFC.WELL4_GAS_MOL_08);
                            setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL4_GAS_MOL_09);
                            setElement(textBoxOxigene, RegisterNamesFC.WELL4_GAS_MOL_10);
                            setElement(textBoxiButane, RegisterNamesFC.WELL4_GAS_MOL_11);
                            setElement(textBoxnButane, RegisterNamesFC.WELL4_GAS_MOL_12);
                            setElement(textBoxiPentane, RegisterNamesFC.WELL4_GAS_MOL_13);
                            setElement(textBoxnPentane, RegisterNamesFC.WELL4_GAS_MOL_14);
                            setElement(textBoxnHexane, RegisterNamesFC.WELL4_GAS_MOL_15);
                            setElement(textBoxnHeptane, RegisterNamesFC.WELL4_GAS_MOL_16);
                            setElement(textBoxnOctane, RegisterNamesFC.WELL4_GAS_MOL_17);
                            setElement(textBoxnNonane, RegisterNamesFC.WELL4_GAS_MOL_18);
                            setElement(textBoxnDecane, RegisterNamesFC.WELL4_GAS_MOL_19);
                            setElement(textBoxHelium, RegisterNamesFC.WELL4_GAS_MOL_20);
                            setElement(textBoxArgon, RegisterNamesFC.WELL4_GAS_MOL_21);
                            break;

                        case 5:
                            setElement(textBoxMethane, RegisterNamesFC.WELL5_GAS_MOL_01);
                            setElement(textBoxNitrogen, RegisterNamesFC.WELL5_GAS_MOL_02);
                            setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL5_GAS_MOL_03);
                            setElement(textBoxEthane, RegisterNamesFC.WELL5_GAS_MOL_04);
                            setElement(textBoxPropane, RegisterNamesFC.WELL5_GAS_MOL_05);
                            setElement(textBoxWater, RegisterNamesFC.WELL5_GAS_MOL_06);
                            setElement(textBoxHydrogeneSulfide, RegisterNamesFC.WELL5_GAS_MOL_07);
                            setElement(textBoxHydrogene, RegisterNamesFC.WELL5_GAS_MOL_08);
                            setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL5_GAS_MOL_09);
                            setElement(textBoxOxigene, RegisterNamesFC.WELL5_GAS_MOL_10);
                            setElement(textBoxiButane, RegisterNamesFC.WELL5_GAS_MOL_11);
                            setElement(textBoxnButane, RegisterNamesFC.WELL5_GAS_MOL_12);
                            setElement(textBoxiPentane, RegisterNamesFC.WELL5_GAS_MOL_13);
                            setElement(textBoxnPentane, RegisterNamesFC.WELL5_GAS_MOL_14);
                            setElement(textBoxnHexane, RegisterNamesFC.WELL5_GAS_MOL_15);
                            setElement(textBoxnHeptane, RegisterNamesFC.WELL5_GAS_MOL_16);
                            setElement(textBoxnOctane, RegisterNamesFC.WELL5_GAS_MOL_17);
                            setElement(textBoxnNonane, RegisterNamesFC.WELL5_GAS_MOL_18);
                            setElement(textBoxnDecane, RegisterNamesFC.WELL5_GAS_MOL_19);
                            setElement(textBoxHelium, RegisterNamesFC.WELL5_GAS_MOL_20);
                            setElement(textBoxArgon, RegisterNamesFC.WELL5_GAS_MOL_21);
                            break;

                        case 6:
                            setElement(textBoxMethane, RegisterNamesFC.WELL6_GAS_MOL_01);
                            setElement(textBoxNitrogen, RegisterNamesFC.WELL6_GAS_MOL_02);
                            setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL6_GAS_MOL_03);
                            setElement(textBoxEthane, RegisterNamesFC.WELL6_GAS_MOL_04);
                            setElement(textBoxPropane, RegisterNamesFC.WELL6_GAS_MOL_05);
                            setElement(textBoxWater, RegisterNamesFC.WELL6_GAS_MOL_06);
                            setElement(textBoxHydrogeneSulfide, RegisterNamesFC.WELL6_GAS_MOL_07);
                            setElement(textBoxHydrogene, RegisterNamesFC.WELL6_GAS_MOL_08);
                            setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL6_GAS_MOL_09);
                            setElement(textBoxOxigene, RegisterNamesFC.WELL6_GAS_MOL_10);
                            setElement(textBoxiButane, RegisterNamesFC.WELL6_GAS_MOL_11);
                            setElement(textBoxnButane, RegisterNamesFC.WELL6_GAS_MOL_12);
                            setElement(textBoxiPentane, RegisterNamesFC.WELL6_GAS_MOL_13);
                            setElement(textBoxnPentane, RegisterNamesFC.WELL6_GAS_MOL_14);
                            setElement(textBoxnHexane, RegisterNamesFC.WELL6_GAS_MOL_15);
                            setElement(textBoxnHeptane, RegisterNamesFC.WELL6_GAS_MOL_16);
                            setElement(textBoxnOctane, RegisterNamesFC.WELL6_GAS_MOL_17);
                            setElement(textBoxnNonane, RegisterNamesFC.WELL6_GAS_MOL_18);
                            setElement(textBoxnDecane, RegisterNamesFC.WELL6_GAS_MOL_19);
                            setElement(textBoxHelium, RegisterNamesFC.WELL6_GAS_MOL_20);
                            setElement(textBoxArgon, RegisterNamesFC.WELL6_GAS_MOL_21);
                            break;

                        case 7:
                            setElement(textBoxMethane, RegisterNamesFC.WELL7_GAS_MOL_01);
                            setElement(textBoxNitrogen, RegisterNamesFC.WELL7_GAS_MOL_02);
                            setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL7_GAS_MOL_03);
                            setElement(textBoxEthane, RegisterNamesFC.WELL7_GAS_MOL_04);
                            setElement(textBoxPropane, RegisterNamesFC.WELL7_GAS_MOL_05);
                            setElement(textBoxWater, RegisterNamesFC.WELL7_GAS_MOL_06);
                            setElement(textBoxHydrogeneSulfide, RegisterNamesFC.WELL7_GAS_MOL_07);
                            setElement(textBoxHydrogene, RegisterNamesFC.WELL7_GAS_MOL_08);
                            setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL7_GAS_MOL_09);
                            setElement(textBoxOxigene, RegisterNamesFC.WELL7_GAS_MOL_10);
                            setElement(textBoxiButane, RegisterNamesFC.WELL7_GAS_MOL_11);
                            setElement(textBoxnButane, RegisterNamesFC.WELL7_GAS_MOL_12);
                            setElement(textBoxiPentane, RegisterNamesFC.WELL7_GAS_MOL_13);
                            setElement(textBoxnPentane, RegisterNamesFC.WELL7_GAS_MOL_14);
                            setElement(textBoxnHexane, RegisterNamesFC.WELL7_GAS_MOL_15);
                            setElement(textBoxnHeptane, RegisterNamesFC.WELL7_GAS_MOL_16);
                            setElement(textBoxnOctane, RegisterNamesFC.WELL7_GAS_MOL_17);
                            setElement(textBoxnNonane, RegisterNamesFC.WELL7_GAS_MOL_18);
                            setElement(textBoxnDecane, RegisterNamesFC.WELL7_GAS_MOL_19);
                            setElement(textBoxHelium, RegisterNamesFC.WELL7_GAS_MOL_20);
                            setElement(textBoxArgon, RegisterNamesFC.WELL7_GAS_MOL_21);
                            break;

                        case 8:
                            setElement(textBoxMethane, RegisterNamesFC.WELL8_GAS_MOL_01);
                            setElement(textBoxNitrogen, RegisterNamesFC.WELL8_GAS_MOL_02);
                            setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL8_GAS_MOL_03);
                            setElement(textBoxEthane, RegisterNamesFC.WELL8_GAS_MOL_04);
                            setElement(textBoxPropane, RegisterNamesFC.WELL8_GAS_MOL_05);
                            setElement(textBoxWater, RegisterNamesFC.WELL8_GAS_MOL_06);
                            setElement(textBoxHydrogeneSulfide, RegisterNamesFC.WELL8_GAS_MOL_07);
                            setElement(textBoxHydrogene, RegisterNamesFC.WELL8_GAS_MOL_08);
                            setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL8_GAS_MOL_09);
                            setElement(textBoxOxigene, RegisterNamesFC.WELL8_GAS_MOL_10);
                            setElement(textBoxiButane, RegisterNamesFC.WELL8_GAS_MOL_11);
                            setElement(textBoxnButane, RegisterNamesFC.WELL8_GAS_MOL_12);
                            setElement(textBoxiPentane, RegisterNamesFC.WELL8_GAS_MOL_13);
                            setElement(textBoxnPentane, RegisterNamesFC.WELL8_GAS_MOL_14);
                            setElement(textBoxnHexane, RegisterNamesFC.WELL8_GAS_MOL_15);
                            setElement(textBoxnHeptane, RegisterNamesFC.WELL8_GAS_MOL_16);
                            setElement(textBoxnOctane, RegisterNamesFC.WELL8_GAS_MOL_17);
                            setElement(textBoxnNonane, RegisterNamesFC.WELL8_GAS_MOL_18);
                            setElement(textBoxnDecane, RegisterNamesFC.WELL8_GAS_MOL_19);
                            setElement(textBoxHelium, RegisterNamesFC.WELL8_GAS_MOL_20);
                            setElement(textBoxArgon, RegisterNamesFC.WELL8_GAS_MOL_21);
                            break;

                        default:
                            break;
                    }
                    break;

                // Any other flow computer has one composition, so the well number is ignored and
                // the plain MOL_nn registers are used.
                default:
                    setElement(textBoxMethane, RegisterNamesFC.MOL_01);
                    setElement(textBoxNitrogen, RegisterNamesFC.MOL_02);
                    setElement(textBoxCarbonDioxide, RegisterNamesFC.MOL_03);
                    setElement(textBoxEthane, RegisterNamesFC.MOL_04);
                    setElement(textBoxPropane, RegisterNamesFC.MOL_05);
                    setElement(textBoxWater, RegisterNamesFC.MOL_06);
                    setElement(textBoxHydrogeneSulfide, RegisterNamesFC.MOL_07);
                    setElement(textBoxHydrogene, RegisterNamesFC.MOL_08);
                    setElement(textBoxCarbonMonoxide, RegisterNamesFC.MOL_09);
                    setElement(textBoxOxigene, RegisterNamesFC.MOL_10);
                    setElement(textBoxiButane, RegisterNamesFC.MOL_11);
                    setElement(textBoxnButane, RegisterNamesFC.MOL_12);
                    setElement(textBoxiPentane, RegisterNamesFC.MOL_13);
                    setElement(textBoxnPentane, RegisterNamesFC.MOL_14);
                    setElement(textBoxnHexane, RegisterNamesFC.MOL_15);
                    setElement(textBoxnHeptane, RegisterNamesFC.MOL_16);
                    setElement(textBoxnOctane, RegisterNamesFC.MOL_17);
                    setElement(textBoxnNonane, RegisterNamesFC.MOL_18);
                    setElement(textBoxnDecane, RegisterNamesFC.MOL_19);
                    setElement(textBoxHelium, RegisterNamesFC.MOL_20);
                    setElement(textBoxArgon, RegisterNamesFC.MOL_21);
                    break;
            }
        }

        //Added to inherit
        //to overwrite the checkUserDefined() function
        //of the WindowBase Class
        internal override bool checkUserDefined()
        {

            // Rounds to four decimals before comparing, so binary noise from summing doubles does
            // not fail a correct entry. A sum of 99.99996 rounds to 100.0000 and passes. A sum of
            // 99.9999 shows the error and returns false without running the base checks.
            if (Math.Round(_totalPercentage, 4) != 100)
            {
                MessageBox.Show("Total percentage must be 100.0000.", "ERROR",
                                 MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }

            // Only a composition that totals 100 reaches the base class checks.
            return base.checkUserDefined();
        }

        #region "Menu_Bar_Functions"

        //
        //Read a single register from the device
        //
        private ushort readRegister(RegisterNamesFC register)
        {
            // Stays 0 when the read fails. A failed read and a register that really holds 0
            // therefore give the caller the same value.
            ushort result = 0;

            // Live reading is switched off before the one-off read, and this method leaves it off
            // afterwards.
            _appConfig.modbusTableFunctions.liveReading = false;

            // The register is looked up in the Modbus table by the text of its enum name, both for
            // the read and for getElement below.
            if (!_appConfig.modbusTableFunctions.readRegister(register.ToString()))
            {
                // A failed read is logged and also shown to the user, and the method then returns
                // the default 0.
                Logger.Logger.Error("AGA8 Detailed ERROR: " + _appConfig.modbusTableFunctions.errorMessage, "AGA8 Detailed Window");

                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR",
                                 MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // The stored valueCFG is converted to a 16-bit unsigned value.
                // setUserDefinedValues compares this result with 1.
                result = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(register.ToString()).valueCFG);
            }

            return result;
        }

        #endregion

        //
        //Set the total percentage
        //of all the components
        //
        #region "Total Percentage Functions"

        //
        //Attach the focus and text changed handlers
        //to the component textboxes
        private void WindowBase_Loaded(object sender, RoutedEventArgs e)
        {
            // The focus handlers save each box's text before editing begins, so a rejected edit
            // can be rolled back to what the box held on entry.
            textBoxMethane.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxNitrogen.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxCarbonDioxide.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxEthane.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxPropane.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxWater.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxHydrogeneSulfide.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxHydrogene.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxCarbonMonoxide.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxOxigene.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxiButane.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxnButane.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxiPentane.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxnPentane.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxnHexane.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxnHeptane.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxnOctane.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxnNonane.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxnDecane.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxHelium.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);
            textBoxArgon.myGotFocus += new BasicComponents.TextBoxFC.TextBoxFCEvent(BackupTextBoxText);

            // The text-change handlers validate each change and refresh the total. They are
            // attached on Loaded, after the constructor has already computed the first total, so
            // that first total comes from the constructor call rather than from these handlers.
            textBoxMethane.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxNitrogen.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxCarbonDioxide.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxEthane.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxPropane.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxWater.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxHydrogeneSulfide.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxHydrogene.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxCarbonMonoxide.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxOxigene.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxiButane.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxnButane.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxiPentane.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxnPentane.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxnHexane.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxnHeptane.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxnOctane.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxnNonane.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxnDecane.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxHelium.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
            textBoxArgon.myTextChanged += new BasicComponents.TextBoxFC.TextBoxFCEvent(checkTotalPercentage);
        }

        //Sets the total percentage of the Elements
        //calculating the sum of the percentages of each
        private void setTotalPercentage()
        {
            // Sums every non-empty box after rounding each value to four decimals. For example,
            // 12.34567 is counted as 12.3457.
            double percentage = 0;
            // This list must contain all 21 component boxes. A box left out here is not counted in
            // the total that checkUserDefined tests.
            foreach (Dynacom.BasicComponents.TextBoxFC loopTextbox in new System.Collections.ArrayList()
                                        {
                                            textBoxMethane, textBoxNitrogen, textBoxCarbonDioxide, textBoxEthane,
                                            textBoxPropane, textBoxWater, textBoxHydrogeneSulfide, textBoxHydrogene,
                                            textBoxCarbonMonoxide, textBoxOxigene, textBoxiButane, textBoxnButane,
                                            textBoxiPentane, textBoxnPentane, textBoxnHexane, textBoxnHeptane,
                                            textBoxnOctane, textBoxnNonane, textBoxnDecane, textBoxHelium, textBoxArgon
                                        })
            {
                // Empty boxes are skipped, which adds the same amount as a 0 would.
                if (loopTextbox.textBoxFC.Text != string.Empty)
                {
                    percentage += Math.Round(Convert.ToDouble(loopTextbox.textBoxFC.Text), 4);

                    // The colour is set from the running sum at each non-empty box, so the last
                    // non-empty box decides it using the full sum. Example: boxes holding 60, 30
                    // and 15 give 105, a red label and the text 105.0000.
                    if (percentage > 100)
                    {
                        myLabelTotal.Background = Brushes.IndianRed;
                        _totalPercentage = percentage;
                    }
                    else
                    {
                        // Clearing the local value lets the label fall back to its styled or
                        // inherited background instead of a fixed colour.
                        myLabelTotal.ClearValue(BackgroundProperty);
                        _totalPercentage = percentage;
                    }
                }
            }

            // The total is shown with exactly four decimals, matching the rounding used in
            // checkUserDefined.
            myLabelTotal.Content = _totalPercentage.ToString("0.0000");
        }

        //
        //Validate as convert to float the content of the 
        //input textbox, in all cases
        //
        private void checkTotalPercentage(object sender, EventArgs e)
        {
            float result = 0;

            // An empty box is treated as zero. Any other text must parse as a float under the
            // current culture.
            if ((sender as TextBox).Text != string.Empty)
            {
                // Unparsable text, such as "abc" or "1.2.3", puts back the saved text and leaves
                // the total unchanged.
                if (float.TryParse((sender as TextBox).Text, out result) == false)
                {
                    (sender as TextBox).Text = _textBoxBackupedText;
                }
                else
                {
                    // Negative values, such as -5, are refused the same way. Zero and positive
                    // values pass with no per-box upper limit, because only the total is checked
                    // against 100.
                    if (result < 0)
                    {
                        (sender as TextBox).Text = _textBoxBackupedText;
                    }
                    else
                    {
                        // The total is recomputed from all boxes. The accepted text then becomes
                        // the new backup, so a later bad keystroke returns to this value rather
                        // than to the text the box had when it gained focus.
                        setTotalPercentage();
                        _textBoxBackupedText = (sender as TextBox).Text;
                    }
                }
            }
            else
            {
                // The total is recomputed while the box is still empty, which counts it as 0. The
                // box and the backup are then both set to "0", so the field never stays blank.
                setTotalPercentage();
                (sender as TextBox).Text = "0";
                _textBoxBackupedText = "0";
            }
        }

        //
        //Store the String the String BackupedText
        //from the Textbox which is focused
        private void BackupTextBoxText(object sender, EventArgs e)
        {
            // Saved on focus so that checkTotalPercentage has a fallback value. SelectAll lets the
            // first keystroke replace the whole value.
            _textBoxBackupedText = (sender as TextBox).Text;
            (sender as TextBox).SelectAll();
        }

        //Overrided to inherit from
        //WindowBase class and 
        //to set the Aga8 Recalc register
        internal override void setUserDefinedValues()
        {
            // Sets register values in the Modbus table and then calls the base method, so these
            // values are already in the table when the base runs.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    // if on line and the prove request status register reads 1 THEN write the Registers
                    if ((_appConfig.isOnLine == true) && (readRegister(RegisterNamesFC.CURR_PROVE_REQ_STATUS) == 1))
                    {
                        // Both recalc registers are set to 1 for the EPLUS_TS.
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AGA8_RECALC.ToString(), 1);
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AGA8_RECALC_2.ToString(), 1);
                    }
                    break;

                default:
                    // Sets the density-equation-type register to 3 and the recalc register to 1.
                    // Both registers are in this model's transfer list from setUploadDownloadFC.
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.DENS_EQ_TYPE.ToString(), 3);
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AGA8_RECALC.ToString(), 1);
                    break;
            }

            //Call the base function
            base.setUserDefinedValues();
        }

        #endregion
    }
}
