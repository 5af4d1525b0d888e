/*
 * A window built on WindowBase that sets how many program variable statement sets are enabled and
 * opens each of the five sets. The overrides give the base class the device register group to
 * upload and download, plus the form bindings. initializeForm fills the combo with counts 0 to 5
 * and binds it to the register that holds the statement set count. Each of five buttons opens
 * Statements for one set as a modal dialog.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Dynacom.Configure_Device.AdditionalOptions
{
    /// <summary>
    /// Interaction logic for ProgramVariable.xaml
    /// </summary>
    public partial class ProgramVariable : Dynacom.BasicClasses.WindowBase 
    {
        /// <summary>
        /// The base constructor receives the configuration and owner; the button handlers read
        /// _appConfig and Owner from it.
        /// </summary>
        public ProgramVariable(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            InitializeComponent();

            // Runs after InitializeComponent because windowGrid exists only once the XAML has
            // loaded.
            setForm(windowGrid);

            // Names the help page for this window.
            _helpID = "Program Variables.htm";

            // Clears focus, then gives both keyboard and logical focus to the count combo, so
            // typing starts there.
            Keyboard.ClearFocus();
            Keyboard.Focus(myComboBOxNumberofStatementsSetsEnabled);
            FocusManager.SetFocusedElement(this, myComboBOxNumberofStatementsSetsEnabled);
        }

        #region "override"
        internal override void setUploadDownloadFC()
        {
            addGroup(GroupsFC.PROGRAM_VARIABLES_STATEMENTS);
        }

        /// <summary>
        /// fill controls only whether the item list and paths are set; the combo is bound to the
        /// register with setElement on every call.
        /// </summary>
        internal override void initializeForm(bool fill)
        {
            if (fill)
            {
                myComboBOxNumberofStatementsSetsEnabled.ItemsSource = MyComboBOxNumberofStatementsSetsEnabled();
                myComboBOxNumberofStatementsSetsEnabled.DisplayMemberPath = "MyText";
                // The selected value is the integer key; for example, choosing "3  - Three" gives
                // 3.
                myComboBOxNumberofStatementsSetsEnabled.SelectedValuePath = "MyKey";
            }

            setElement(myComboBOxNumberofStatementsSetsEnabled, RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_NUMBER);
        }
        #endregion "override"

        /// <summary>
        /// Returns six items whose keys run from 0 to 5, each key equal to its position in the
        /// list, with text such as "2  - Two".
        /// </summary>
        public List<ComboboxObject> MyComboBOxNumberofStatementsSetsEnabled()
        {
            List<ComboboxObject> data = new List<ComboboxObject>();
            data.Clear();
            for (int i = 0; i <= 5; i++)
            {
                switch (i)
                {
                    case 0:
                        data.Add(new ComboboxObject() { MyText = "0  - None", MyKey = 0 });
                        break;
                    case 1:
                        data.Add(new ComboboxObject() { MyText = "1  - One", MyKey = 1 });
                        break;
                    case 2:
                        data.Add(new ComboboxObject() { MyText = "2  - Two", MyKey = 2 });
                        break;
                    case 3:
                        data.Add(new ComboboxObject() { MyText = "3  - Three", MyKey = 3 });
                        break;
                    case 4:
                        data.Add(new ComboboxObject() { MyText = "4  - Four", MyKey = 4 });
                        break;
                    case 5:
                        data.Add(new ComboboxObject() { MyText = "5  - Five", MyKey = 5 });
                        break;
                }
            }
            return data;
        }

        /// <summary>
        /// Opens statement set 1; the handlers below open sets 2 through 5 in order, each owned by
        /// this window's owner.
        /// </summary>
        private void MyButton_Click(object sender, RoutedEventArgs e)
        {
            Statements st = new Statements(ref _appConfig, Statement.PROGRAM_VARIABLES_1, Owner);
            st.ShowDialog();
        }

        private void MyButton_Click_1(object sender, RoutedEventArgs e)
        {
            Statements st = new Statements(ref _appConfig, Statement.PROGRAM_VARIABLES_2, this.Owner);
            st.ShowDialog();
        }

        private void MyButton_Click_2(object sender, RoutedEventArgs e)
        {
            Statements st = new Statements(ref _appConfig, Statement.PROGRAM_VARIABLES_3, this.Owner);
            st.ShowDialog();
        }

        private void MyButton_Click_3(object sender, RoutedEventArgs e)
        {
            Statements st = new Statements(ref _appConfig, Statement.PROGRAM_VARIABLES_4, this.Owner);
            st.ShowDialog();
        }

        private void MyButton_Click_4(object sender, RoutedEventArgs e)
        {
            Statements st = new Statements(ref _appConfig, Statement.PROGRAM_VARIABLES_5, this.Owner);
            st.ShowDialog();
        }
    }
}
