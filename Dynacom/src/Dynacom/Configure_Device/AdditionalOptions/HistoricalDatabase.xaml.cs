/*
 * A WPF dialog for choosing which variables a flow computer keeps in its custom historical
 * database. On initialisation it reads the configured DB_VAR_nn slots and a fixed catalogue picked
 * by flow computer type. It then splits the catalogue between a "not stored" list and a "to be
 * stored" list. The Add and Remove buttons move items between the two lists, with the stored side
 * capped at the slot count, and each move refreshes the hourly-record estimate. On save, the
 * stored keys are written back as a count plus slots sorted in descending order and padded with
 * zeros.
 */
using System.Collections.Generic;
using System.Windows;
using Dynacom.BasicClasses;

namespace Dynacom.Configure_Device.AdditionalOptions
{
    /// <summary>
    /// Interaction logic for HistoricalDatabase.xaml
    /// </summary>
    public partial class HistoricalDatabase : WindowBase
    {
        public HistoricalDatabase(ref AppConfig appConfig,Window owner)
            : base(ref appConfig,owner)
        {
            InitializeComponent();
            setForm(windowGrid);
            _helpID = "Custom Data Storage.htm";
        }

        internal override void setUploadDownloadFC()
        {
            addGroup(GroupsFC.CUSTOM_HISTORY_DATABASE);
        }

