/*
 * Shows and edits a flow computer's PID loop settings in a WPF window built on WindowBase, using
 * the AppConfig shared by reference with the base class. The constructor stores the caller's tag,
 * builds the controls and sets the initial set-point state. It then hides two panels for ECHART
 * devices and moves keyboard focus to the flow-loop combo box. setUploadDownloadFC names the
 * register groups and single registers this window works with. initializeForm fills the combo
 * boxes with fixed code lists and binds each control to a register with setElement. Changing the
 * set-point input re-runs setFlowSetPoint, which enables the manual flow set-point box only when
 * "User Entry" is selected.
 */
using Dynacom.BasicClasses;
using Dynacom.BasicComponents;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.AdditionalOptions
{
    /// <summary>
    /// Interaction logic for PIDControl.xaml
    /// </summary>
    public partial class PIDControl : WindowBase
    {
        /// <summary>
        /// Caller-supplied tag; initializeForm writes it into the ANALOG_OUT_TAG register value
        /// every time it runs.
        /// </summary>
        private string _tag = string.Empty;

        public PIDControl(ref AppConfig appConfig, string tag, Window owner)
            : base(ref appConfig, owner)
        {
            _tag = tag;
            // InitializeComponent must run first, because setForm and setFlowSetPoint both touch
            // named controls that it creates.
            this.InitializeComponent();
            this.setForm(this.windowGrid);
            // Runs once here so the set-point text box's enabled state matches the combo's
            // selection when the window opens; for device types outside the three checked there,
            // it changes nothing.
            setFlowSetPoint();
            _helpID = "PID Settings.htm";
            FlowComputer fc = _appConfig.flowComputerID;
            // Only ECHART has a case, so every other device type keeps both panels visible.
            switch (fc)
            {
                case FlowComputer.ECHART:
                    {
                        stackPanelSetPoint.Visibility = System.Windows.Visibility.Collapsed;
                        stackPanelPIDBasePressure.Visibility = System.Windows.Visibility.Collapsed;
                    } break;
            }
            // Clears any existing keyboard focus, then gives the flow-loop combo box both keyboard
            // focus and logical focus within this window's focus scope.
            System.Windows.Input.Keyboard.ClearFocus();
            System.Windows.Input.Keyboard.Focus(this.myComboBoxFlowLoopUsed);
            System.Windows.Input.FocusManager.SetFocusedElement(this, this.myComboBoxFlowLoopUsed);
        }

        internal override void setUploadDownloadFC()
        {
            // Two whole groups plus the two analog output registers that initializeForm sets
            // directly rather than through a control.
            addGroup(GroupsFC.PID_CONTROL);
            addGroup(GroupsFC.CFG_7);

            addRegister(RegisterNamesFC.ANALOG_OUT_ASSIGN);
            addRegister(RegisterNamesFC.ANALOG_OUT_TAG);

        }

        /// <summary>
        /// When fill is true the combo boxes get fresh item lists; when false only the register
        /// bindings and the two analog output values are applied again.
        /// </summary>
        internal override void initializeForm(bool fill)
        {
            if (fill)
            {
                // Every combo shows MyText and uses MyKey as SelectedValue, so a register value of
                // 1 selects the item whose MyKey is 1.
                myComboBoxFlowLoopUsed.ItemsSource = ComboBoxFlowLoopUsed();
                myComboBoxFlowLoopUsed.DisplayMemberPath = "MyText";
                myComboBoxFlowLoopUsed.SelectedValuePath = "MyKey";
                myComboBoxSetPointInput.ItemsSource = ComboBoxSetPointInput();
                myComboBoxSetPointInput.DisplayMemberPath = "MyText";
                myComboBoxSetPointInput.SelectedValuePath = "MyKey";
                myComboBoxFlowSelectActing.ItemsSource = ComboBoxFlowSelectActing();
                myComboBoxFlowSelectActing.DisplayMemberPath = "MyText";
                myComboBoxFlowSelectActing.SelectedValuePath = "MyKey";
                myComboBoxPIDFlowBase.ItemsSource = ComboBoxPIDFlowBase();
                myComboBoxPIDFlowBase.DisplayMemberPath = "MyText";
                myComboBoxPIDFlowBase.SelectedValuePath = "MyKey";
                myComboBoxPressureLoopUsed.ItemsSource = ComboBoxPressureLoopUsed();
                myComboBoxPressureLoopUsed.DisplayMemberPath = "MyText";
                myComboBoxPressureLoopUsed.SelectedValuePath = "MyKey";
                myComboBoxPressureSelectActing.ItemsSource = ComboBoxPressureSelectActing();
                myComboBoxPressureSelectActing.DisplayMemberPath = "MyText";
                myComboBoxPressureSelectActing.SelectedValuePath = "MyKey";
                myComboBoxPIDPressureBase.ItemsSource = ComboBoxPIDPressureBase();
                myComboBoxPIDPressureBase.DisplayMemberPath = "MyText";
                myComboBoxPIDPressureBase.SelectedValuePath = "MyKey";
                myComboBoxSelectSignal.ItemsSource = ComboBoxSelectSignal();
                myComboBoxSelectSignal.DisplayMemberPath = "MyText";
                myComboBoxSelectSignal.SelectedValuePath = "MyKey";

            }

            // Each setElement call pairs a control with the register it displays and edits.
            setElement(myComboBoxFlowLoopUsed, RegisterNamesFC.PID_FLOW_LOOP_USED);
            setElement(myTextBoxFCFlowMaximum, RegisterNamesFC.CFG_7_PID_FLOW_MAXIMUM);

            FlowComputer fc = _appConfig.flowComputerID;
            // The pressure-base and set-point-input combos are bound only for these three device
            // types; for any other type they are left unbound.
            switch (fc)
            {
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    {
                        setElement(myComboBoxPIDPressureBase, RegisterNamesFC.PID_PRESSURE_BASE);
                        setElement(myComboBoxSetPointInput, RegisterNamesFC.PID_FLOW_INPUT);
                    }
                    break;
            }

            setElement(myTextBoxFCFlowSetpoint, RegisterNamesFC.CFG_7_PID_FLOW_SET_POINT);
            setElement(myComboBoxFlowSelectActing, RegisterNamesFC.PID_FLOW_ACTING);
            setElement(myComboBoxPIDFlowBase, RegisterNamesFC.PID_FLOW_BASE);


            setElement(myComboBoxPressureLoopUsed, RegisterNamesFC.PID_PRESSURE_LOOP_USED);
            setElement(myTextBoxFCPressureMaximum, RegisterNamesFC.CFG_7_PID_PRESSURE_MAXIMUM);
            setElement(myTextBoxFCPressureSetPoint, RegisterNamesFC.CFG_7_PID_PRESSURE_SET_POINT);
            setElement(myComboBoxPressureSelectActing, RegisterNamesFC.PID_PRESSURE_ACTING);

            setElement(myTextBoxFCSystemDataMinimumOutput, RegisterNamesFC.CFG_7_PID_MINIMUM);
            setElement(myTextBoxFSystemDataMaximumOutput, RegisterNamesFC.CFG_7_PID_MAXIMUM);
            setElement(myComboBoxSelectSignal, RegisterNamesFC.PID_SIGNAL);

            setElement(myTextBoxFCFlowLoopControllerGain, RegisterNamesFC.CFG_7_PID_FLOW_GAIN);
            setElement(myTextBoxFCFlowLoopReset, RegisterNamesFC.CFG_7_PID_FLOW_RESET);

            setElement(myTextBoxFCPressureLoopControllerGain, RegisterNamesFC.CFG_7_PID_PRESSURE_GAIN);
            setElement(myTextBoxFCPressureLoopReset, RegisterNamesFC.CFG_7_PID_PRESSURE_RESET);

            // Applied on every call regardless of fill: the tag string goes to ANALOG_OUT_TAG and
            // the constant 1 goes to ANALOG_OUT_ASSIGN.
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_OUT_TAG.ToString(), _tag);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_OUT_ASSIGN.ToString(), 1);
        }

        /// <summary>
        /// Each list builder returns a new list on every call; the leading digit in each MyText
        /// equals its MyKey, so the code shown matches the value stored.
        /// </summary>
        public List<ComboboxObject> ComboBoxFlowLoopUsed()
        {
            // PID_FLOW_LOOP_USED
            List<ComboboxObject> list = new List<ComboboxObject>();
            list.Clear();
            list.Add(new ComboboxObject { MyText = "0  - No", MyKey = 0 });
            list.Add(new ComboboxObject { MyText = "1  - Yes", MyKey = 1 });
            return list;
        }
        /// <summary>
        /// Order matters: "User Entry" must stay at index 0, because setFlowSetPoint tests
        /// SelectedIndex rather than the key.
        /// </summary>
        public List<ComboboxObject> ComboBoxSetPointInput()
        {
            // PID_FLOW_INPUT
            List<ComboboxObject> list = new List<ComboboxObject>();
            list.Clear();
            list.Add(new ComboboxObject { MyText = "0  - User Entry", MyKey = 0 });
            list.Add(new ComboboxObject { MyText = "1  - Spare Input 1", MyKey = 1 });
            list.Add(new ComboboxObject { MyText = "2  - Spare Input 2", MyKey = 2 });
            list.Add(new ComboboxObject { MyText = "3  - Spare Input 3", MyKey = 3 });
            list.Add(new ComboboxObject { MyText = "4  - Spare Input 4", MyKey = 4 });
            return list;
        }
        /// <summary>
        /// Direct or reverse acting options for the flow loop, keys 0 and 1.
        /// </summary>
        public List<ComboboxObject> ComboBoxFlowSelectActing()
        {
            // PID_FLOW_ACTING
            List<ComboboxObject> list = new List<ComboboxObject>();
            list.Clear();
            list.Add(new ComboboxObject { MyText = "0  - Direct", MyKey = 0 });
            list.Add(new ComboboxObject { MyText = "1  - Reverse", MyKey = 1 });
            return list;
        }
        /// <summary>
        /// Flow base options with keys 0 to 2: gross, net or mass.
        /// </summary>
        public List<ComboboxObject> ComboBoxPIDFlowBase()
        {
            // PID_FLOW_BASE
            List<ComboboxObject> list = new List<ComboboxObject>();
            list.Clear();
            list.Add(new ComboboxObject { MyText = "0  - Gross", MyKey = 0 });
            list.Add(new ComboboxObject { MyText = "1  - Net", MyKey = 1 });
            list.Add(new ComboboxObject { MyText = "2  - Mass", MyKey = 2 });
            return list;
        }
        /// <summary>
        /// Yes or no options for the pressure loop, with the same keys as the flow-loop list.
        /// </summary>
        public List<ComboboxObject> ComboBoxPressureLoopUsed()
        {
            // PID_PRESSURE_LOOP_USED
            List<ComboboxObject> list = new List<ComboboxObject>();
            list.Clear();
            list.Add(new ComboboxObject { MyText = "0  - No", MyKey = 0 });
            list.Add(new ComboboxObject { MyText = "1  - Yes", MyKey = 1 });
            return list;
        }
        /// <summary>
        /// Direct or reverse acting options for the pressure loop, keys 0 and 1.
        /// </summary>
        public List<ComboboxObject> ComboBoxPressureSelectActing()
        {
            // PID_PRESSURE_ACTING
            List<ComboboxObject> list = new List<ComboboxObject>();
            list.Clear();
            list.Add(new ComboboxObject { MyText = "0  - Direct", MyKey = 0 });
            list.Add(new ComboboxObject { MyText = "1  - Reverse", MyKey = 1 });
            return list;
        }
        /// <summary>
        /// Pressure source options with keys 0 to 4: the meter or one of four spares.
        /// </summary>
        public List<ComboboxObject> ComboBoxPIDPressureBase()
        {
            // PID_PRESSURE_BASE
            List<ComboboxObject> list = new List<ComboboxObject>();
            list.Clear();
            list.Add(new ComboboxObject { MyText = "0  - Meter", MyKey = 0 });
            list.Add(new ComboboxObject { MyText = "1  - Spare 1", MyKey = 1 });
            list.Add(new ComboboxObject { MyText = "2  - Spare 2", MyKey = 2 });
            list.Add(new ComboboxObject { MyText = "3  - Spare 3", MyKey = 3 });
            list.Add(new ComboboxObject { MyText = "4  - Spare 4", MyKey = 4 });
            return list;
        }
        /// <summary>
        /// Low or high signal options, keys 0 and 1.
        /// </summary>
        public List<ComboboxObject> ComboBoxSelectSignal()
        {
            // PID_SIGNAL
            List<ComboboxObject> list = new List<ComboboxObject>();
            list.Clear();
            list.Add(new ComboboxObject { MyText = "0  - Low", MyKey = 0 });
            list.Add(new ComboboxObject { MyText = "1  - High", MyKey = 1 });
            return list;
        }

        /// <summary>
        /// Re-applies the enable rule whenever the set-point input selection changes.
        /// </summary>
        private void myComboBoxSetPointInput_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            setFlowSetPoint();
        }

        /// <summary>
        /// For ECHART_PLUS, ELITE_EXP and FLOW_PRO, the flow set-point text box is enabled only
        /// when index 0 is selected. For example, choosing "2 - Spare Input 2" gives index 2 and
        /// disables it, and no selection gives index -1, which also disables it. For other device
        /// types the text box's state is left as it is.
        /// </summary>
        private void setFlowSetPoint()
        {
            FlowComputer fc = _appConfig.flowComputerID;
            switch (fc)
            {
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    {
                        if (myComboBoxSetPointInput.SelectedIndex == 0)
                            myTextBoxFCFlowSetpoint.IsEnabled = true;
                        else
                            myTextBoxFCFlowSetpoint.IsEnabled = false;
                    }
                    break;
            }
        }
    }
}
