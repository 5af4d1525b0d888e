using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using  Dynacom.BasicClasses;


namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for SwitchOutputMeter.xaml
    /// </summary>
    public partial class SwitchOutputMeter : UserControl  
    {
        //----------------------------------------
        // Event defintion
        //----------------------------------------
        public event Dynacom.stopThreadEvent myEvent;


        //----------------------------------------
        // Class variables
        //----------------------------------------
        private AppConfig _appConfig = null;
        /// <summary>
        /// Switch states as last read from the device or toggled by the user; setSW1 and setSW2
        /// draw from these.
        /// </summary>
        private bool _isSW1_On;
        private bool _isSW2_On;
        private bool _isOverrideOn;
        /// <summary>
        /// Remembers which switch was clicked last, so that enableDisableSW knows which one to
        /// toggle when the owner handles myEvent.
        /// </summary>
        private activeSwitch _activeSwitch;
        /// <summary>
        /// When false, groupsForReading adds nothing, so no switch data is requested from the
        /// device.
        /// </summary>
        private bool _isActive = false;


        #region Class Properties

        //----------------------------------------
        // public bool isActive
        // Class: SwitchOutputMeter
        // Description: This property indicates whether or not the user 
        //              intends to use the Switch Output Meter
        //----------------------------------------
        public bool isActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        #endregion

        #region Class constructor

        //----------------------------------------
        // SwitchOutputMeter()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.SwitchOutputMeter
        // Class: SwitchOutputMeter
        // Description: Class constructor
        //----------------------------------------
        public SwitchOutputMeter()
        {
            // _appConfig stays null until the first refresh; the click handlers and
            // enableDisableSW check for that.
            this._appConfig = null;

            this.InitializeComponent();
            // Draws both switches in the off state, since the flags start false, and shows "None"
            // until the assignments are read.
            this.setSW1();
            this.setSW2();
            this.downLabelSW1.labeltext = "None";
            this.downLabelSW2.labeltext = "None";
        }

        #endregion

        #region Refresh

        //-------------------------------------------
        // groupsForReading()
        // Class: SwitchOutputMeter
        // Description: This function is used to get all the modbus groups
        //              which should be read in order to show the information
        //              needed in Switch Output Meter
        //-------------------------------------------
        public void groupsForReading(ref List<string> groupsStatic, ref List<string> groupsLive, FlowComputer flowComputerID)
        {
            // Static groups hold the switch assignments and live groups hold the diagnostic mode
            // and switch states. ELITE_EXP keeps its assignments in a different group.
            if (this._isActive)
            {
                //------------------------------------------------
                // Static groups
                //------------------------------------------------
                if (flowComputerID == FlowComputer.ELITE_EXP)
                {
                    this.addGroup(ref groupsStatic, GroupsFC.ASSIGNS3);
                }
                else
                {
                    this.addGroup(ref groupsStatic, GroupsFC.ASSIGNS);
                }

                //------------------------------------------------
                // Live groups
                //------------------------------------------------
                this.addGroup(ref groupsLive, GroupsFC.DIAG_MODE);
                this.addGroup(ref groupsLive, GroupsFC.SWITCH_STATUS);
            }
        }

        //----------------------------------------
        // addGroup()
        // Class: SwitchOutputMeter
        // Description: This function is used in order to add the specific group
        //              in the list of groups
        //----------------------------------------
        private void addGroup(ref List<string> groups, GroupsFC group)
        {
            // Several meter drawings fill the same lists, so a group is added only once however
            // many of them ask for it.
            if (!groups.Contains(group.ToString()))
            {
                groups.Add(group.ToString());
            }
        }

        #endregion

        #region Create the Gradient Brushes Methods

        //----------------------------------------
        // setSW1()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.SwitchOutputMeter
        // Class: SwitchOutputMeter
        // Description: This function sets the RadialGradientBrush for the SW1
        //----------------------------------------
        public void setSW1()
        {
            RadialGradientBrush sw1 = new RadialGradientBrush();
            Color sw1Color = new Color();

            // Keeps the switch picture in step with the lamp colour drawn below.
            this.switchSW1.isOn = this._isSW1_On;

            // Both states use the same gradient shape: a solid centre out to 0.6 of the radius,
            // fading to black at the edge. Only the green level differs, bright for on and dark
            // for off.
            if (this._isSW1_On)  // SW1 is on
            {
                sw1Color.A = 0xFF;
                sw1Color.R = 0x00;
                sw1Color.G = 0xE6;
                sw1Color.B = 0x00;
                sw1.GradientStops.Add(new GradientStop(sw1Color, 0.0));
                sw1.GradientStops.Add(new GradientStop(sw1Color, 0.6));
                sw1.GradientStops.Add(new GradientStop(Colors.Black, 1.0));
            }
            else  // SW1 is off
            {
                sw1Color.A = 0xFF;
                sw1Color.R = 0x00;
                sw1Color.G = 0x50;
                sw1Color.B = 0x00;
                sw1.GradientStops.Add(new GradientStop(sw1Color, 0.0));
                sw1.GradientStops.Add(new GradientStop(sw1Color, 0.6));
                sw1.GradientStops.Add(new GradientStop(Colors.Black, 1.0));
            }

            this.ellipseSW1.Fill = sw1;
        }

        //----------------------------------------
        // setSW2()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.SwitchOutputMeter
        // Class: SwitchOutputMeter
        // Description: This function sets the RadialGradientBrush for the SW2
        //----------------------------------------
        public void setSW2()
        {
            RadialGradientBrush sw2 = new RadialGradientBrush();
            Color sw2Color = new Color();

            // Same rule as setSW1: the picture follows the flag, and the green level shows the on
            // or off state.
            this.switchSW2.isOn = this._isSW2_On;

            if (this._isSW2_On)  // SW2 is on
            {
                sw2Color.A = 0xFF;
                sw2Color.R = 0x00;
                sw2Color.G = 0xE6;
                sw2Color.B = 0x00;
                sw2.GradientStops.Add(new GradientStop(sw2Color, 0.0));
                sw2.GradientStops.Add(new GradientStop(sw2Color, 0.6));
                sw2.GradientStops.Add(new GradientStop(Colors.Black, 1.0));
            }
            else  // SW2 is off
            {
                sw2Color.A = 0xFF;
                sw2Color.R = 0x00;
                sw2Color.G = 0x50;
                sw2Color.B = 0x00;
                sw2.GradientStops.Add(new GradientStop(sw2Color, 0.0));
                sw2.GradientStops.Add(new GradientStop(sw2Color, 0.6));
                sw2.GradientStops.Add(new GradientStop(Colors.Black, 1.0));
            }

            this.ellipseSW2.Fill = sw2;
        }

        #endregion

        #region Override Methods

        //----------------------------------------
        // refreshOverride()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.SwitchOutputMeter
        // Class: SwitchOutputMeter
        // Description: This function is called when the value stored
        //              in _isOverrideOn is changed
        //----------------------------------------
        private void refreshOverride()
        {
            // Called from the isOverrideOn setter, so a change made by the user is also written to
            // the device.
            this.refreshOverride(true);
        }

        //----------------------------------------
        // refreshOverride()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.SwitchOutputMeter
        // Class: SwitchOutputMeter
        // Description: This function is called when the value stored
        //              in _isOverrideOn is changed. It receives a
        //              boolean value which tells us if the diag_mode must
        //              be written to the FC.
        //----------------------------------------
        private void refreshOverride(bool writeDiagMode)
        {
            // With writeDiagMode false, the override flag is taken from the DIAG_MODE value read
            // from the device (non-zero means on) instead of being written to it. This path reads
            // _appConfig without a null check, so it needs a prior refresh.
            if (!writeDiagMode)
            {
                if (this._appConfig.getUInt16(RegisterNamesFC.DIAG_MODE) == 0)
                {
                    this._isOverrideOn = false;
                }
                else
                {
                    this._isOverrideOn = true;
                }
            }

            if (!this._isOverrideOn)
            {
                this.switchSW1.Visibility = Visibility.Collapsed;
                this.switchSW2.Visibility = Visibility.Collapsed;
                // The right margin keeps the two lamps spaced apart while the switches are hidden;
                // with the switches shown the margin goes back to zero.
                this.gridSW1.Margin = new Thickness(0.0, 0.0, 33.0, 0.0);
                if (this._appConfig != null)
                {
                    // DIAG_MODE is written only when writeDiagMode is true, the device is online
                    // and live, so a refresh from the device never writes back what it just read.
                    if (writeDiagMode && this._appConfig.isOnLine && this._appConfig.live)
                    {
                        this._appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.DIAG_MODE.ToString(), 0);
                        this._appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.DIAG_MODE.ToString());
                    }
                }
            }
            else
            {
                this.switchSW1.Visibility = Visibility.Visible;
                this.switchSW2.Visibility = Visibility.Visible;
                this.gridSW1.Margin = new Thickness(0.0);
                if (this._appConfig != null)
                {
                    if (writeDiagMode && this._appConfig.isOnLine && this._appConfig.live)
                    {
                        this._appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.DIAG_MODE.ToString(), 1);
                        this._appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.DIAG_MODE.ToString());
                    }
                }
            }
        }

        //----------------------------------------
        // Property: isOverrideOn
        //----------------------------------------
        public bool isOverrideOn
        {
            get { return this._isOverrideOn; }
            set 
            { 
                this._isOverrideOn = value;
                this.refreshOverride(); 
            }
        }

        #endregion

        #region Common Methods

        //----------------------------------------
        // refresh()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.SwitchOutputMeter
        // Class: SwitchOutputMeter
        // Description: This function refreshes the metering pages
        //----------------------------------------
        public void refresh(AppConfig appConf)
        {
            // appConf must not be null: it is used here without a check.
            this._appConfig = appConf;

            if (!this._appConfig.isOnLine)
            {
                // Going through the property hides the switches. It does not write, because the
                // online check inside refreshOverride fails when offline.
                this.isOverrideOn = false;
            }
            else
            {
                // Any non-zero register value counts as on.
                if (this._appConfig.getUInt16(RegisterNamesFC.SWITCH_1) > 0)
                {
                    this._isSW1_On = true;
                }
                else
                {
                    this._isSW1_On = false;
                }

                if (this._appConfig.getUInt16(RegisterNamesFC.SWITCH_2) > 0)
                {
                    this._isSW2_On = true;
                }
                else
                {
                    this._isSW2_On = false;
                }

                this.setSW1();
                this.setSW2();

                // Passes false so that the override state shown follows the device instead of
                // being written to it.
                this.refreshOverride(false);
            }

            // Runs both online and offline, so the labels always show the stored assignments.
            this.setLabelText();
        }

        //----------------------------------------
        // MouseLeftButtonDown()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.SwitchOutputMeter
        // Class: SwitchOutputMeter
        // Description: This function is called when user clicks on SW1
        //              switch
        //----------------------------------------
        private void switchSW1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The switch is recorded before the event is raised, so the handler can call
            // enableDisableSW and toggle the right one.
            this._activeSwitch = activeSwitch.SWITCH_1;

            // The event is not raised before the first refresh, since without _appConfig there is
            // nowhere to write.
            if ((this._appConfig != null) && (this.myEvent != null))
            {
                this.myEvent(sender, e);
            }
        }

        //----------------------------------------
        // MouseLeftButtonDown()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.SwitchOutputMeter
        // Class: SwitchOutputMeter
        // Description: This function is called when user clicks on SW2
        //              switch
        //----------------------------------------
        private void switchSW2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this._activeSwitch = activeSwitch.SWITCH_2;

            if ((this._appConfig != null) && (this.myEvent != null))
            {
                this.myEvent(sender, e);
            }
        }

        //----------------------------------------
        // enableDisableSW()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.SwitchOutputMeter
        // Class: SwitchOutputMeter
        // Description: This function is called when user clicks on one
        //              of the SW1 or SW2 switches
        //----------------------------------------
        public void enableDisableSW()
        {
            // Any value other than SWITCH_1 toggles SW2, including when no click has been recorded
            // yet.
            if (this._appConfig != null)
            {
                if (this._activeSwitch == activeSwitch.SWITCH_1)
                {
                    this.enableDisableSW1();
                }
                else
                {
                    this.enableDisableSW2();
                }
            }
        }

        //----------------------------------------
        // enableDisableSW1()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.SwitchOutputMeter
        // Class: SwitchOutputMeter
        // Description: This function is called when user clicks on SW1
        //              switch
        //----------------------------------------
        private void enableDisableSW1()
        {
            // The local state flips first, then the register is written with 1 or 0 to match. This
            // method does not check the online state.
            this._isSW1_On = !this._isSW1_On;

            if (this._isSW1_On)
            {
                this._appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SWITCH_1.ToString(), 1);
                this._appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.SWITCH_1.ToString());
            }
            else
            {
                this._appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SWITCH_1.ToString(), 0);
                this._appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.SWITCH_1.ToString());
            }

            this.setSW1();
        }

        //----------------------------------------
        // enableDisableSW2()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.SwitchOutputMeter
        // Class: SwitchOutputMeter
        // Description: This function is called when user clicks on SW2
        //              switch
        //----------------------------------------
        private void enableDisableSW2()
        {
            // Same as SW1: flip, write 1 or 0 to SWITCH_2, then redraw.
            this._isSW2_On = !this._isSW2_On;

            if (this._isSW2_On)
            {
                this._appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SWITCH_2.ToString(), 1);
                this._appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.SWITCH_2.ToString());
            }
            else
            {
                this._appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SWITCH_2.ToString(), 0);
                this._appConfig.modbusTableFunctions.writeRegister(RegisterNamesFC.SWITCH_2.ToString());
            }

            this.setSW2();
        }

        //----------------------------------------
        // setLabelText()
        // Location: Configure_Device.Meter_Configuration.MeterDrawings.SwitchOutputMeter
        // Class: SwitchOutputMeter
        // Description: This function sets the text of the downbox labels,
        //              which show the assignment on the FC
        //----------------------------------------
        private void setLabelText()
        {
            String assignString = String.Empty;
            SWOutputAssignmentTables swOutputAssignmentTables = new SWOutputAssignmentTables();

            // The last argument picks the output table, 0 for SW1 and 1 for SW2. The output type
            // prefixes are then removed so the label shows only the assignment.
            assignString = swOutputAssignmentTables.assignmentString(this._appConfig.getUInt16(RegisterNamesFC.SWITCH1_ASSIGN),  this._appConfig.flowComputerID, 0);
            assignString = assignString.Replace("(Pulse Output) ", "");
            assignString = assignString.Replace("(Switch Output) ", "");
            this.downLabelSW1.labeltext = assignString;

            assignString = swOutputAssignmentTables.assignmentString(this._appConfig.getUInt16(RegisterNamesFC.SWITCH2_ASSIGN), this._appConfig.flowComputerID, 1);
            assignString = assignString.Replace("(Pulse Output) ", "");
            assignString = assignString.Replace("(Switch Output) ", "");

            // On ELITE_EXP, SW2 is shown as "Disabled" whenever AO_1_MODE is not 1, whatever its
            // assignment says.
            if ((this._appConfig.flowComputerID == FlowComputer.ELITE_EXP) && (this._appConfig.getUInt16(RegisterNamesFC.AO_1_MODE) != 1))
            {
                assignString = "Disabled";
            }

            this.downLabelSW2.labeltext = assignString;
        }

        #endregion
    } // end of SwitchOutputMeter class
} // end of Dynacom.Configure_Device.Meter_Configuration.MeterDrawings namespace
