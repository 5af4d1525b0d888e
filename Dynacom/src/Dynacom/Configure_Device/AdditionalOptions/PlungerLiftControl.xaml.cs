/*
 * Edits the plunger lift controller settings by binding each check box, time picker, combo box and
 * text box to a named register. The three register groups PLUNGER_2, PLUNGER_4 and PLUNGER_5 are
 * added for upload and download. After binding, each settings group box is enabled or disabled to
 * match its check box, and this is re-evaluated on each click of that check box. One custom
 * validation requires the maximum consecutive early arrivals box to hold an unsigned integer
 * before the base checks run.
 */
namespace Dynacom.Configure_Device.AdditionalOptions
{
    using Dynacom.BasicClasses;
    using Dynacom.MyControls;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Threading;

    /// <summary>
    /// Interaction logic for PlungerLiftControl.xaml
    /// </summary>
    public partial class PlungerLiftControl : WindowBase
    {
        public PlungerLiftControl(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            InitializeComponent();
            // setForm must follow InitializeComponent, because windowGrid only exists once the
            // XAML has been loaded.
            setForm(windowGrid);

            // Names the help page tied to this window.
            _helpID = "Plunger Lift Control Settings.htm";
        }

        internal override void setUploadDownloadFC()
        {
            // Every register bound in initializeForm is named PLUNGER_2_, PLUNGER_4_ or
            // PLUNGER_5_, so these three groups cover all of them.
            addGroup(GroupsFC.PLUNGER_2);
            addGroup(GroupsFC.PLUNGER_4);
            addGroup(GroupsFC.PLUNGER_5);
        }

