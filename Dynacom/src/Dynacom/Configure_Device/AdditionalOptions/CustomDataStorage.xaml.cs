/*
 * Sets up the custom data storage dialog. It fills the storage-mode combo box and four variable
 * combo boxes with fixed key/text lists, and binds each of them to a register, along with the
 * sample interval and number-of-variables text boxes. The custom variables group is enabled only
 * when the storage mode is not the first, automatic entry. Before the change is accepted, the user
 * is asked to confirm that collected custom data will be cleared.
 */
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;

using Dynacom.BasicClasses;
using Dynacom.BasicComponents;


namespace Dynacom.Configure_Device.AdditionalOptions
{
    public partial class CustomDataStorage : WindowBase
    {
        public CustomDataStorage(ref AppConfig appConfig, Window owner) : base(ref appConfig, owner)
        {
            // This must run first, so that windowGrid and the combo boxes exist before setForm and
            // setStorageMode use them.
            InitializeComponent();

            setForm(windowGrid);

            // Sets the variables group to match the storage mode at construction, since the
            // SelectionChanged handler only reacts to later changes.
            setStorageMode();

            _helpID = "Custom Data Storage.htm";
        }

        internal override void setUploadDownloadFC()
        {
            addGroup(GroupsFC.CUSTOM_DATA_STORAGE);
        }

        /// <summary>
        /// The item lists are only filled when fill is true, but the seven setElement bindings
        /// always run. Because SelectedValuePath is MyKey, each combo box's value is the numeric
        /// key, so picking "Net Flow" yields 3.
        /// </summary>
        internal override void initializeForm(bool fill)
        {
            if (fill)
            {
                myComboBoxStorageMode.ItemsSource = MyComboBoxStorageMode();
                myComboBoxStorageMode.DisplayMemberPath = "MyText";
                myComboBoxStorageMode.SelectedValuePath = "MyKey";

                myComboBoxVariable1.ItemsSource = MyComboBoxVariable();
                myComboBoxVariable1.DisplayMemberPath = "MyText";
                myComboBoxVariable1.SelectedValuePath = "MyKey";

                // Each variable combo box gets its own list from a separate MyComboBoxVariable
                // call, so the four boxes never share one list instance.
                myComboBoxVariable2.ItemsSource = MyComboBoxVariable();
                myComboBoxVariable2.DisplayMemberPath = "MyText";
                myComboBoxVariable2.SelectedValuePath = "MyKey";

                myComboBoxVariable3.ItemsSource = MyComboBoxVariable();
                myComboBoxVariable3.DisplayMemberPath = "MyText";
                myComboBoxVariable3.SelectedValuePath = "MyKey";

                myComboBoxVariable4.ItemsSource = MyComboBoxVariable();
                myComboBoxVariable4.DisplayMemberPath = "MyText";
                myComboBoxVariable4.SelectedValuePath = "MyKey";
            }

            setElement(myComboBoxStorageMode, RegisterNamesFC.CUSTOM_STORAGE_MODE);
            setElement(textBoxFCSampleInterval, RegisterNamesFC.CUSTOM_INTERVAL);
            setElement(textBoxFCNumberOfVariables, RegisterNamesFC.CUSTOM_NUMBER_OF_VARIABLES);
            setElement(myComboBoxVariable1, RegisterNamesFC.CUSTOM_VARIABLE_1);
            setElement(myComboBoxVariable2, RegisterNamesFC.CUSTOM_VARIABLE_2);
            setElement(myComboBoxVariable3, RegisterNamesFC.CUSTOM_VARIABLE_3);
            setElement(myComboBoxVariable4, RegisterNamesFC.CUSTOM_VARIABLE_4);
        }

        /// <summary>
        /// If OK has not been pressed, this returns true only when the user answers Yes and false
        /// for any other answer. Once OK is pressed, the decision passes to the base class.
        /// </summary>
        internal override bool checkUserDefined()
        {
            if (!OKbuttonIsPressed)
            {
                if (MessageBox.Show("Changing any of the parameters of the custom storage will clear any previous data collected by the computer in this area. Do you want to proceed?", "CONFIRM", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    return true;
                }
                return false;
            }
            return base.checkUserDefined();
        }

        private void myComboBoxStorageMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            setStorageMode();
        }

        private void setStorageMode()
        {
            // Index 0 is the automatic mode, because that list adds key 0 first. When nothing is
            // selected, SelectedIndex is -1, which takes the else branch and leaves the group
            // enabled.
            if (myComboBoxStorageMode.SelectedIndex == 0)
            {
                myGroupBoxCustomVariables.IsEnabled = false;
            }
            else
            {
                myGroupBoxCustomVariables.IsEnabled = true;
            }
        }

        /// <summary>
        ///
        /// +------------------------------------------------------+
        /// |          CUSTOM DATA STORAGE MODE OPTIONS            |
        /// +------------------------------------------------------+
        /// |  *    Display Name   *             *  Register Number *
        /// +------------------------------------------------------+
        /// |  Automatic Last 2 Hours Minute-by-Minute          |  0|
        /// |  Custom Variables & Sample Interval               |  1|
        /// +------------------------------------------------------+
        /// </summary>
        /// <returns>Returns The List of storage modes.</returns>
        public List<ComboboxObject> MyComboBoxStorageMode()
        {
            List<ComboboxObject> retList = new List<ComboboxObject>();
            retList.Clear();

            // The keys 0 and 1 match the list positions, so the SelectedIndex test in
            // setStorageMode and the register value refer to the same mode.
            retList.Add(new ComboboxObject { MyText = "Automatic Last 2 Hours Minute-by-Minute", MyKey = 0 });
            retList.Add(new ComboboxObject { MyText = "Custom Variables & Sample Interval", MyKey = 1 });

            return retList;
        }

        /// <summary>
        ///
        /// +------------------------------------------+
        /// |         VARIABLE LIST CURRENT UNITS      |
        /// +------------------------------------------+
        /// |  *    Display Name   * *  Register Number *
        /// +------------------------------------------+
        /// |                  Meter Pressure       |  0|
        /// |                       Meter DP        |  1|
        /// |               Meter Temperature       |  2|
        /// |                       Net Flow        |  3|
        /// |                 Spare Input 1         |  4|
        /// |                 Spare Input 2         |  5|
        /// +------------------------------------------+
        /// </summary>
        /// <returns>Returns The List of variables.</returns>
        public List<ComboboxObject> MyComboBoxVariable()
        {
            List<ComboboxObject> retList = new List<ComboboxObject>();
            retList.Clear();

            // Keys run 0 to 5 in list order, so a register value maps straight to the item at that
            // index.
            retList.Add(new ComboboxObject { MyText = "Meter Pressure"      , MyKey = 0 });
            retList.Add(new ComboboxObject { MyText = "Meter DP"            , MyKey = 1 });
            retList.Add(new ComboboxObject { MyText = "Meter Temperature"   , MyKey = 2 });
            retList.Add(new ComboboxObject { MyText = "Net Flow"            , MyKey = 3 });
            retList.Add(new ComboboxObject { MyText = "Spare Input 1"       , MyKey = 4 });
            retList.Add(new ComboboxObject { MyText = "Spare Input 2"       , MyKey = 5 });

            return retList;
        }
    }
}
