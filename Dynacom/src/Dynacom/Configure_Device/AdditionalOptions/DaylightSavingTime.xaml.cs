/*
 * Lets the user turn daylight saving time on or off and pick the spring-forward and fall-back
 * month and day, with each control tied to a device register through setElement.
 * setUploadDownloadFC adds the DAYLIGHT group and the DAY_START_HOUR register through the base
 * class's addGroup and addRegister. initializeForm fills the four combo boxes only when fill is
 * true and binds all five controls. It then selects built-in default dates for any pair whose
 * stored month and day are both zero, and finally sets whether the date group box is enabled. The
 * checkbox click handler repeats only that last step.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Dynacom.BasicClasses;
using Dynacom.MyControls;

namespace Dynacom.Configure_Device.AdditionalOptions
{
	public partial class DaylightSavingTime : WindowBase
	{
		#region [CONSTRUCTOR]

		/// <summary>
		/// Builds the window, sets the help page name and makes the enable checkbox both the
		/// keyboard focus and the window's logical focus.
		/// </summary>
		public DaylightSavingTime(ref AppConfig appConfig, Window owner)
			: base(ref appConfig, owner)
		{
			InitializeComponent();
			setForm(windowGrid, true);
			_helpID = @"Configuration Mode.htm";
			// Existing keyboard focus is cleared first, so the enable checkbox is the focused
			// element when the window opens.
			Keyboard.ClearFocus();
			Keyboard.Focus(checkBoxEnableDaylightSavingTime);
			FocusManager.SetFocusedElement(this, checkBoxEnableDaylightSavingTime);
		}

		#endregion

		#region [OVERRIDE METODS]

		internal override void setUploadDownloadFC()
		{

			addGroup(GroupsFC.DAYLIGHT);
			addRegister(RegisterNamesFC.DAY_START_HOUR);						
		}

		internal override void initializeForm(bool fill)
		{
			// Each combo box shows MyText and reports MyKey as its selected value, so the bound
			// value is the month or day number rather than the list index.
			if (fill)
			{
				myComboBoxSpringForwardDateMonth.ItemsSource = MyComboBoxMonth();
				myComboBoxSpringForwardDateMonth.DisplayMemberPath = "MyText";
				myComboBoxSpringForwardDateMonth.SelectedValuePath = "MyKey";

				myComboBoxSpringForwardDateDay.ItemsSource = MyComboBoxDay();
				myComboBoxSpringForwardDateDay.DisplayMemberPath = "MyText";
				myComboBoxSpringForwardDateDay.SelectedValuePath = "MyKey";

				myComboBoxFallBackDateMonth.ItemsSource = MyComboBoxMonth();
				myComboBoxFallBackDateMonth.DisplayMemberPath = "MyText";
				myComboBoxFallBackDateMonth.SelectedValuePath = "MyKey";

				myComboBoxFallBackDateDay.ItemsSource = MyComboBoxDay();
				myComboBoxFallBackDateDay.DisplayMemberPath = "MyText";
				myComboBoxFallBackDateDay.SelectedValuePath = "MyKey";
			}
			
			// Binding runs on every call, whether or not the lists were just filled.
			setElement(myComboBoxSpringForwardDateMonth, RegisterNamesFC.FWD_MONTH);
			setElement(myComboBoxSpringForwardDateDay, RegisterNamesFC.FWD_DAY);
			setElement(myComboBoxFallBackDateMonth, RegisterNamesFC.BACK_MONTH);
			setElement(myComboBoxFallBackDateDay, RegisterNamesFC.BACK_DAY);
			setElement(checkBoxEnableDaylightSavingTime, RegisterNamesFC.DAYLIGHT_ENABLE);
            
            // Defaults run after the setElement calls, so for a pair stored as 0 and 0 the default
            // is the last selection set on those combo boxes. The enabled state is decided last,
            // so the group box matches the checkbox after binding.
            SetDaylightSavingTimeDefaults();
            CheckDaylightSavingTime();
		}

		#endregion

		#region [EVENT METHODS]
        
		private void checkBoxEnableDaylightSavingTime_Click(object sender, RoutedEventArgs e)
		{
			CheckDaylightSavingTime();
		}
        
		#endregion

		#region [EXTRA METHODS]

		#region Combobox-Content Methods

		/// <summary>
		/// Returns a new list on each call, so every combo box gets its own items. Months run only
		/// from 2 (February) to 11 (November), so list index equals month minus 2, an offset
		/// SetDaylightSavingTimeDefaults relies on.
		/// </summary>
		public List<ComboboxObject> MyComboBoxMonth()
		{
			List<ComboboxObject> getData = new List<ComboboxObject>();
			getData.Clear();

			getData.Add(new ComboboxObject { MyText = "2 - February", MyKey = 2 });
			getData.Add(new ComboboxObject { MyText = "3 - March", MyKey = 3 });
			getData.Add(new ComboboxObject { MyText = "4 - April", MyKey = 4 });
			getData.Add(new ComboboxObject { MyText = "5 - May", MyKey = 5 });
			getData.Add(new ComboboxObject { MyText = "6 - June", MyKey = 6 });
			getData.Add(new ComboboxObject { MyText = "7 - July", MyKey = 7 });
			getData.Add(new ComboboxObject { MyText = "8 - August", MyKey = 8 });
			getData.Add(new ComboboxObject { MyText = "9 - September", MyKey = 9 });
			getData.Add(new ComboboxObject { MyText = "10 - October", MyKey = 10 });
			getData.Add(new ComboboxObject { MyText = "11 - November", MyKey = 11 });

			return getData;
		}

		/// <summary>
		/// Days 1 to 31 in order, so list index equals day minus 1.
		/// </summary>
		public List<ComboboxObject> MyComboBoxDay()
		{
			List<ComboboxObject> getData = new List<ComboboxObject>();
			getData.Clear();

			getData.Add(new ComboboxObject { MyText = "1 - First", MyKey = 1 });
			getData.Add(new ComboboxObject { MyText = "2 - Second", MyKey = 2 });
			getData.Add(new ComboboxObject { MyText = "3 - Third", MyKey = 3 });
			getData.Add(new ComboboxObject { MyText = "4 - Fourth", MyKey = 4 });
			getData.Add(new ComboboxObject { MyText = "5 - Fifth", MyKey = 5 });
			getData.Add(new ComboboxObject { MyText = "6 - Sixth", MyKey = 6 });
			getData.Add(new ComboboxObject { MyText = "7 - Seventh", MyKey = 7 });
			getData.Add(new ComboboxObject { MyText = "8 - Eighth", MyKey = 8 });
			getData.Add(new ComboboxObject { MyText = "9 - Ninth", MyKey = 9 });
			getData.Add(new ComboboxObject { MyText = "10 - Tenth", MyKey = 10 });
			getData.Add(new ComboboxObject { MyText = "11 - Eleventh", MyKey = 11 });
			getData.Add(new ComboboxObject { MyText = "12 - Twelfth", MyKey = 12 });
			getData.Add(new ComboboxObject { MyText = "13 - Thirteenth", MyKey = 13 });
			getData.Add(new ComboboxObject { MyText = "14 - Fourteenth", MyKey = 14 });
			getData.Add(new ComboboxObject { MyText = "15 - Fifteenth", MyKey = 15 });
			getData.Add(new ComboboxObject { MyText = "16 - Sixteenth", MyKey = 16 });
			getData.Add(new ComboboxObject { MyText = "17 - Seventeenth", MyKey = 17 });
			getData.Add(new ComboboxObject { MyText = "18 - Eighteenth", MyKey = 18 });
			getData.Add(new ComboboxObject { MyText = "19 - Nineteenth", MyKey = 19 });
			getData.Add(new ComboboxObject { MyText = "20 - Twentieth", MyKey = 20 });
			getData.Add(new ComboboxObject { MyText = "21 - Twenty First", MyKey = 21 });
			getData.Add(new ComboboxObject { MyText = "22 - Twenty Second", MyKey = 22 });
			getData.Add(new ComboboxObject { MyText = "23 - Twenty Third", MyKey = 23 });
			getData.Add(new ComboboxObject { MyText = "24 - Twenty Fourth", MyKey = 24 });
			getData.Add(new ComboboxObject { MyText = "25 - Twenty Fifth", MyKey = 25 });
			getData.Add(new ComboboxObject { MyText = "26 - Twenty Sixth", MyKey = 26 });
			getData.Add(new ComboboxObject { MyText = "27 - Twenty Seventh", MyKey = 27 });
			getData.Add(new ComboboxObject { MyText = "28 - Twenty Eighth", MyKey = 28 });
			getData.Add(new ComboboxObject { MyText = "29 - Twenty Ninth", MyKey = 29 });
			getData.Add(new ComboboxObject { MyText = "30 - Thirtieth", MyKey = 30 });
			getData.Add(new ComboboxObject { MyText = "31 - Thirty First", MyKey = 31 });

			return getData;
		}

		#endregion

		#region Check Methods

		/// <summary>
		/// Only IsChecked == true enables the date group box; an unchecked or null (indeterminate)
		/// state disables it.
		/// </summary>
		private void CheckDaylightSavingTime()
		{
			if (checkBoxEnableDaylightSavingTime.IsChecked == true)
			{
				myGroupBoxEnableDayLightSavingTime.IsEnabled = true;
			}
			else
			{
				myGroupBoxEnableDayLightSavingTime.IsEnabled = false;
			}
		}
		#endregion

		/// <summary>
		/// A pair whose day and month are both zero is treated as unset and gets a default date
		/// selected by list index. A pair with only one zero keeps its stored values.
		/// </summary>
		private void SetDaylightSavingTimeDefaults()
		{
			int fwArrDay = this._appConfig.getUInt16(RegisterNamesFC.FWD_DAY);
			int fwArrMonth = this._appConfig.getUInt16(RegisterNamesFC.FWD_MONTH);
			int bbkDay = this._appConfig.getUInt16(RegisterNamesFC.BACK_DAY);
			int bbkMonth = this._appConfig.getUInt16(RegisterNamesFC.BACK_MONTH);

			if (fwArrDay == 0 && fwArrMonth == 0)
			{
				// The index offsets follow the list layouts. For example, a month of 3 gives index
				// 1, the "3 - March" item, and a day of 8 gives index 7, "8 - Eighth".
				myComboBoxSpringForwardDateDay.SelectedIndex = DateTimeConstants.GetSpringForwardDay() - 1;
				myComboBoxSpringForwardDateMonth.SelectedIndex = DateTimeConstants.GetSpringForwardMonth() - 2;
			}
			if (bbkDay == 0 && bbkMonth == 0)
			{
				myComboBoxFallBackDateDay.SelectedIndex = DateTimeConstants.GetFallBackDay() - 1;
				myComboBoxFallBackDateMonth.SelectedIndex = DateTimeConstants.GetFallBackMonth() - 2;
			}
		}
		#endregion
	}
}