        internal override bool checkUserDefined()
        {
            uint ctrlValue = 0;

            // uint.TryParse fails on empty text, on negatives such as "-1", on decimals such as
            // "2.5" and on values above 4294967295. Any of these stops validation here.
            if (!(uint.TryParse(texBoxFCMaxConsecutiveEarlyArrivalsAllowed.myText, out ctrlValue)))
            {
                MessageBox.Show("Please enter a valid unsigned integer number!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                // Focusing the box and selecting its text lets the user type the correction
                // straight over the bad entry.
                texBoxFCMaxConsecutiveEarlyArrivalsAllowed.setFocus();
                texBoxFCMaxConsecutiveEarlyArrivalsAllowed.textBoxFC.SelectAll();
                return false;
            }

            // The base checks run only after this field has passed.
            return base.checkUserDefined();
        }

        internal override void initializeForm(Boolean fill)
        {
            // When fill is false, the existing combo items are kept and only the register bindings
            // are applied again.
            if (fill)
            {
                myComboBoxPlungerArrivalSensor.ItemsSource = ComboBoxPlungerArrivalSensor();
                // The combo shows MyText and stores MyKey, so a register value of 0 or 1 selects
                // the matching item.
                myComboBoxPlungerArrivalSensor.DisplayMemberPath = "MyText";
                myComboBoxPlungerArrivalSensor.SelectedValuePath = "MyKey";
            }

            setElement(myCheckBoxEnablePlungerController, RegisterNamesFC.PLUNGER_2_CONTRL_ENBL);

            setElement(timePickerONCycle, RegisterNamesFC.PLUNGER_4_ON_CYCLE);
            setElement(timePickerOFFCycle, RegisterNamesFC.PLUNGER_4_OFF_CYCLE);
            setElement(timePickerDelayCycle, RegisterNamesFC.PLUNGER_4_DELAY_CYCLE);
            setElement(timePickerShutdownCycle, RegisterNamesFC.PLUNGER_4_SHUTDN_CYCLE);

            setElement(myComboBoxPlungerArrivalSensor, RegisterNamesFC.PLUNGER_2_SENSOR_ENBL);

            setElement(myCheckBoxUseWellSynchronization, RegisterNamesFC.PLUNGER_2_SYNC_ENBL);
            setElement(timePickerCompleteCycleTime, RegisterNamesFC.PLUNGER_4_SYNC_TIME);

            setElement(myCheckBoxUseAutoONOFFTimer, RegisterNamesFC.PLUNGER_2_AUTO_TIME_ENBL);
            setElement(timePickerONTime, RegisterNamesFC.PLUNGER_4_AUTO_ON);
            setElement(timePickerOFFTime, RegisterNamesFC.PLUNGER_4_AUTO_OFF);

            setElement(myCheckBoxUseEarlyArrivalProtection, RegisterNamesFC.PLUNGER_2_EARLY_PROTECT);
            setElement(timePickerMinArrivalTime, RegisterNamesFC.PLUNGER_5_MIN_TRAVEL);
            setElement(texBoxFCMaxConsecutiveEarlyArrivalsAllowed, RegisterNamesFC.PLUNGER_5_ARRIV_ALLOW);

            setElement(timePickerDelayStartTime, RegisterNamesFC.PLUNGER_4_DELAY_START);

            // These calls come after the setElement calls so each group box follows the value just
            // loaded. Their order does not matter, because each call sets only its own group box.
            EnablePlungerController();
            UseWellSynchronisation();
            UseEarlyArrivalProtection();
            UseAutoONOFFTimer();
        }

        private void EnablePlungerController()
        {
            // IsChecked is a nullable bool, so an indeterminate (null) state is treated as
            // unchecked and the group is disabled.
            if (myCheckBoxEnablePlungerController.IsChecked.HasValue && myCheckBoxEnablePlungerController.IsChecked.Value)
            {
                myGroupBoxEnablePlungerController.IsEnabled = true;
            }
            else
            {
                myGroupBoxEnablePlungerController.IsEnabled = false;
            }
        }

        private void UseWellSynchronisation()
        {
            if (myCheckBoxUseWellSynchronization.IsChecked.HasValue && myCheckBoxUseWellSynchronization.IsChecked.Value)
            {
                myGroupBoxUseWellSynchronisation.IsEnabled = true;
            }
            else
            {
                myGroupBoxUseWellSynchronisation.IsEnabled = false;
            }
        }

        private void UseAutoONOFFTimer()
        {
            if (myCheckBoxUseAutoONOFFTimer.IsChecked.HasValue && myCheckBoxUseAutoONOFFTimer.IsChecked.Value)
            {
                myGroupBoxUseAutoONOFFTimer.IsEnabled = true;
            }
            else
            {
                myGroupBoxUseAutoONOFFTimer.IsEnabled = false;
            }
        }

        private void UseEarlyArrivalProtection()
        {
            if (myCheckBoxUseEarlyArrivalProtection.IsChecked.HasValue && myCheckBoxUseEarlyArrivalProtection.IsChecked.Value)
            {
                myGroupBoxUseEarlyArrivalProtection.IsEnabled = true;
            }
            else
            {
                myGroupBoxUseEarlyArrivalProtection.IsEnabled = false;
            }
        }

        /// <summary>
        /// Builds a new two-item list on each call: key 0 for Disable and key 1 for Enable.
        /// </summary>
        public List<ComboboxObject> ComboBoxPlungerArrivalSensor()
        {
            List<ComboboxObject> list1 = new List<ComboboxObject>();
            list1.Clear();

            list1.Add(new ComboboxObject { MyText = "0  - Disable", MyKey = 0 });
            list1.Add(new ComboboxObject { MyText = "1  - Enable", MyKey = 1 });

            return list1;
        }

        /// <summary>
        /// Each click handler re-applies the enable rule for its group, so the group box tracks the
        /// check box while the user edits.
        /// </summary>
        private void myCheckBoxEnablePlungerController_Click(object sender, RoutedEventArgs e)
        {
            EnablePlungerController();
        }

        private void myCheckBoxUseWellSynchronization_Click(object sender, RoutedEventArgs e)
        {
            UseWellSynchronisation();
        }

        private void myCheckBoxUseAutoONOFFTimer_Click(object sender, RoutedEventArgs e)
        {
            UseAutoONOFFTimer();
        }

        private void myCheckBoxUseEarlyArrivalProtection_Click(object sender, RoutedEventArgs e)
        {
            UseEarlyArrivalProtection();
        }
    }
}
