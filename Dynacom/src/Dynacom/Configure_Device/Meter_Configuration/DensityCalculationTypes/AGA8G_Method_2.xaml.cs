/*
 * Binds this window's SG, nitrogen, carbon dioxide, hydrogen and carbon monoxide text boxes to
 * flow-computer registers. It picks register names by device type and, on EPLUS_TS devices, by a
 * well number from 1 to 8. setUploadDownloadFC names the register groups to transfer,
 * initializeForm ties each text box to a register, and setUserDefinedValues writes the equation
 * type before handing off to the base. Both of the first two branch on _wellNumber, so the well
 * must be stored before they run. The relativeDensitySG property lets the opening window pass in
 * and read back the SG text.
 */
namespace Dynacom.Configure_Device.Meter_Configuration.DensityCalculationTypes
{
    using Dynacom.BasicClasses;
    using System.Windows;

    /// <summary>
    /// Interaction logic for AGA8G_Method_2.xaml
    /// </summary>
    public partial class AGA8G_Method_2 : WindowBase
    {
        /// <summary>
        /// Backing value for relativeDensitySG. It changes only when the property is set, or when
        /// setUserDefinedValues copies the SG text back on a device other than EPLUS_TS.
        /// </summary>
        private string _relativeDensity = string.Empty;
        /// <summary>
        /// Well selector for EPLUS_TS devices. A value outside 1 to 8 matches no switch case, so no
        /// group is added and no text box is bound.
        /// </summary>
        private int _wellNumber = 1;

        /// <summary>
        /// Single-well constructor: _wellNumber keeps its initializer value 1, which C# assigns
        /// before the base constructor runs.
        /// </summary>
        public AGA8G_Method_2(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            InitializeComponent();
            this.setForm(windowGrid);
            this._helpID = "Density Equations";
        }

        public AGA8G_Method_2(ref AppConfig appConfig, Window owner, int wellNumber)
            : base(ref appConfig, owner)
        {
            InitializeComponent();
            // Assigned before setForm, so anything setForm triggers sees the chosen well rather
            // than the default 1.
            this._wellNumber = wellNumber;
            this.setForm(windowGrid);
            this._helpID = "Density Equations";
        }

        /// <summary>
        /// Relative density used by main window
        /// </summary>
        public string relativeDensitySG
        {
            get { return _relativeDensity; }
            // Writes both the field and the displayed text, so the window opens showing the
            // caller's value. Typing in the box changes the getter's result only after
            // setUserDefinedValues copies the text back.
            set 
            { 
                _relativeDensity = value;
                textBoxSG.textBoxFC.Text = value;
            }
        }

        internal override void setUploadDownloadFC()
        {
            // EPLUS_TS transfers one per-well data group chosen by _wellNumber. Every other device
            // transfers the shared configuration and mole-percentage groups, plus the DENS_EQ_TYPE
            // register that setUserDefinedValues writes.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    switch (_wellNumber)
                    {
                        case 1: 
                            this.addGroup(GroupsFC.WELL1_DATA_B); 
                            break;
                        case 2: 
                            this.addGroup(GroupsFC.WELL2_DATA_B); 
                            break;
                        case 3: 
                            this.addGroup(GroupsFC.WELL3_DATA_B); 
                            break;
                        case 4: 
                            this.addGroup(GroupsFC.WELL4_DATA_B); 
                            break;
                        case 5: 
                            this.addGroup(GroupsFC.WELL5_DATA_B); 
                            break;
                        case 6: 
                            this.addGroup(GroupsFC.WELL6_DATA_B); 
                            break;
                        case 7: 
                            this.addGroup(GroupsFC.WELL7_DATA_B); 
                            break;
                        case 8: 
                            this.addGroup(GroupsFC.WELL8_DATA_B); 
                            break;
                    }
                    break;
                default:
                    this.addGroup(GroupsFC.CFG_2);
                    this.addGroup(GroupsFC.MOL_PERCENTAGES);
                    this.addRegister(RegisterNamesFC.DENS_EQ_TYPE);
                    break;
            }
        }

