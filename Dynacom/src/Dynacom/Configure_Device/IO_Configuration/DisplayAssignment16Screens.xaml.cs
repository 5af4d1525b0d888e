/*
 * Lets the user pick one display item for each of sixteen screen slots and set a screen delay. The
 * constructor builds the form through the base class, sets the help page and puts keyboard focus
 * on the first combo box. When initializeForm is asked to fill, it gives every combo box the same
 * kind of selection list. Whether or not it fills, it then passes each box with its own register
 * name, and the delay text box with its register, to setElement. setUploadDownloadFC adds the
 * display-assignment group through the base class.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Dynacom.BasicClasses;
using System.Collections.Generic;
using Dynacom.MyControls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace Dynacom.Configure_Device.IO_Configuration
{
    public partial class DisplayAssignment16Screens : WindowBase
    {
        public DisplayAssignment16Screens(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            InitializeComponent();
            setForm(windowGrid);
            _helpID = "Display Assignment.htm";

            // Clears any existing keyboard focus, then gives both keyboard and logical focus to
            // the first slot, so the first slot is focused when the window opens.
            Keyboard.ClearFocus();
            Keyboard.Focus(myComboBox0);
            FocusManager.SetFocusedElement(this, myComboBox0);
        }

        internal override void setUploadDownloadFC()
        {
            // This window's only group passed to addGroup is the display-assignment group.
            addGroup(GroupsFC.DISPLAY_ASSIGNMENT);
        }

        internal override void initializeForm(Boolean fill)
        {
            // When fill is false, the item lists are left as they are, but the register
            // assignments below still run.
            if (fill)
            {
                #region Fill the ComboBoxes with the selections
                for (int i = 0; i < 16; i++)
                {
                    // Relies on controls named myComboBox0 through myComboBox15. If one is
                    // missing, FindName returns null and setting ItemsSource throws a
                    // NullReferenceException.
                    string name = "myComboBox" + i;
                    MyComboBox myComboBox = (MyComboBox)this.FindName(name);
                    // Each box gets its own list, because the selection method builds a new list
                    // on every call.
                    myComboBox.ItemsSource = ComboBoxsTextScreenSelections();
                    // The box shows MyText but its SelectedValue is the integer MyKey, so the key
                    // is the value tied to the register.
                    myComboBox.DisplayMemberPath = "MyText";
                    myComboBox.SelectedValuePath = "MyKey";
                }
                #endregion
            }

            #region Handle Error Configuration
            for (int i = 0; i < 16; i++)
            {
                string name = "myComboBox" + i;
                MyComboBox myComboBox = (MyComboBox)this.FindName(name);
                // Register names are one-based and padded to two digits. For example, i = 0 gives
                // DISPLAY_ASSIGNMENT_01 and i = 15 gives DISPLAY_ASSIGNMENT_16.
                string registerName = "DISPLAY_ASSIGNMENT_" + (i + 1).ToString("00");
                setElement(myComboBox, registerName);
            }

            #endregion

            #region textBoxScreenDelay
            // The delay text box is tied to its register separately from the sixteen slots.
            setElement(textBoxScreenDelay, RegisterNamesFC.DISPLAY_DELAY);
            #endregion
        }

        #region ComboBox used for the display screens
        /// <summary>
        /// Every call returns the list built by ComboBoxsTextScreenSelectionsEPlusTS.
        /// </summary>
        public List<ComboboxObject> ComboBoxsTextScreenSelections()
        {
            FlowComputer flowComputerID = _appConfig.flowComputerID;

            return ComboBoxsTextScreenSelectionsEPlusTS();
        }

        /// <summary>
        /// Builds a new list of display items. Each key matches the number at the start of its
        /// text. The keys skip from 22 to 31 and from 41 to 50, so a key is not the item's position
        /// in the list. For example, key 31 is at index 23, which is why the boxes select by
        /// SelectedValuePath rather than by index.
        /// </summary>
        public List<ComboboxObject> ComboBoxsTextScreenSelectionsEPlusTS()
        {
            List<ComboboxObject> myList = new List<ComboboxObject>();
            myList.Clear();


            // Key 0 means the slot shows nothing.
            myList.Add(new ComboboxObject { MyText = "0  - None", MyKey = 0 });

            myList.Add(new ComboboxObject { MyText = "1  - Meter 1 - GAS - Flow Rate (MCF/D)", MyKey = 1 });
            myList.Add(new ComboboxObject { MyText = "2  - Meter 2 - GAS - Flow Rate (MCF/D)", MyKey = 2 });
            myList.Add(new ComboboxObject { MyText = "3  - Meter 3 - OIL - Flow Rate (BBL/D)", MyKey = 3 });
            myList.Add(new ComboboxObject { MyText = "4  - Meter 3 - OIL - Flow Rate (GAL/D)", MyKey = 4 });
            myList.Add(new ComboboxObject { MyText = "5  - Meter 4 - WATER - Flow Rate (BBL/D)", MyKey = 5 });
            myList.Add(new ComboboxObject { MyText = "6  - Meter 4 - WATER - Flow Rate (GAL/D)", MyKey = 6 });

            myList.Add(new ComboboxObject { MyText = "7  - Meter 1 - GAS - Total (MCF/D)", MyKey = 7 });
            myList.Add(new ComboboxObject { MyText = "8  - Meter 2 - GAS - Total (MCF/D)", MyKey = 8 });
            myList.Add(new ComboboxObject { MyText = "9  - Meter 3 - OIL - Total (BBL/D)", MyKey = 9 });
            myList.Add(new ComboboxObject { MyText = "10 - Meter 3 - OIL - Total (GAL/D)", MyKey = 10 });
            myList.Add(new ComboboxObject { MyText = "11 - Meter 4 - WATER - Total (BBL/D)", MyKey = 11 });
            myList.Add(new ComboboxObject { MyText = "12 - Meter 4 - WATER - Total (GAL/D)", MyKey = 12 });

            myList.Add(new ComboboxObject { MyText = "13 - Meter 1 - GAS - Previous Prove Total/Day (MCF/D)", MyKey = 13 });
            myList.Add(new ComboboxObject { MyText = "14 - Meter 2 - GAS - Previous Prove Total/Day (MCF/D)", MyKey = 14 });
            myList.Add(new ComboboxObject { MyText = "15 - Meter 3 - OIL - Previous Prove Total/Day (BBL/D)", MyKey = 15 });
            myList.Add(new ComboboxObject { MyText = "16 - Meter 3 - OIL - Previous Prove Total/Day (GAL/D)", MyKey = 16 });
            myList.Add(new ComboboxObject { MyText = "17 - Meter 4 - WATER - Previous Prove Total/Day (BBL/D)", MyKey = 17 });
            myList.Add(new ComboboxObject { MyText = "18 - Meter 4 - WATER - Previous Prove Total/Day (GAL/D)", MyKey = 18 });

            myList.Add(new ComboboxObject { MyText = "19 - Meter 3 - OIL - Previous Prove Data GPM (BBL/D)", MyKey = 19 });
            myList.Add(new ComboboxObject { MyText = "20 - Meter 3 - OIL - Previous Prove BBLMM (GAL/D)", MyKey = 20 });
            myList.Add(new ComboboxObject { MyText = "21 - Meter 4 - WATER - Previous Prove GPM (BBL/D)", MyKey = 21 });
            myList.Add(new ComboboxObject { MyText = "22 - Meter 4 - WATER - Previous Prove BBLMM (GAL/D)", MyKey = 22 });

            myList.Add(new ComboboxObject { MyText = "31 - Meter 1 - GAS - DP", MyKey = 31 });
            myList.Add(new ComboboxObject { MyText = "32 - Meter 1 - GAS - Temperature", MyKey = 32 });
            myList.Add(new ComboboxObject { MyText = "33 - Meter 1 - GAS - Pressure", MyKey = 33 });
            myList.Add(new ComboboxObject { MyText = "34 - Meter 2 - GAS - DP", MyKey = 34 });
            myList.Add(new ComboboxObject { MyText = "35 - Meter 2 - GAS - Temperature", MyKey = 35 });
            myList.Add(new ComboboxObject { MyText = "36 - Meter 2 - GAS - Pressure", MyKey = 36 });
            myList.Add(new ComboboxObject { MyText = "37 - Meter 3 - GAS - Temperature", MyKey = 37 });
            myList.Add(new ComboboxObject { MyText = "38 - Meter 3 - OIL - Pressure", MyKey = 38 });
            myList.Add(new ComboboxObject { MyText = "39 - Meter 3 - OIL - API", MyKey = 39 });
            myList.Add(new ComboboxObject { MyText = "40 - Meter 4 - WATER - Temperature", MyKey = 40 });
            myList.Add(new ComboboxObject { MyText = "41 - Meter 4 - WATER - Pressure", MyKey = 41 });

            // Time/Date and Alarm are not tied to any meter and use keys 50 and 51.
            myList.Add(new ComboboxObject { MyText = "50 - Time/Date", MyKey = 50 });
            myList.Add(new ComboboxObject { MyText = "51 - Alarm", MyKey = 51 });

            return myList;
        }
        #endregion ComboBox used for the display screens
    }
}
