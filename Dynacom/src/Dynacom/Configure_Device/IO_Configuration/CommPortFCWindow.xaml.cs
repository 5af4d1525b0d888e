/*
 * A WPF dialog for a flow computer's communication settings: unit ID, the main, second and third
 * serial ports (Modbus type, parity, baud rate, RTS delay, RS232/RS485), Bluetooth, Enron event
 * mode and Rosemount emulation. The base window drives it through three overrides.
 * setUploadDownloadFC chooses which GroupsFC groups apply to the selected flowComputerID.
 * initializeForm fills the combo boxes, pairs each control with a RegisterNamesFC entry and shows
 * or hides model-specific controls. checkUserDefined checks the Bluetooth ID before handing over
 * to the base check. Event handlers keep the parity choices and the second-port controls in step
 * with the Modbus type and the Bluetooth checkbox.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using System.Text.RegularExpressions;
using Dynacom.BasicClasses;

namespace Dynacom.Configure_Device.IO_Configuration
{
	/// <summary>
	/// Interaction logic for CommPortFCWindow.xaml
	/// </summary>
	public partial class CommPortFCWindow : WindowBase
	{
		public CommPortFCWindow(ref AppConfig appConfig, Window owner)
			: base(ref appConfig, owner)
		{
			InitializeComponent();

			// InitializeComponent must run first, because windowGrid and every other named control
			// stay null until the XAML has been loaded.
			setForm(windowGrid);

			// Help topic file name kept in the base-class field for this dialog.
			_helpID = "Flow Computer Communication Settings.htm";
		}

		internal override void setUploadDownloadFC()
		{
			// Chooses the register groups for the current model; a flowComputerID not listed here
			// adds no groups at all.
			switch (_appConfig.flowComputerID)
			{
				// ECHART, ECHART_PLUS and ELITE share one group list, although initializeForm
				// gives each of them its own init method.
				case FlowComputer.ECHART:
				case FlowComputer.ECHART_PLUS:
				case FlowComputer.ELITE:
				setUploadDownloadFCEPlus();
					break;

				case FlowComputer.FLOW_PRO:
					setUploadDownloadFCFlowPro();
					break;

				case FlowComputer.ELITE_EXP:
					setUploadDownloadFCELiteExp();
					break;

				case FlowComputer.EPLUS_TS:
					setUploadDownloadFCEPlusTS();
					break;
			}
		}

		internal override void initializeForm(bool fill)
		{
			// Each model's init method fills the combo boxes when fill is true and then pairs the
			// controls with registers; an unlisted ID skips this step but still reaches
			// checkBoxChange.
			switch (_appConfig.flowComputerID)
			{
				case FlowComputer.ECHART_PLUS:
					initEPlus(fill);
					break;

				case FlowComputer.FLOW_PRO:
					initFlowPro(fill);
					break;

				case FlowComputer.ECHART:
					initEChart(fill);
					break;

				case FlowComputer.ELITE:
					initELite(fill);
					break;

				case FlowComputer.ELITE_EXP:
					initEliteExp(fill);
					break;

				case FlowComputer.EPLUS_TS:
					initEplusTS(fill);
					break;
			}

			// Runs after the model init has paired myCheckBoxBluetooth, so the second-port enabled
			// states follow the checkbox value. IsChecked.Value throws if the checkbox is ever
			// left in the null (indeterminate) state.
			checkBoxChange();
		}

		private void setUploadDownloadFCEPlus()
		{
			// Four groups without THIRD_PORTS or ROSEMOUNT, which matches the controls these three
			// models leave hidden.
			addGroup(GroupsFC.BLUETOOTH);
			addGroup(GroupsFC.FLOATING_POINT);
			addGroup(GroupsFC.UNIT_ID);
			addGroup(GroupsFC.PORTS);
		}

		private void setUploadDownloadFCFlowPro()
		{
			addGroup(GroupsFC.BLUETOOTH);
			addGroup(GroupsFC.FLOATING_POINT);
			addGroup(GroupsFC.UNIT_ID);
			// Only FLOW_PRO adds THIRD_PORTS, which matches initFlowPro being the only method that
			// shows stackPanelThirdPort.
			addGroup(GroupsFC.THIRD_PORTS);
			addGroup(GroupsFC.PORTS);
		}


		private void setUploadDownloadFCEPlusTS()
		{
			// EPLUS_TS puts UNIT_ID first, leaves out FLOATING_POINT (its floating point box is
			// collapsed in initEplusTS) and is the only model to add BLUETOOTH_2.
			addGroup(GroupsFC.UNIT_ID);
			addGroup(GroupsFC.PORTS);
			addGroup(GroupsFC.BLUETOOTH);
			addGroup(GroupsFC.BLUETOOTH_2);
		}


		private void setUploadDownloadFCELiteExp()
		{
			addGroup(GroupsFC.BLUETOOTH);
			addGroup(GroupsFC.FLOATING_POINT);
			addGroup(GroupsFC.UNIT_ID);
			// ROSEMOUNT matches the emulate-Rosemount checkbox, which only initEliteExp makes
			// visible.
			addGroup(GroupsFC.ROSEMOUNT);
			addGroup(GroupsFC.PORTS);
		}


		private void initEPlus(bool fill)
		{
			// When fill is false, the combo boxes keep their current ItemsSource and only the
			// setElement pairing below runs again.
			if (fill)
			{
				myComboBoxMainPortModbusType.ItemsSource = ComboboxDataModBusTypeFlowPro();
				// The box shows MyText and SelectedValue yields MyKey, so choosing "3  - 9600" in
				// the baud box gives SelectedValue 3, not 9600.
				myComboBoxMainPortModbusType.DisplayMemberPath = "MyText";
				myComboBoxMainPortModbusType.SelectedValuePath = "MyKey";

				myComboBoxMainPortParity.ItemsSource = ComboboxDataParityFlowPro();
				myComboBoxMainPortParity.DisplayMemberPath = "MyText";
				myComboBoxMainPortParity.SelectedValuePath = "MyKey";

				myComboBoxMainPortBaudRate.ItemsSource = ComboboxDataBaudRateFlowPro();
				myComboBoxMainPortBaudRate.DisplayMemberPath = "MyText";
				myComboBoxMainPortBaudRate.SelectedValuePath = "MyKey";

				myComboBoxMainPort232_485.ItemsSource = ComboboxDataRS232_485_FlowPro();
				myComboBoxMainPort232_485.DisplayMemberPath = "MyText";
				myComboBoxMainPort232_485.SelectedValuePath = "MyKey";

				myComboBoxSecondPortModbusType.ItemsSource = ComboboxDataModBusTypeFlowPro();
				myComboBoxSecondPortModbusType.DisplayMemberPath = "MyText";
				myComboBoxSecondPortModbusType.SelectedValuePath = "MyKey";

				myComboBoxSecondPortParity.ItemsSource = ComboboxDataParityFlowPro();
				myComboBoxSecondPortParity.DisplayMemberPath = "MyText";
				myComboBoxSecondPortParity.SelectedValuePath = "MyKey";

				myComboBoxSecondPortBaudRate.ItemsSource = ComboboxDataBaudRateFlowPro();
				myComboBoxSecondPortBaudRate.DisplayMemberPath = "MyText";
				myComboBoxSecondPortBaudRate.SelectedValuePath = "MyKey";

                // The Enron list holds two entries, keyed 0 and 1.
                myComboBoxEnronEventMode.ItemsSource = ComboboxDataEnronEventMode_EChart();
                myComboBoxEnronEventMode.DisplayMemberPath = "MyText";
                myComboBoxEnronEventMode.SelectedValuePath = "MyKey";
            }

			// Each control is paired with its register name. The order matches initEChart, and
			// apart from the Enron box it also matches initELite and initEliteExp.
			setElement(textBoxUnitID, RegisterNamesFC.UNIT_ID);
			setElement(myComboBoxMainPortModbusType, RegisterNamesFC.PORT_MAIN_MODBUS_TYPE);
			setElement(myComboBoxMainPortParity, RegisterNamesFC.PORT_MAIN_PARITY);
			setElement(myComboBoxMainPortBaudRate, RegisterNamesFC.PORT_MAIN_BAUDRATE);
			setElement(textBoxMainPortRTSDelay, RegisterNamesFC.PORT_MAIN_RTS_DELAY);
			setElement(myComboBoxSecondPortModbusType, RegisterNamesFC.PORT_SECOND_MODBUS_TYPE);
			setElement(myComboBoxSecondPortParity, RegisterNamesFC.PORT_SECOND_PARITY);
			setElement(myComboBoxSecondPortBaudRate, RegisterNamesFC.PORT_SECOND_BAUDRATE);
			setElement(textBoxSecondPortRTSDelay, RegisterNamesFC.PORT_SECOND_RTS_DELAY);
			setElement(myCheckBoxBluetooth, RegisterNamesFC.BLUETOOTH_ENBL);

            // The Enron group box is made visible only by initEPlus, initEChart and initEliteExp;
            // the other init methods leave it untouched.
            myGroupBoxEnronModbus.Visibility = Visibility.Visible;
            setElement(myComboBoxEnronEventMode, RegisterNamesFC.ENRON_EVENT_MODE);

            setElement(myComboBoxMainPort232_485, RegisterNamesFC.PORT_RS232_485);
		}

		private void initFlowPro(bool fill)
		{
			if (fill)
			{
				myComboBoxMainPortModbusType.ItemsSource = ComboboxDataModBusTypeFlowPro();
				myComboBoxMainPortModbusType.DisplayMemberPath = "MyText";
				myComboBoxMainPortModbusType.SelectedValuePath = "MyKey";

				myComboBoxMainPortParity.ItemsSource = ComboboxDataParityFlowPro();
				myComboBoxMainPortParity.DisplayMemberPath = "MyText";
				myComboBoxMainPortParity.SelectedValuePath = "MyKey";

				myComboBoxMainPortBaudRate.ItemsSource = ComboboxDataBaudRateFlowPro();
				myComboBoxMainPortBaudRate.DisplayMemberPath = "MyText";
				myComboBoxMainPortBaudRate.SelectedValuePath = "MyKey";

				myComboBoxMainPort232_485.ItemsSource = ComboboxDataRS232_485_FlowPro();
				myComboBoxMainPort232_485.DisplayMemberPath = "MyText";
				myComboBoxMainPort232_485.SelectedValuePath = "MyKey";

				myComboBoxSecondPortModbusType.ItemsSource = ComboboxDataModBusTypeFlowPro();
				myComboBoxSecondPortModbusType.DisplayMemberPath = "MyText";
				myComboBoxSecondPortModbusType.SelectedValuePath = "MyKey";

				myComboBoxSecondPortParity.ItemsSource = ComboboxDataParityFlowPro();
				myComboBoxSecondPortParity.DisplayMemberPath = "MyText";
				myComboBoxSecondPortParity.SelectedValuePath = "MyKey";

				myComboBoxSecondPortBaudRate.ItemsSource = ComboboxDataBaudRateFlowPro();
				myComboBoxSecondPortBaudRate.DisplayMemberPath = "MyText";
				myComboBoxSecondPortBaudRate.SelectedValuePath = "MyKey";

				// The third-port combo boxes get item lists only for FLOW_PRO.
				myComboBoxThirdPortModbusType.ItemsSource = ComboboxDataModBusTypeFlowPro();
				myComboBoxThirdPortModbusType.DisplayMemberPath = "MyText";
				myComboBoxThirdPortModbusType.SelectedValuePath = "MyKey";

				myComboBoxThirdPortParity.ItemsSource = ComboboxDataParityFlowPro();
				myComboBoxThirdPortParity.DisplayMemberPath = "MyText";
				myComboBoxThirdPortParity.SelectedValuePath = "MyKey";

				myComboBoxThirdPortBaudRate.ItemsSource = ComboboxDataBaudRateFlowPro();
				myComboBoxThirdPortBaudRate.DisplayMemberPath = "MyText";
				myComboBoxThirdPortBaudRate.SelectedValuePath = "MyKey";
			}

			setElement(textBoxUnitID, RegisterNamesFC.UNIT_ID);
			setElement(myComboBoxMainPortModbusType, RegisterNamesFC.PORT_MAIN_MODBUS_TYPE);
			setElement(myComboBoxMainPortParity, RegisterNamesFC.PORT_MAIN_PARITY);
			setElement(myComboBoxMainPortBaudRate, RegisterNamesFC.PORT_MAIN_BAUDRATE);
			setElement(textBoxMainPortRTSDelay, RegisterNamesFC.PORT_MAIN_RTS_DELAY);
			setElement(myComboBoxSecondPortModbusType, RegisterNamesFC.PORT_SECOND_MODBUS_TYPE);
			setElement(myComboBoxSecondPortParity, RegisterNamesFC.PORT_SECOND_PARITY);
			setElement(myComboBoxSecondPortBaudRate, RegisterNamesFC.PORT_SECOND_BAUDRATE);
			setElement(textBoxSecondPortRTSDelay, RegisterNamesFC.PORT_SECOND_RTS_DELAY);
			setElement(myCheckBoxBluetooth, RegisterNamesFC.BLUETOOTH_ENBL);
			// The third-port panel is made visible before its controls are paired; the Bluetooth
			// checkbox does not affect these third-port controls.
			stackPanelThirdPort.Visibility = Visibility.Visible;
			setElement(myComboBoxThirdPortModbusType, RegisterNamesFC.PORT_THIRD_MODBUS_TYPE);
			setElement(myComboBoxThirdPortParity, RegisterNamesFC.PORT_THIRD_PARITY);
			setElement(myComboBoxThirdPortBaudRate, RegisterNamesFC.PORT_THIRD_BAUDRATE);
			setElement(textBoxFCThirdPortRTSDelay, RegisterNamesFC.PORT_THIRD_RTS_DELAY);

			setElement(myComboBoxMainPort232_485, RegisterNamesFC.PORT_RS232_485);

			// The Bluetooth value is still paired and shown but cannot be toggled, so
			// myCheckBoxBluetooth_Click cannot fire from the user. The value loaded at start still
			// drives checkBoxChange from initializeForm.
			myCheckBoxBluetooth.IsEnabled = false;
		}
		
		private void initEChart(bool fill)
		{
			if (fill)
			{
				myComboBoxMainPortModbusType.ItemsSource = ComboboxDataModBusTypeFlowPro();
				myComboBoxMainPortModbusType.DisplayMemberPath = "MyText";
				myComboBoxMainPortModbusType.SelectedValuePath = "MyKey";

				myComboBoxMainPortParity.ItemsSource = ComboboxDataParityFlowPro();
				myComboBoxMainPortParity.DisplayMemberPath = "MyText";
				myComboBoxMainPortParity.SelectedValuePath = "MyKey";

				myComboBoxMainPortBaudRate.ItemsSource = ComboboxDataBaudRateFlowPro();
				myComboBoxMainPortBaudRate.DisplayMemberPath = "MyText";
				myComboBoxMainPortBaudRate.SelectedValuePath = "MyKey";

				myComboBoxMainPort232_485.ItemsSource = ComboboxDataRS232_485_FlowPro();
				myComboBoxMainPort232_485.DisplayMemberPath = "MyText";
				myComboBoxMainPort232_485.SelectedValuePath = "MyKey";

				myComboBoxSecondPortModbusType.ItemsSource = ComboboxDataModBusTypeFlowPro();
				myComboBoxSecondPortModbusType.DisplayMemberPath = "MyText";
				myComboBoxSecondPortModbusType.SelectedValuePath = "MyKey";

				myComboBoxSecondPortParity.ItemsSource = ComboboxDataParityFlowPro();
				myComboBoxSecondPortParity.DisplayMemberPath = "MyText";
				myComboBoxSecondPortParity.SelectedValuePath = "MyKey";

				myComboBoxSecondPortBaudRate.ItemsSource = ComboboxDataBaudRateFlowPro();
				myComboBoxSecondPortBaudRate.DisplayMemberPath = "MyText";
				myComboBoxSecondPortBaudRate.SelectedValuePath = "MyKey";

                myComboBoxEnronEventMode.ItemsSource = ComboboxDataEnronEventMode_EChart();
                myComboBoxEnronEventMode.DisplayMemberPath = "MyText";
                myComboBoxEnronEventMode.SelectedValuePath = "MyKey";
            }
				
			setElement(textBoxUnitID, RegisterNamesFC.UNIT_ID);
			setElement(myComboBoxMainPortModbusType, RegisterNamesFC.PORT_MAIN_MODBUS_TYPE);
			setElement(myComboBoxMainPortParity, RegisterNamesFC.PORT_MAIN_PARITY);
			setElement(myComboBoxMainPortBaudRate, RegisterNamesFC.PORT_MAIN_BAUDRATE);
			setElement(textBoxMainPortRTSDelay, RegisterNamesFC.PORT_MAIN_RTS_DELAY);
			setElement(myComboBoxSecondPortModbusType, RegisterNamesFC.PORT_SECOND_MODBUS_TYPE);
			setElement(myComboBoxSecondPortParity, RegisterNamesFC.PORT_SECOND_PARITY);
			setElement(myComboBoxSecondPortBaudRate, RegisterNamesFC.PORT_SECOND_BAUDRATE);
			setElement(textBoxSecondPortRTSDelay, RegisterNamesFC.PORT_SECOND_RTS_DELAY);
			setElement(myCheckBoxBluetooth, RegisterNamesFC.BLUETOOTH_ENBL);

            myGroupBoxEnronModbus.Visibility = Visibility.Visible;
            setElement(myComboBoxEnronEventMode, RegisterNamesFC.ENRON_EVENT_MODE);

            setElement(myComboBoxMainPort232_485, RegisterNamesFC.PORT_RS232_485);
		}

		/// <summary>
		/// ELITE fills no RS232/RS485 list and pairs no PORT_RS232_485 register, so the main port
		/// is shown as fixed RS232.
		/// </summary>
		private void initELite(bool fill)
		{
			if (fill)
			{
				myComboBoxMainPortModbusType.ItemsSource = ComboboxDataModBusTypeFlowPro();
				myComboBoxMainPortModbusType.DisplayMemberPath = "MyText";
				myComboBoxMainPortModbusType.SelectedValuePath = "MyKey";

				myComboBoxMainPortParity.ItemsSource = ComboboxDataParityFlowPro();
				myComboBoxMainPortParity.DisplayMemberPath = "MyText";
				myComboBoxMainPortParity.SelectedValuePath = "MyKey";

				myComboBoxMainPortBaudRate.ItemsSource = ComboboxDataBaudRateFlowPro();
				myComboBoxMainPortBaudRate.DisplayMemberPath = "MyText";
				myComboBoxMainPortBaudRate.SelectedValuePath = "MyKey";

				myComboBoxSecondPortModbusType.ItemsSource = ComboboxDataModBusTypeFlowPro();
				myComboBoxSecondPortModbusType.DisplayMemberPath = "MyText";
				myComboBoxSecondPortModbusType.SelectedValuePath = "MyKey";

				myComboBoxSecondPortParity.ItemsSource = ComboboxDataParityFlowPro();
				myComboBoxSecondPortParity.DisplayMemberPath = "MyText";
				myComboBoxSecondPortParity.SelectedValuePath = "MyKey";

				myComboBoxSecondPortBaudRate.ItemsSource = ComboboxDataBaudRateFlowPro();
				myComboBoxSecondPortBaudRate.DisplayMemberPath = "MyText";
				myComboBoxSecondPortBaudRate.SelectedValuePath = "MyKey";
			}

			setElement(textBoxUnitID, RegisterNamesFC.UNIT_ID);
			setElement(myComboBoxMainPortModbusType, RegisterNamesFC.PORT_MAIN_MODBUS_TYPE);
			setElement(myComboBoxMainPortParity, RegisterNamesFC.PORT_MAIN_PARITY);
			setElement(myComboBoxMainPortBaudRate, RegisterNamesFC.PORT_MAIN_BAUDRATE);
			setElement(textBoxMainPortRTSDelay, RegisterNamesFC.PORT_MAIN_RTS_DELAY);
			setElement(myComboBoxSecondPortModbusType, RegisterNamesFC.PORT_SECOND_MODBUS_TYPE);
			setElement(myComboBoxSecondPortParity, RegisterNamesFC.PORT_SECOND_PARITY);
			setElement(myComboBoxSecondPortBaudRate, RegisterNamesFC.PORT_SECOND_BAUDRATE);
			setElement(textBoxSecondPortRTSDelay, RegisterNamesFC.PORT_SECOND_RTS_DELAY);
			setElement(myCheckBoxBluetooth, RegisterNamesFC.BLUETOOTH_ENBL);

			// Hidden keeps the combo box's layout space, so the labels beside it keep their
			// positions.
			myComboBoxMainPort232_485.Visibility = Visibility.Hidden;
			myLabelMainPort.Content = "RS232";
			myLabelMainPortRS232_485.Content = "RS232";

			myLabelRS232_RS485.Visibility = Visibility.Hidden;
		}

		private void initEliteExp(bool fill)
		{
			if (fill)
			{
				myComboBoxMainPortModbusType.ItemsSource = ComboboxDataModBusTypeFlowPro();
				myComboBoxMainPortModbusType.DisplayMemberPath = "MyText";
				myComboBoxMainPortModbusType.SelectedValuePath = "MyKey";

				myComboBoxMainPortParity.ItemsSource = ComboboxDataParityFlowPro();
				myComboBoxMainPortParity.DisplayMemberPath = "MyText";
				myComboBoxMainPortParity.SelectedValuePath = "MyKey";

				myComboBoxMainPortBaudRate.ItemsSource = ComboboxDataBaudRateFlowPro();
				myComboBoxMainPortBaudRate.DisplayMemberPath = "MyText";
				myComboBoxMainPortBaudRate.SelectedValuePath = "MyKey";

				myComboBoxMainPort232_485.ItemsSource = ComboboxDataRS232_485_FlowPro();
				myComboBoxMainPort232_485.DisplayMemberPath = "MyText";
				myComboBoxMainPort232_485.SelectedValuePath = "MyKey";

				myComboBoxSecondPortModbusType.ItemsSource = ComboboxDataModBusTypeFlowPro();
				myComboBoxSecondPortModbusType.DisplayMemberPath = "MyText";
				myComboBoxSecondPortModbusType.SelectedValuePath = "MyKey";

				myComboBoxSecondPortParity.ItemsSource = ComboboxDataParityFlowPro();
				myComboBoxSecondPortParity.DisplayMemberPath = "MyText";
				myComboBoxSecondPortParity.SelectedValuePath = "MyKey";

				myComboBoxSecondPortBaudRate.ItemsSource = ComboboxDataBaudRateFlowPro();
				myComboBoxSecondPortBaudRate.DisplayMemberPath = "MyText";
				myComboBoxSecondPortBaudRate.SelectedValuePath = "MyKey";


                myComboBoxEnronEventMode.ItemsSource = ComboboxDataEnronEventMode_EChart();
                myComboBoxEnronEventMode.DisplayMemberPath = "MyText";
                myComboBoxEnronEventMode.SelectedValuePath = "MyKey";
				
            }

			setElement(textBoxUnitID, RegisterNamesFC.UNIT_ID);
			setElement(myComboBoxMainPortModbusType, RegisterNamesFC.PORT_MAIN_MODBUS_TYPE);
			setElement(myComboBoxMainPortParity, RegisterNamesFC.PORT_MAIN_PARITY);
			setElement(myComboBoxMainPortBaudRate, RegisterNamesFC.PORT_MAIN_BAUDRATE);
			setElement(textBoxMainPortRTSDelay, RegisterNamesFC.PORT_MAIN_RTS_DELAY);
			setElement(myComboBoxSecondPortModbusType, RegisterNamesFC.PORT_SECOND_MODBUS_TYPE);
			setElement(myComboBoxSecondPortParity, RegisterNamesFC.PORT_SECOND_PARITY);
			setElement(myComboBoxSecondPortBaudRate, RegisterNamesFC.PORT_SECOND_BAUDRATE);
			setElement(textBoxSecondPortRTSDelay, RegisterNamesFC.PORT_SECOND_RTS_DELAY);
			setElement(myCheckBoxBluetooth, RegisterNamesFC.BLUETOOTH_ENBL);
			// The Rosemount checkbox is made visible and paired with ROSEMOUNT_3095 only for
			// ELITE_EXP.
			myCheckBoxEmulateRosemount.Visibility = Visibility.Visible;
			setElement(myCheckBoxEmulateRosemount, RegisterNamesFC.ROSEMOUNT_3095);

            myGroupBoxEnronModbus.Visibility = Visibility.Visible;
            setElement(myComboBoxEnronEventMode, RegisterNamesFC.ENRON_EVENT_MODE);

            setElement(myComboBoxMainPort232_485, RegisterNamesFC.PORT_RS232_485);
		}

		private void initEplusTS(bool fill)
		{
			if (fill)
			{
				myComboBoxMainPortModbusType.ItemsSource = ComboboxDataModBusTypeFlowPro();
				myComboBoxMainPortModbusType.DisplayMemberPath = "MyText";
				myComboBoxMainPortModbusType.SelectedValuePath = "MyKey";

				myComboBoxMainPortParity.ItemsSource = ComboboxDataParityFlowPro();
				myComboBoxMainPortParity.DisplayMemberPath = "MyText";
				myComboBoxMainPortParity.SelectedValuePath = "MyKey";

				myComboBoxMainPortBaudRate.ItemsSource = ComboboxDataBaudRateFlowPro();
				myComboBoxMainPortBaudRate.DisplayMemberPath = "MyText";
				myComboBoxMainPortBaudRate.SelectedValuePath = "MyKey";

				myComboBoxSecondPortModbusType.ItemsSource = ComboboxDataModBusTypeFlowPro();
				myComboBoxSecondPortModbusType.DisplayMemberPath = "MyText";
				myComboBoxSecondPortModbusType.SelectedValuePath = "MyKey";

				myComboBoxSecondPortParity.ItemsSource = ComboboxDataParityFlowPro();
				myComboBoxSecondPortParity.DisplayMemberPath = "MyText";
				myComboBoxSecondPortParity.SelectedValuePath = "MyKey";

				myComboBoxSecondPortBaudRate.ItemsSource = ComboboxDataBaudRateFlowPro();
				myComboBoxSecondPortBaudRate.DisplayMemberPath = "MyText";
				myComboBoxSecondPortBaudRate.SelectedValuePath = "MyKey";

				myComboBoxMainPort232_485.ItemsSource = ComboboxDataRS232_485_FlowPro();
				myComboBoxMainPort232_485.DisplayMemberPath = "MyText";
				myComboBoxMainPort232_485.SelectedValuePath = "MyKey";
			}

			setElement(textBoxUnitID, RegisterNamesFC.UNIT_ID);
			setElement(myComboBoxMainPortModbusType, RegisterNamesFC.PORT_MAIN_MODBUS_TYPE);
			setElement(myComboBoxMainPortParity, RegisterNamesFC.PORT_MAIN_PARITY);
			setElement(myComboBoxMainPortBaudRate, RegisterNamesFC.PORT_MAIN_BAUDRATE);
			setElement(textBoxMainPortRTSDelay, RegisterNamesFC.PORT_MAIN_RTS_DELAY);
			setElement(myComboBoxSecondPortModbusType, RegisterNamesFC.PORT_SECOND_MODBUS_TYPE);
			setElement(myComboBoxSecondPortParity, RegisterNamesFC.PORT_SECOND_PARITY);
			setElement(myComboBoxSecondPortBaudRate, RegisterNamesFC.PORT_SECOND_BAUDRATE);
			setElement(textBoxSecondPortRTSDelay, RegisterNamesFC.PORT_SECOND_RTS_DELAY);
			// The RS232/RS485 box is paired before the Bluetooth controls here, and only this
			// model pairs BLUETOOTH_ID.
			setElement(myComboBoxMainPort232_485, RegisterNamesFC.PORT_RS232_485);
			setElement(myCheckBoxBluetooth, RegisterNamesFC.BLUETOOTH_ENBL);
			setElement(textBoxBluetoothID, RegisterNamesFC.BLUETOOTH_ID);
			

			// The Bluetooth checkbox, ID box and label are shown for EPLUS_TS; the lines below
			// then disable them, so they only display the loaded values.
			myCheckBoxBluetooth.Visibility = Visibility.Visible;
			textBoxBluetoothID.Visibility = Visibility.Visible;
			myLabelBluetoothID.Visibility = Visibility.Visible;

			// Collapsed removes the floating point box from the layout, in line with the missing
			// FLOATING_POINT group for this model.
			myGroupBoxFloatingPointMode.Visibility = Visibility.Collapsed;

			myCheckBoxBluetooth.IsEnabled = false;
			textBoxBluetoothID.IsEnabled = false;
			myLabelBluetoothID.IsEnabled = false;
		}

		internal override bool checkUserDefined()
		{
			// Only EPLUS_TS checks the Bluetooth ID, and it does so even though the ID box is
			// disabled for editing.
			if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
			{
				// Matches any character that is not an ASCII letter or digit. "ABC-12" fails on
				// '-' and "ABC12" passes; an empty ID passes because there is no character to
				// match.
				Regex regEx = new Regex(@"[^a-zA-Z0-9]");
				if (regEx.IsMatch(textBoxBluetoothID.textBoxFC.Text))
				{
					MessageBox.Show("Invalid character in Bluetooth ID!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
					textBoxBluetoothID.setFocus();
					// Returning false stops here, so base.checkUserDefined is not run when the ID
					// is rejected.
					return false;
				}
			}

			return base.checkUserDefined();
		}
			
		private void myComboBoxSecondPortModbusType_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			modbusTypeSelChanged();
		}

		/// <summary>
		/// Index 0 is RTU (key 0). RTU forces second-port parity to index 0 (NONE in a full list)
		/// and locks it. Any other index re-enables parity, whatever the Bluetooth checkbox says.
		/// </summary>
		private void modbusTypeSelChanged()
		{
			if (myComboBoxSecondPortModbusType.SelectedIndex == 0)
			{
				myComboBoxSecondPortParity.SelectedIndex = 0;
				myComboBoxSecondPortParity.IsEnabled = false;
			}
			else
				myComboBoxSecondPortParity.IsEnabled = true;
		}

		/// <summary>
		/// Unlike the second and third ports, the main port rebuilds its parity list instead of
		/// disabling the box, and it resets the selection to the first remaining entry each time.
		/// </summary>
		private void myComboBoxMainPortModbusType_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
            // A new list comes back on every call, so the removals below never build up across
            // selection changes.
            List<ComboboxObject> cmbData = ComboboxDataParityFlowPro();
            if (myComboBoxMainPortModbusType.SelectedIndex == 0)
            {
                // For RTU, RemoveAt(1) twice drops ODD and then EVEN (EVEN has shifted into index
                // 1), which leaves only NONE with key 0.
                cmbData.RemoveAt(1);
                cmbData.RemoveAt(1);
                myComboBoxMainPortParity.ItemsSource = cmbData;
                myComboBoxMainPortParity.SelectedIndex = 0;
            }
            else
            {
                // For ASCII, NONE is dropped, leaving ODD (key 1) and EVEN (key 2); index 0 then
                // selects ODD, so the keys still match the register values.
                cmbData.RemoveAt(0);
                myComboBoxMainPortParity.ItemsSource = cmbData;
                myComboBoxMainPortParity.SelectedIndex = 0;
            }
		}

		/// <summary>
		/// Same rule as modbusTypeSelChanged, applied to the third port and independent of
		/// Bluetooth.
		/// </summary>
		private void myComboBoxThirdPortModbusType_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (myComboBoxThirdPortModbusType.SelectedIndex == 0)
			{
				myComboBoxThirdPortParity.SelectedIndex = 0;
				myComboBoxThirdPortParity.IsEnabled = false;
			}
			else
				myComboBoxThirdPortParity.IsEnabled = true;
		}

		private void myCheckBoxBluetooth_Click(object sender, RoutedEventArgs e)
		{
			checkBoxChange();
		}

		/// <summary>
		/// A checked Bluetooth box disables all four second-port controls; an unchecked one enables
		/// them all.
		/// </summary>
		private void checkBoxChange()
		{
			myComboBoxSecondPortModbusType.IsEnabled = !myCheckBoxBluetooth.IsChecked.Value;
			myComboBoxSecondPortBaudRate.IsEnabled = !myCheckBoxBluetooth.IsChecked.Value;
			myComboBoxSecondPortParity.IsEnabled = !myCheckBoxBluetooth.IsChecked.Value;
			textBoxSecondPortRTSDelay.IsEnabled = !myCheckBoxBluetooth.IsChecked.Value;

			// Enabling parity above would unlock it under RTU, so RTU re-applies the lock. For
			// example, with Bluetooth unchecked and RTU selected, parity is enabled and then
			// disabled again with index 0.
			if (myComboBoxSecondPortModbusType.SelectedIndex == 0)
				modbusTypeSelChanged();
		}

		private void myButtonFloatingPointSettings_Click(object sender, RoutedEventArgs e)
		{
			// Opens modally, sharing the same AppConfig reference and taking this window's owner
			// rather than this window; ShowDialog returns only when that window is closed.
			FloatingPointModeWindow floatingPointModeWindow = new FloatingPointModeWindow(ref _appConfig, Owner);
			floatingPointModeWindow.ShowDialog();
		}

		/// <summary>
		/// Each list builder below returns a new list whose MyKey equals the item's position, so
		/// SelectedIndex and SelectedValue agree until a caller removes items.
		/// </summary>
		public List<ComboboxObject> ComboboxDataModBusTypeFlowPro()
		{
			List<ComboboxObject> cmbData = new List<ComboboxObject>();
			cmbData.Clear();
			cmbData.Add(new ComboboxObject { MyText = "0  - RTU", MyKey = 0 });
			cmbData.Add(new ComboboxObject { MyText = "1  - ASCII", MyKey = 1 });

			return cmbData;
		}

		public List<ComboboxObject> ComboboxDataParityFlowPro()
		{
			List<ComboboxObject> cmbData = new List<ComboboxObject>();
			cmbData.Clear();
			// The main-port parity handler depends on this order: NONE at 0, ODD at 1, EVEN at 2.
			cmbData.Add(new ComboboxObject { MyText = "0  - NONE", MyKey = 0 });
			cmbData.Add(new ComboboxObject { MyText = "1  - ODD", MyKey = 1 });
			cmbData.Add(new ComboboxObject { MyText = "2  - EVEN", MyKey = 2 });

			return cmbData;
		}

		public List<ComboboxObject> ComboboxDataBaudRateFlowPro()
		{
			List<ComboboxObject> cmbData = new List<ComboboxObject>();
			cmbData.Clear();
			// Keys 0 to 4 are codes for 1200 through 19200 baud, so the register holds 4 for
			// 19200, not the rate itself.
			cmbData.Add(new ComboboxObject { MyText = "0  - 1200", MyKey = 0 });
			cmbData.Add(new ComboboxObject { MyText = "1  - 2400", MyKey = 1 });
			cmbData.Add(new ComboboxObject { MyText = "2  - 4800", MyKey = 2 });
			cmbData.Add(new ComboboxObject { MyText = "3  - 9600", MyKey = 3 });
			cmbData.Add(new ComboboxObject { MyText = "4  - 19200", MyKey = 4 });

			return cmbData;
		}

		public List<ComboboxObject> ComboboxDataRS232_485_FlowPro()
		{
            List<ComboboxObject> cmbData = new List<ComboboxObject>();
            cmbData.Clear();
            // Key 0 selects RS232 and key 1 selects RS485 for the PORT_RS232_485 register.
            cmbData.Add(new ComboboxObject { MyText = "0  - RS232", MyKey = 0 });
            cmbData.Add(new ComboboxObject { MyText = "1  - RS485", MyKey = 1 });

			return cmbData;
		}

        public List<ComboboxObject> ComboboxDataEnronEventMode_EChart()
        {
            List<ComboboxObject> cmbData = new List<ComboboxObject>();
            cmbData.Clear();
            // Key 0 is the 1980-based mode and key 1 the 2000-based mode for ENRON_EVENT_MODE.
            cmbData.Add(new ComboboxObject { MyText = "Based on 1980", MyKey = 0 });
            cmbData.Add(new ComboboxObject { MyText = "Based on 2000", MyKey = 1 });

            return cmbData;
        }
	}
}