        internal override void initializeForm(bool fill)
        {
            // ELITE_EXP gets 11 slots and every other type gets 10. This must be set before
            // setListBoxes, because it sets how many DB_VAR elements are read and caps how many
            // items the Add button accepts.
            _numberOfVariables = _appConfig.flowComputerID == FlowComputer.ELITE_EXP ? 11 : 10;
            setListBoxes();
            
            setElement(myRadioButtonUseCustomHistoricalDatabase,RegisterNamesFC.DB_OLD_NEW_WAY); 
            // The default radio button is set to the opposite of the custom one, since only the
            // custom one is tied to a register.
            myRadioButtonUseDefaultHistoricalDatabase.IsChecked=!myRadioButtonUseCustomHistoricalDatabase.IsChecked;
            refreshmyGroupboxUseCustomDatabase();
        }//initializeForm
        /// <summary>
        /// Rebuilds _db_variables from the stored list box and writes it to the Modbus table. For
        /// example, with keys 3, 7 and 12 stored and 11 slots, DB_NUM_VARIABLES becomes 3,
        /// DB_VAR_01..03 become 12, 7, 3, and DB_VAR_04..11 become 0.
        /// </summary>
        internal override void setUserDefinedValues()
        {
            int i = 0;
            _db_variables.Clear();
            foreach (ListBoxObject item in myListBoxDataToBeStored.Items)
            {
                _db_variables.Add((ushort)item.MyKey);
                i++;
            }
            _db_variables.Sort();
            _db_variables.Reverse();
            // i holds the number of stored items here, so padding brings the list up to
            // _numberOfVariables entries. This works because the Add button never lets the count
            // exceed the cap.
            for (; i < _numberOfVariables; i++)
                _db_variables.Add(0);
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.DB_NUM_VARIABLES.ToString(), (ushort)myListBoxDataToBeStored.Items.Count);
            int x = 0;
            // Slot names are built as DB_VAR_ plus a two-digit, one-based index (DB_VAR_01,
            // DB_VAR_02, ...), the same names setListBoxes reads.
            foreach (int var in _db_variables)
                _appConfig.modbusTableFunctions.setElementValue("DB_VAR_" + (++x).ToString("00"), var);

            
        }
        /// <summary>
        /// When OK has not been pressed, the user is warned that previously collected custom data
        /// will be cleared, and only a Yes answer returns true. When OK has been pressed, the
        /// decision is left to the base class.
        /// </summary>
        internal override bool checkUserDefined()
        {
            if (!OKbuttonIsPressed)
            {
                if (MessageBox.Show("Changing any of the parameters of the custom storage will clear any previous data collected by the computer in this area. Do you want to proceed?", "WARNING", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes)
                    return false;
                else
                    return true;
            }
            else
                return base.checkUserDefined();
        }

        List<ListBoxObject> _listSource = new List<ListBoxObject>();
        List<int> _db_variables = new List<int>();

        /// <summary>
        /// The starting value is replaced in initializeForm before any list is built.
        /// </summary>
        int _numberOfVariables = 11;
        void setListBoxes()
        {
            // Loads the current slot values, cast to ushort so they compare against the
            // ushort-cast keys used below.
            _db_variables.Clear();
            for (int i = 0; i < _numberOfVariables; i++)
                _db_variables.Add((ushort)_appConfig.modbusTableFunctions.getElement("DB_VAR_" + (i + 1).ToString("00")).valueCFG);
            if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                setListSourceELiteExp();
            else
                setListSourceEChart();
            myListBoxVariablesNotStored.Items.Clear();
            myListBoxDataToBeStored.Items.Clear();

            // An item counts as stored when its key appears in any configured slot. Zero padding
            // matches nothing because catalogue keys start at 1. The stored list follows catalogue
            // order, not the order of the slots.
            foreach (ListBoxObject lbo in _listSource)
                if (_db_variables.Contains((ushort)lbo.MyKey))
                    myListBoxDataToBeStored.Items.Add(lbo);
                else
                    myListBoxVariablesNotStored.Items.Add(lbo);

            // Items show MyText, while MyKey is the value that setUserDefinedValues writes to the
            // slots.
            myListBoxVariablesNotStored.DisplayMemberPath = "MyText";
            myListBoxVariablesNotStored.SelectedValuePath = "MyKey";

            myListBoxDataToBeStored.DisplayMemberPath = "MyText";
            myListBoxDataToBeStored.SelectedValuePath = "MyKey";
        }
        /// <summary>
        /// Catalogue for non-ELITE_EXP computers, with keys 1 to 15.
        /// </summary>
        void setListSourceEChart()
        {
            _listSource.Clear();
            _listSource.Add(new ListBoxObject() { MyText = "Flow Time", MyKey = 1 });
            _listSource.Add(new ListBoxObject() { MyText = "Gross Volume", MyKey = 2 });
            _listSource.Add(new ListBoxObject() { MyText = "Net Volume", MyKey = 3 });
            _listSource.Add(new ListBoxObject() { MyText = "Mass Volume", MyKey = 4 });
            _listSource.Add(new ListBoxObject() { MyText = "Energy Volume", MyKey = 5 });
            _listSource.Add(new ListBoxObject() { MyText = "Temperature", MyKey = 6 });
            _listSource.Add(new ListBoxObject() { MyText = "Pressure", MyKey = 7 });
            _listSource.Add(new ListBoxObject() { MyText = "DP", MyKey = 8 });
            _listSource.Add(new ListBoxObject() { MyText = "DP Extension", MyKey = 9 });
            _listSource.Add(new ListBoxObject() { MyText = "SG", MyKey = 10 }); 
            _listSource.Add(new ListBoxObject() { MyText = "Prog. Variable 1", MyKey = 11 });
            _listSource.Add(new ListBoxObject() { MyText = "Prog. Variable 2", MyKey = 12 });
            _listSource.Add(new ListBoxObject() { MyText = "Prog. Variable 3", MyKey = 13 });
            _listSource.Add(new ListBoxObject() { MyText = "Prog. Variable 4", MyKey = 14 });
            _listSource.Add(new ListBoxObject() { MyText = "Prog. Variable 5", MyKey = 15 });
        }
        /// <summary>
        /// Catalogue for ELITE_EXP, which puts "Alarms/Hourly Pointer" at key 1 and shifts every
        /// other variable up by one. The same variable name therefore writes a different key on
        /// each computer type.
        /// </summary>
        void setListSourceELiteExp()
        {
            _listSource.Clear();
            _listSource.Add(new ListBoxObject() { MyText = "Alarms/Hourly Pointer", MyKey = 1 });
            _listSource.Add(new ListBoxObject() { MyText = "Flow Time", MyKey = 2 });
            _listSource.Add(new ListBoxObject() { MyText = "Gross Volume", MyKey = 3 });
            _listSource.Add(new ListBoxObject() { MyText = "Net Volume", MyKey = 4 });
            _listSource.Add(new ListBoxObject() { MyText = "Mass Volume", MyKey = 5 });
            _listSource.Add(new ListBoxObject() { MyText = "Energy Volume", MyKey = 6 });
            _listSource.Add(new ListBoxObject() { MyText = "Temperature", MyKey = 7 });
            _listSource.Add(new ListBoxObject() { MyText = "Pressure", MyKey = 8 });
            _listSource.Add(new ListBoxObject() { MyText = "DP", MyKey = 9 });
            _listSource.Add(new ListBoxObject() { MyText = "DP Extension", MyKey = 10 });
            _listSource.Add(new ListBoxObject() { MyText = "SG", MyKey = 11 });
            _listSource.Add(new ListBoxObject() { MyText = "Prog. Variable 1", MyKey = 12 });
            _listSource.Add(new ListBoxObject() { MyText = "Prog. Variable 2", MyKey = 13 });
            _listSource.Add(new ListBoxObject() { MyText = "Prog. Variable 3", MyKey = 14 });
            _listSource.Add(new ListBoxObject() { MyText = "Prog. Variable 4", MyKey = 15 });
            _listSource.Add(new ListBoxObject() { MyText = "Prog. Variable 5", MyKey = 16 });
        }
        /// <summary>
        /// Moves the selected item from the "not stored" list to the stored list. A message is
        /// shown instead when nothing is selected or the stored list already holds
        /// _numberOfVariables items.
        /// </summary>
        private void myButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            if (myListBoxVariablesNotStored.SelectedItem != null)
            {
                if (myListBoxDataToBeStored.Items.Count < _numberOfVariables)
                {
                    myListBoxDataToBeStored.Items.Add(myListBoxVariablesNotStored.SelectedItem);
                    myListBoxVariablesNotStored.Items.Remove(myListBoxVariablesNotStored.SelectedItem);
                    refreshCurrentSelectionHourlyRecords();
                }
                else
                    MessageBox.Show("You can only select up to " + _numberOfVariables.ToString() + " Variables!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
                MessageBox.Show("Please select an item from the List on the left in order to add it to the database!", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        /// <summary>
        /// Returns the selected stored item to the "not stored" list. No cap applies on this side.
        /// </summary>
        private void myButtonRemove_Click(object sender, RoutedEventArgs e)
        {
            if (myListBoxDataToBeStored.SelectedItem != null)
            {
                myListBoxVariablesNotStored.Items.Add(myListBoxDataToBeStored.SelectedItem);
                myListBoxDataToBeStored.Items.Remove(myListBoxDataToBeStored.SelectedItem);
                refreshCurrentSelectionHourlyRecords();
            }
            else
                MessageBox.Show("Please select an item for the list to remove.", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        /// <summary>
        /// Shows how many hourly records the current choice allows. With the custom database,
        /// counts 3 to 10 map to fixed values, for example 5 stored items give 3720. Any other
        /// count, such as 0, 1, 2 or 11, falls to the default of 6528. With the default database
        /// the figure is 1536 whatever the lists hold.
        /// </summary>
        private void refreshCurrentSelectionHourlyRecords()
        {
            int iHourlyRecords;
            if (myRadioButtonUseCustomHistoricalDatabase.IsChecked == true)
                switch (myListBoxDataToBeStored.Items.Count)
                {
                    case 3: iHourlyRecords = 5208; break;
                    case 4: iHourlyRecords = 4344; break;
                    case 5: iHourlyRecords = 3720; break;
                    case 6: iHourlyRecords = 3264; break;
                    case 7: iHourlyRecords = 2880; break;
                    case 8: iHourlyRecords = 2592; break;
                    case 9: iHourlyRecords = 2374; break;
                    case 10: iHourlyRecords = 2176; break;
                    default: iHourlyRecords = 6528; break;
                }
            else
                iHourlyRecords = 1536 ;
            myLabelCurrentSelectionHourlyRecords.Content = "Current selection allows to store " + iHourlyRecords.ToString() + " hourly records."; 
        }
        /// <summary>
        /// Checking and unchecking both route here, so the group box and record estimate follow the
        /// radio button in either direction.
        /// </summary>
        private void myRadioButtonUseCustomHistoricalDatabase_Checked(object sender, RoutedEventArgs e)
        {
            refreshmyGroupboxUseCustomDatabase();
        }
        private void myRadioButtonUseCustomHistoricalDatabase_Unchecked(object sender, RoutedEventArgs e)
        {
            refreshmyGroupboxUseCustomDatabase();
        }
        private void refreshmyGroupboxUseCustomDatabase()
        {
            // Stored-variable editing is enabled only while the custom database is selected.
            myGroupboxUseCustomDatabase.IsEnabled = myRadioButtonUseCustomHistoricalDatabase.IsChecked.Value;
            refreshCurrentSelectionHourlyRecords();
        }
    }
    /// <summary>
    /// Pairs display text with a numeric key for the two list boxes, where MyText is the display
    /// member and MyKey the selected value.
    /// </summary>
    public class ListBoxObject
    {
        public string MyText { get; set; }
        public int MyKey { get; set; }
    }
}
