/*
 * Backs a WPF window that edits descriptive data for up to eight wells, one well per tab, plus the
 * company name, the day start hour and the alarm-disable flag. setUploadDownloadFC names the
 * register groups and single registers moved to and from the device. initializeForm binds each
 * control to its register and then opens the tab of the stored well number. setUserDefinedValues
 * writes the selected tab back as that number before handing over to the base class.
 */
using NReco.PdfGenerator;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Logger;
using Dynacom.BasicClasses;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// Interaction logic for WellSelectionWindow.xaml
    /// </summary>
    public partial class WellSelectionWindow : WindowBase
    {
        #region CONSTRUCTORS

        /// <summary>
        /// InitializeComponent must run first so that windowGrid exists when setForm receives it;
        /// _helpID names the help page opened for this window.
        /// </summary>
        public WellSelectionWindow(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            InitializeComponent();

            this.setForm(this.windowGrid);
            this._helpID = "Well Selection.htm";
        }

        #endregion

        #region METHODS

        //upload/download form definition
        internal override void setUploadDownloadFC()
        {
            // Adds the eight well data groups, one per tab, followed by the single registers that
            // the form shows or writes.
            addGroup(GroupsFC.WELL1_DATA_A);
            addGroup(GroupsFC.WELL2_DATA_A);
            addGroup(GroupsFC.WELL3_DATA_A);
            addGroup(GroupsFC.WELL4_DATA_A);
            addGroup(GroupsFC.WELL5_DATA_A);
            addGroup(GroupsFC.WELL6_DATA_A);
            addGroup(GroupsFC.WELL7_DATA_A);
            addGroup(GroupsFC.WELL8_DATA_A);
            addRegister(RegisterNamesFC.WELL_NUMBER);
            addRegister(RegisterNamesFC.COMPANY_NAME);
            addRegister(RegisterNamesFC.DISABLE_ALARMS);
            addRegister(RegisterNamesFC.DAY_START_HOUR);
        }

        //fill form elements
        internal override void initializeForm(bool fill)
        {
            // Items are loaded only when fill is true, so repeated calls keep the existing list.
            // The selection is reset to the first item on every call and is not tied to a register
            // here.
            if (fill)
            {
                this.myComboBoxSystemUnits.ItemsSource = MyComboBoxSystemUnits();
                this.myComboBoxSystemUnits.DisplayMemberPath = "MyText";
                this.myComboBoxSystemUnits.SelectedValuePath = "MyKey";
            }
            this.myComboBoxSystemUnits.SelectedIndex = 0;
            setElement(myCheckBoxDisableAlarms, RegisterNamesFC.DISABLE_ALARMS);

            // Each well tab binds its name, country, field and station text boxes to that well's
            // registers; for example, textBoxNameWell3 binds to WELL3_NAME.
            setElement(textBoxNameWell1, RegisterNamesFC.WELL1_NAME);
            setElement(textBoxNameWell2, RegisterNamesFC.WELL2_NAME);
            setElement(textBoxNameWell3, RegisterNamesFC.WELL3_NAME);
            setElement(textBoxNameWell4, RegisterNamesFC.WELL4_NAME);
            setElement(textBoxNameWell5, RegisterNamesFC.WELL5_NAME);
            setElement(textBoxNameWell6, RegisterNamesFC.WELL6_NAME);
            setElement(textBoxNameWell7, RegisterNamesFC.WELL7_NAME);
            setElement(textBoxNameWell8, RegisterNamesFC.WELL8_NAME);

            setElement(textBoxCountryWell1, RegisterNamesFC.WELL1_COUNTRY);
            setElement(textBoxCountryWell2, RegisterNamesFC.WELL2_COUNTRY);
            setElement(textBoxCountryWell3, RegisterNamesFC.WELL3_COUNTRY);
            setElement(textBoxCountryWell4, RegisterNamesFC.WELL4_COUNTRY);
            setElement(textBoxCountryWell5, RegisterNamesFC.WELL5_COUNTRY);
            setElement(textBoxCountryWell6, RegisterNamesFC.WELL6_COUNTRY);
            setElement(textBoxCountryWell7, RegisterNamesFC.WELL7_COUNTRY);
            setElement(textBoxCountryWell8, RegisterNamesFC.WELL8_COUNTRY);

            setElement(textBoxFieldWell1, RegisterNamesFC.WELL1_FIELD);
            setElement(textBoxFieldWell2, RegisterNamesFC.WELL2_FIELD);
            setElement(textBoxFieldWell3, RegisterNamesFC.WELL3_FIELD);
            setElement(textBoxFieldWell4, RegisterNamesFC.WELL4_FIELD);
            setElement(textBoxFieldWell5, RegisterNamesFC.WELL5_FIELD);
            setElement(textBoxFieldWell6, RegisterNamesFC.WELL6_FIELD);
            setElement(textBoxFieldWell7, RegisterNamesFC.WELL7_FIELD);
            setElement(textBoxFieldWell8, RegisterNamesFC.WELL8_FIELD);

            setElement(textBoxStationWell1, RegisterNamesFC.WELL1_STATION);
            setElement(textBoxStationWell2, RegisterNamesFC.WELL2_STATION);
            setElement(textBoxStationWell3, RegisterNamesFC.WELL3_STATION);
            setElement(textBoxStationWell4, RegisterNamesFC.WELL4_STATION);
            setElement(textBoxStationWell5, RegisterNamesFC.WELL5_STATION);
            setElement(textBoxStationWell6, RegisterNamesFC.WELL6_STATION);
            setElement(textBoxStationWell7, RegisterNamesFC.WELL7_STATION);
            setElement(textBoxStationWell8, RegisterNamesFC.WELL8_STATION);

            setElement(textBoxCompanyName, RegisterNamesFC.COMPANY_NAME);
            setElement(textBoxDayStartHour, RegisterNamesFC.DAY_START_HOUR);

            // Runs after all bindings so that the visible tab follows the WELL_NUMBER value just
            // loaded.
            chooseTab();
        }

        internal override void setUserDefinedValues()
        {
            // The well number is stored 1-based, so the third tab, index 2, is written as 3. It is
            // set before the base call runs.
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.WELL_NUMBER.ToString(), tabControlWells.SelectedIndex + 1);
            base.setUserDefinedValues();
        }
        

        private void chooseTab()
        {
            // Converts the 1-based register to a tab index; for example, a register value of 3
            // selects tab 2. A value of 0 wraps to 65535 in ushort and fails the < 8 test, as does
            // any value above 8, so the current tab is kept.
            ushort wellNumber = (ushort)(_appConfig.getUInt16(RegisterNamesFC.WELL_NUMBER) - 1);
            if (wellNumber >= 0 && wellNumber < 8)
            {
                this.tabControlWells.SelectedIndex = wellNumber;
            }
        }

        /// <summary>
        /// Builds a new two-item list on each call. Its MyKey values, 0 for US and 1 for metric,
        /// are the keys exposed through SelectedValuePath.
        /// </summary>
        public List<ComboboxObject> MyComboBoxSystemUnits()
        {
            List<ComboboxObject> items = new List<ComboboxObject>();
            items.Clear();
            items.Add(new ComboboxObject() { MyText = "0 - US", MyKey = 0 });
            items.Add(new ComboboxObject() { MyText = "1 - Metric", MyKey = 1 });
            return items;
        }

        #endregion

    }
}