        internal override void initializeForm(bool fill)
        {
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    // Each well case binds the same five text boxes to that well's own registers.
                    // The suffixes 02, 03, 08 and 09 do not line up with the MOL_01 to MOL_04 used
                    // in the default branch, so pairings cannot be copied between branches by
                    // position.
                    switch (_wellNumber)
                    {
                        case 1:
                            this.setElement(textBoxSG, RegisterNamesFC.WELL1_GAS_SG_OVERR);
                            this.setElement(textBoxNitrogen, RegisterNamesFC.WELL1_GAS_MOL_02);
                            this.setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL1_GAS_MOL_03);
                            this.setElement(textBoxHydrogen, RegisterNamesFC.WELL1_GAS_MOL_08);
                            this.setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL1_GAS_MOL_09);
                            break;
                        case 2:
                             this.setElement(textBoxSG, RegisterNamesFC.WELL2_GAS_SG_OVERR);
                             this.setElement(textBoxNitrogen, RegisterNamesFC.WELL2_GAS_MOL_02);
                             this.setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL2_GAS_MOL_03);
                             this.setElement(textBoxHydrogen, RegisterNamesFC.WELL2_GAS_MOL_08);
                             this.setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL2_GAS_MOL_09);
                            break;
                        case 3:
                            this.setElement(textBoxSG, RegisterNamesFC.WELL3_GAS_SG_OVERR);
                            this.setElement(textBoxNitrogen, RegisterNamesFC.WELL3_GAS_MOL_02);
                            this.setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL3_GAS_MOL_03);
                            this.setElement(textBoxHydrogen, RegisterNamesFC.WELL3_GAS_MOL_08);
                            this.setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL3_GAS_MOL_09);
                            break;
                        case 4:
                            this.setElement(textBoxSG, RegisterNamesFC.WELL4_GAS_SG_OVERR);
                            this.setElement(textBoxNitrogen, RegisterNamesFC.WELL4_GAS_MOL_02);
                            this.setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL4_GAS_MOL_03);
                            this.setElement(textBoxHydrogen, RegisterNamesFC.WELL4_GAS_MOL_08);
                            this.setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL4_GAS_MOL_09);
                            break;
                        case 5:
                            this.setElement(textBoxSG, RegisterNamesFC.WELL5_GAS_SG_OVERR);
                            this.setElement(textBoxNitrogen, RegisterNamesFC.WELL5_GAS_MOL_02);
                            this.setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL5_GAS_MOL_03);
                            this.setElement(textBoxHydrogen, RegisterNamesFC.WELL5_GAS_MOL_08);
                            this.setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL5_GAS_MOL_09);
                            break;
                        case 6:
                            this.setElement(textBoxSG, RegisterNamesFC.WELL6_GAS_SG_OVERR);
                            this.setElement(textBoxNitrogen, RegisterNamesFC.WELL6_GAS_MOL_02);
                            this.setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL6_GAS_MOL_03);
                            this.setElement(textBoxHydrogen, RegisterNamesFC.WELL6_GAS_MOL_08);
                            this.setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL6_GAS_MOL_09);
                            break;
                        case 7:
                            this.setElement(textBoxSG, RegisterNamesFC.WELL7_GAS_SG_OVERR);
                            this.setElement(textBoxNitrogen, RegisterNamesFC.WELL7_GAS_MOL_02);
                            this.setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL7_GAS_MOL_03);
                            this.setElement(textBoxHydrogen, RegisterNamesFC.WELL7_GAS_MOL_08);
                            this.setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL7_GAS_MOL_09);
                            break;
                        case 8:
                            this.setElement(textBoxSG, RegisterNamesFC.WELL8_GAS_SG_OVERR);
                            this.setElement(textBoxNitrogen, RegisterNamesFC.WELL8_GAS_MOL_02);
                            this.setElement(textBoxCarbonDioxide, RegisterNamesFC.WELL8_GAS_MOL_03);
                            this.setElement(textBoxHydrogen, RegisterNamesFC.WELL8_GAS_MOL_08);
                            this.setElement(textBoxCarbonMonoxide, RegisterNamesFC.WELL8_GAS_MOL_09);
                            break;
                    }
                    break;
                default:
                     // Devices other than EPLUS_TS share one set of registers: RELATIV_DENSITY for
                     // SG and MOL_01 to MOL_04 for the four components.
                     this.setElement(textBoxSG, RegisterNamesFC.RELATIV_DENSITY);
                     this.setElement(textBoxNitrogen, RegisterNamesFC.MOL_01);
                     this.setElement(textBoxCarbonDioxide, RegisterNamesFC.MOL_02);
                     this.setElement(textBoxHydrogen, RegisterNamesFC.MOL_03);
                     this.setElement(textBoxCarbonMonoxide, RegisterNamesFC.MOL_04);
                    break;
            }
        }

        internal override void setUserDefinedValues()
        {
            switch (_appConfig.flowComputerID)
            {
                // EPLUS_TS writes no equation type and leaves _relativeDensity unchanged; only the
                // base handling runs.
                case FlowComputer.EPLUS_TS:
                    break;
                default:
                    // Stores 2 in the table's DENS_EQ_TYPE entry for this method. It then captures
                    // the SG text so the caller can read it through relativeDensitySG.
                    this._appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.DENS_EQ_TYPE.ToString(), 2);
                    this._relativeDensity = textBoxSG.textBoxFC.Text;
                    break;
            }
            // Runs last, after the table already holds the equation type set above.
            base.setUserDefinedValues();
        }
    }
}
