/*
 * Binds a dialog's well-number, purge-time, test-time and test-request controls to named Modbus
 * registers and writes them back. When fill is true, initializeForm first gives the two combo
 * boxes fixed key/text lists, and in every case it links each control to its register with
 * setElement. checkUserDefined then writes each control through a downloadToRegister overload.
 * Each overload turns off live reading, calls the control's setMyValue, writes the register by
 * name and shows the table's error message if the write fails.
 */
using System.Collections.Generic;
using PRIVORA.Dynacom.LanguageManager;

using System.Windows;
using System.Windows.Controls;
using Dynacom.BasicClasses;
using Dynacom.BasicComponents;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    public partial class TestRequestWindow : WindowBase
    {
        public TestRequestWindow(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            InitializeComponent();
            setForm(windowGrid, false);

            _helpID = "Test Request.htm";
        }

        /// <summary>
        /// Left empty, so this window adds no upload or download setup of its own.
        /// </summary>
        internal override void setUploadDownloadFC() { }

        internal override void initializeForm(bool fill){
            // The lists are only attached when fill is true, but the register links below are set
            // up in both cases.
            if(fill){
                myComboBoxWellNumber.ItemsSource = ComboboxWellNumber();
                myComboBoxWellNumber.DisplayMemberPath = "MyText";
                // With MyKey as the value path, picking "3 - Well 3" gives the selected value 3
                // rather than the text.
                myComboBoxWellNumber.SelectedValuePath = "MyKey";

                myComboBoxTestRequest.ItemsSource = ComboboxTestRequest();
                myComboBoxTestRequest.DisplayMemberPath = "MyText";
                myComboBoxTestRequest.SelectedValuePath = "MyKey";
            }

            setElement(myComboBoxWellNumber, RegisterNamesFC.WELL_NUMBER);
            setElement(textBoxPurgeTime, RegisterNamesFC.PURGE_TIME);
            setElement(textBoxTestTime, RegisterNamesFC.TEST_TIME_PERIOD);
            setElement(myComboBoxTestRequest, RegisterNamesFC.TEST_REQUEST);
        }

        /// <summary>
        /// Builds eight entries whose keys 1 to 8 match the number shown at the start of each
        /// label.
        /// </summary>
        public List<ComboboxObject> ComboboxWellNumber()
        {
            List<ComboboxObject> comboboxList = new List<ComboboxObject>();
            comboboxList.Clear();
            comboboxList.Add(new ComboboxObject { MyText = "1 - Well 1", MyKey = 1 });
            comboboxList.Add(new ComboboxObject { MyText = "2 - Well 2", MyKey = 2 });
            comboboxList.Add(new ComboboxObject { MyText = "3 - Well 3", MyKey = 3 });
            comboboxList.Add(new ComboboxObject { MyText = "4 - Well 4", MyKey = 4 });
            comboboxList.Add(new ComboboxObject { MyText = "5 - Well 5", MyKey = 5 });
            comboboxList.Add(new ComboboxObject { MyText = "6 - Well 6", MyKey = 6 });
            comboboxList.Add(new ComboboxObject { MyText = "7 - Well 7", MyKey = 7 });
            comboboxList.Add(new ComboboxObject { MyText = "8 - Well 8", MyKey = 8 });

            return comboboxList;
        }

        /// <summary>
        /// Offers two modes, with key 1 for a time frame and key 2 for continuous.
        /// </summary>
        public List<ComboboxObject> ComboboxTestRequest()
        {
            List<ComboboxObject> comboboxList = new List<ComboboxObject>();
            comboboxList.Clear();
            comboboxList.Add(new ComboboxObject { MyText = "1 - Time Frame", MyKey = 1 });
            comboboxList.Add(new ComboboxObject { MyText = "2 - Continuos", MyKey = 2 });

            return comboboxList;
        }

        internal override bool checkUserDefined()
        {
            bool isCheckOk = true;

            // Uses &= instead of &&, so a failed well-number write still lets the other three
            // writes run, and the method returns false if any one fails.
            isCheckOk &= downloadToRegister(myComboBoxWellNumber, RegisterNamesFC.WELL_NUMBER);
            isCheckOk &= downloadToRegister(textBoxPurgeTime, RegisterNamesFC.PURGE_TIME);
            isCheckOk &= downloadToRegister(textBoxTestTime, RegisterNamesFC.TEST_TIME_PERIOD);
            isCheckOk &= downloadToRegister(myComboBoxTestRequest, RegisterNamesFC.TEST_REQUEST);

            return isCheckOk;
        }

        private bool downloadToRegister(TextBoxFC textBoxFC, RegisterNamesFC register)
        {
            bool checkWrite = false;

            // Live reading is switched off before every write, and nothing here turns it back on.
            _appConfig.modbusTableFunctions.liveReading = false;
            textBoxFC.setMyValue();
            // The register is looked up by its enum name, so RegisterNamesFC.PURGE_TIME is passed
            // as "PURGE_TIME".
            checkWrite = _appConfig.modbusTableFunctions.writeRegister(register.ToString());
            if (!checkWrite)
            {
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return checkWrite;
        }

        /// <summary>
        /// Does the same steps as the text box overload, but for combo boxes.
        /// </summary>
        private bool downloadToRegister(MyControls.MyComboBox comboBoxFC, RegisterNamesFC register)
        {
            bool checkWrite = false;

            _appConfig.modbusTableFunctions.liveReading = false;
            comboBoxFC.setMyValue();
            checkWrite = _appConfig.modbusTableFunctions.writeRegister(register.ToString());
            if (!checkWrite)
            {
                MessageBox.Show(_appConfig.modbusTableFunctions.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return checkWrite;
        }
    }
}
