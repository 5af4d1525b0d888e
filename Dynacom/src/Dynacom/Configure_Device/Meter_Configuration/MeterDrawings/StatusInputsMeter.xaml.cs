/*
 * A WPF user control that draws one row per status input of the connected flow computer: an
 * ellipse, a label and a number, spread over three stack panels whose children line up by index.
 * The number of inputs comes from the flow computer ID in the AppConfig passed to initialize,
 * which rebuilds the rows. groupsForReading tells the caller which register groups to poll while
 * the control is active. refresh then reads status and assignment registers from that same
 * AppConfig, switches each ellipse between the ON and OFF styles and writes the label text.
 * Nothing changes on refresh until initialize has supplied a config.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Dynacom.WiringDrawings.Components;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for StatusInputsMeter.xaml
    /// </summary>
    public partial class StatusInputsMeter : UserControl
    {
        /// <summary>
        /// Shared with the caller by reference and null until initialize runs; setMeter, refresh
        /// and each refresh method check it before use.
        /// </summary>
        private AppConfig _appConfig;
        /// <summary>
        /// Number of rows built by setMeter. Its starting value of 1 means the constructor, which
        /// runs with no config, shows a single placeholder row. A flow computer ID not listed in
        /// setMeter sets it to 0 and leaves the panels empty.
        /// </summary>
        private int _inputNumber = 1;
        /// <summary>
        /// Only read by groupsForReading; when false, that method adds nothing to either list.
        /// </summary>
        private bool _isActive;

        //method constractor
        public StatusInputsMeter()
        {
            InitializeComponent();
            // _appConfig is still null here, so the flow computer switch is skipped and one
            // default row is built.
            setMeter();
        }

        #region Properties

        public bool isActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        #endregion

        /// <summary>
        /// Adds group names to the caller's lists instead of returning new ones. The static list
        /// gets ASSIGNS3 for ELITE_EXP, STATUS_ASS for EPLUS_TS and ASSIGNS for every other ID. The
        /// live list always gets DIAG_MODE and SWITCH_STATUS. When active, initialize must have run
        /// first, because the config is read without a null check.
        /// </summary>
        public void groupsForReading(ref List<string> groupsStatic, ref List<string> groupsLive)
        {
            if (_isActive)
            {
                if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                {
                    addGroup(ref groupsStatic, GroupsFC.ASSIGNS3);
                }
                else if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
                {
               		addGroup (ref groupsStatic, GroupsFC.STATUS_ASS);
                }
                else
                {
                    addGroup(ref groupsStatic, GroupsFC.ASSIGNS);
                }

                addGroup(ref groupsLive, GroupsFC.DIAG_MODE);
                addGroup(ref groupsLive, GroupsFC.SWITCH_STATUS);
            }
        }

        /// <summary>
        /// Compares by the enum's string name, so adding a group that is already present leaves a
        /// single entry.
        /// </summary>
        private void addGroup(ref List<string> groups, GroupsFC group)
        {
            if (!groups.Contains(group.ToString()))
            {
                groups.Add(group.ToString());
            }
        }

        public void initialize(ref AppConfig appConfig)
        {
            // Keeps the caller's config object itself, so later register values read by refresh
            // come from the caller's data.
            _appConfig = appConfig;
            setMeter();
        }

        //set meter depending on flow computer (number of status inputs)
        private void setMeter()
        {
            #region Set Inputs (stacked on a grid)

            if (_appConfig != null)
            {
                // Maps the flow computer to its input count. For example, ECHART_PLUS gives 4 rows
                // and ELITE_EXP gives 2.
                switch (_appConfig.flowComputerID)
                {
                    case FlowComputer.ELITE_EXP:
                        _inputNumber = 2;
                        break;
                    case FlowComputer.ELITE:
                        _inputNumber = 1;
                        break;
                    case FlowComputer.FLOW_PRO:
                        _inputNumber = 1;
                        break;
                    case FlowComputer.ECHART_PLUS:
                        _inputNumber = 4;
                        break;
                    case FlowComputer.ECHART:
                        _inputNumber = 1;
                        break;
					case FlowComputer.EPLUS_TS:
				        _inputNumber = 1;
				        break;
                    default:
                        // Unknown flow computers get no rows, and the loop below then builds
                        // nothing.
                        _inputNumber = 0;
                        break;
                }
            }

            // Clearing first makes repeated initialize calls replace the rows instead of appending
            // to the old ones.
            clearStackPanels();
            // Runs i from 1 to _inputNumber inclusive. With 4 inputs it builds children at indices
            // 0 to 3, numbered 1 to 4 on screen, which is the index mapping used by enabledColor
            // and the label setters.
            for (int i = 1; i < _inputNumber + 1; i++)
            {
                //Elipse
                Ellipse ellipse = new Ellipse();
                ellipse.Style = (Style) this.FindResource("elipseStatusOFF");
                stackPanelElipses.Children.Add(ellipse);


                //Label
                DownLabel downLabel = new DownLabel();
                downLabel.Style = (Style) this.FindResource("downLabelStyle");

                // Placeholder text shown until a refresh writes the assignment string.
                downLabel.labeltext = "Not Avalible";
                stackPanelLabels.Children.Add(downLabel);


                //Number
                TextBlock number = new TextBlock();
                number.Style = (Style) this.FindResource("textBlockNumber");
                number.Text = i.ToString();
                stackPanelNumbers.Children.Add(number);
            }

            UpdateLayout();

            #endregion
        }

        private void clearStackPanels()
        {
            stackPanelElipses.Children.Clear();
            stackPanelLabels.Children.Clear();
            stackPanelNumbers.Children.Clear();
        }

        //Refresh method :It takes all the results from regsiters and process them in order to 
        //                inidicate the status of Elipse and set the label text
        public void refresh()
        {
            // EPLUS_TS and ECHART share the single-input FlowPro path. ELITE, and any ID not
            // listed, fall through unchanged, keeping the OFF ellipses and placeholder labels.
            if (_appConfig != null)
            {
                switch (_appConfig.flowComputerID)
                {
                    case FlowComputer.EPLUS_TS:
                    case FlowComputer.ECHART:
                    case FlowComputer.FLOW_PRO:
                        refreshFlowPro();
                        break;
                    case FlowComputer.ECHART_PLUS:
                        refreshEPlus();
                        break;
                    case FlowComputer.ELITE_EXP:
                        refreshELiteEXP();
                        break;
                }
            }
        }

        #region Refresh top level methods

        /// <summary>
        /// A register value of 0 shows the input as OFF, and any nonzero value shows it ON. The
        /// four rows exist only if setMeter built 4 inputs for ECHART_PLUS.
        /// </summary>
        private void refreshEPlus()
        {
            if (_appConfig != null)
            {
                //Input 1
                if (_appConfig.getUInt16(RegisterNamesFC.STATUS_1) == 0)
                {
                    disabledColor(1);
                }
                else
                {
                    enabledColor(1);
                }

                //Input 2
                if (_appConfig.getUInt16(RegisterNamesFC.STATUS_2) == 0)
                {
                    disabledColor(2);
                }
                else
                {
                    enabledColor(2);
                }

                //Input 3
                if (_appConfig.getUInt16(RegisterNamesFC.STATUS_3) == 0)
                {
                    disabledColor(3);
                }
                else
                {
                    enabledColor(3);
                }

                //Input 4
                if (_appConfig.getUInt16(RegisterNamesFC.STATUS_4) == 0)
                {
                    disabledColor(4);
                }
                else
                {
                    enabledColor(4);
                }

                setLabelTextEPlus();
            }
        }

        /// <summary>
        /// Handles the one-input flow computers: colours input 1 from STATUS_1, then sets its
        /// label.
        /// </summary>
        private void refreshFlowPro()
        {
            if (_appConfig != null)
            {
                if (_appConfig.getUInt16(RegisterNamesFC.STATUS_1) == 0)
                {
                    disabledColor(1);
                }
                else
                {
                    enabledColor(1);
                }
                setLabelTextFlowPro();
            }
        }

        /// <summary>
        /// Two-input path for ELITE_EXP, reading STATUS_1 and STATUS_2 before setting both labels.
        /// </summary>
        private void refreshELiteEXP()
        {
            if (_appConfig != null)
            {
                if (_appConfig.getUInt16(RegisterNamesFC.STATUS_1) == 0)
                {
                    disabledColor(1);
                }
                else
                {
                    enabledColor(1);
                }
                if (_appConfig.getUInt16(RegisterNamesFC.STATUS_2) == 0)
                {
                    disabledColor(2);
                }
                else
                {
                    enabledColor(2);
                }
                setLabelTextELiteEXP();
            }
        }

        #endregion

        // Set the color of enabled status input
        private void enabledColor(int statusNumber)
        {
            // The guard skips inputs that have no row. For example, with _inputNumber of 1, a call
            // for input 2 does nothing instead of indexing past the panel's children.
            if (_inputNumber >= statusNumber)
            {
                Ellipse ellipse = (Ellipse) stackPanelElipses.Children[statusNumber - 1];
                ellipse.Style = (Style) this.FindResource("elipseStatusON");
            }
        }

        //Set the color of disabled status input
        private void disabledColor(int statusNumber)
        {
            // Same bound check as enabledColor, restoring the OFF style used when rows are first
            // built.
            if (_inputNumber >= statusNumber)
            {
                Ellipse ellipse = (Ellipse) stackPanelElipses.Children[statusNumber - 1];
                ellipse.Style = (Style) this.FindResource("elipseStatusOFF");
            }
        }

        //Set the label text for E+
        private void setLabelTextEPlus()
        {
            // Unlike the colour methods, the label setters index the panel directly with no bound
            // check. They rely on setMeter having built four rows for this flow computer.
            StatusAssignmentTables assign = new StatusAssignmentTables();
            DownLabel statusLabel1 = (DownLabel) stackPanelLabels.Children[0];
            DownLabel statusLabel2 = (DownLabel) stackPanelLabels.Children[1];
            DownLabel statusLabel3 = (DownLabel) stackPanelLabels.Children[2];
            DownLabel statusLabel4 = (DownLabel) stackPanelLabels.Children[3];
            statusLabel1.labeltext =
                assign.assignmentString(_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN), _appConfig.flowComputerID, 1);
            statusLabel2.labeltext =
                assign.assignmentString(_appConfig.getUInt16(RegisterNamesFC.STATUS2_ASSIGN), _appConfig.flowComputerID,
                                        2);
            statusLabel3.labeltext =
                assign.assignmentString(_appConfig.getUInt16(RegisterNamesFC.STATUS3_ASSIGN), _appConfig.flowComputerID,
                                        3);
            statusLabel4.labeltext =
                assign.assignmentString(_appConfig.getUInt16(RegisterNamesFC.STATUS4_ASSIGN), _appConfig.flowComputerID,
                                        4);
        }

        //Set the label text for Flow Pro
        private void setLabelTextFlowPro()
        {
            StatusAssignmentTables assign = new StatusAssignmentTables();
            DownLabel statusLabel1 = (DownLabel) stackPanelLabels.Children[0];
            statusLabel1.labeltext =
                assign.assignmentString(_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN), _appConfig.flowComputerID, 1);
        }

        //Set the label text for Elite EXP
        private void setLabelTextELiteEXP()
        {
            // Two rows are required here, as built by setMeter for ELITE_EXP.
            DownLabel statusLabel1 = (DownLabel) stackPanelLabels.Children[0];
            DownLabel statusLabel2 = (DownLabel) stackPanelLabels.Children[1];
            StatusAssignmentTables assign = new StatusAssignmentTables();
            // Input 1 shows its assignment only when the ANALOG_IN5_MODE register equals 2; any
            // other value shows Disabled.
            if (_appConfig.getUInt16(RegisterNamesFC.ANALOG_IN5_MODE) == 2)
            {
                statusLabel1.labeltext =
                    assign.assignmentString(_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN), _appConfig.flowComputerID,
                                            1);
            }
            else
            {
                statusLabel1.labeltext = "Disabled";
            }
            // Input 2 follows the same rule, using ANALOG_IN6_MODE and the STATUS2_ASSIGN
            // register.
            if (_appConfig.getUInt16(RegisterNamesFC.ANALOG_IN6_MODE) == 2)
            {
                statusLabel2.labeltext =
                    assign.assignmentString(_appConfig.getUInt16(RegisterNamesFC.STATUS2_ASSIGN),
                                            _appConfig.flowComputerID, 1);
            }
            else
            {
                statusLabel2.labeltext = "Disabled";
            }
        }
    }
}
