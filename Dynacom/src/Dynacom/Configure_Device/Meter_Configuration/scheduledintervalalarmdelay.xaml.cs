/*
 * Edit window for the alarm delay timer, the battery alarm low limit and the battery life setting.
 * The two numeric values are bound to text boxes through setElement. Battery life is shown as four
 * radio buttons. On initialization, setValue selects one button from the stored register value. On
 * save, getValue turns the choice back into a number, which setUserDefinedValues writes into the
 * Modbus table before the base save step runs.
 */
using System.Windows;
using Dynacom.BasicClasses;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    public partial class BatteryLifeAlarmDelay : WindowBase
    {
        public BatteryLifeAlarmDelay(ref AppConfig appConfig, Window owner) : base(ref appConfig, owner)
        {
            InitializeComponent();
            this.setForm(this.windowGrid);
            this._helpID = "Battery Life and Alarm Delay.htm";
        }

        internal override void setUploadDownloadFC()
        {
            // Both the INTERVALS and BATTERY_ALARM register groups are added for upload and
            // download in this window.
            this.addGroup(GroupsFC.INTERVALS);
            this.addGroup(GroupsFC.BATTERY_ALARM);
        }

        internal override void initializeForm(bool fill)
        {
            this.setElement(this.textBoxAlarmDelayTimer, RegisterNamesFC.ALARM_DELAY_TIMER);
            this.setElement(this.textBoxBatteryAlarmLL, RegisterNamesFC.BATTERY_ALARM_LL);
            this.setValue(_appConfig.getUInt16(RegisterNamesFC.BATTERY_LIFE));
        }

        private ushort getValue()
        {
            // The Extended button, and the case where no button is checked, both fall through to
            // 3600.
            if (this.myRadioButtonDirect.IsChecked == true && this.myRadioButtonDirect.IsChecked != null)
            {
                return 0;
            }
            else if (this.myRadioButtonShort.IsChecked == true && this.myRadioButtonShort.IsChecked != null)
            {
                return 900;
            }
            else if (this.myRadioButtonMedium.IsChecked == true && this.myRadioButtonMedium.IsChecked != null)
            {
                return 1800;
            }
            else
            {
                return 3600;
            }
        }

        private void setValue(ushort value)
        {
            switch (value)
            {
                case 0:
                    {
                        this.myRadioButtonDirect.IsChecked = true;
                        this.myRadioButtonDirect.Focus();
                        break;
                    }
                case 900:
                    {
                        this.myRadioButtonShort.IsChecked = true;
                        this.myRadioButtonShort.Focus();
                        break;
                    }
                case 1800:
                    {
                        this.myRadioButtonMedium.IsChecked = true;
                        this.myRadioButtonMedium.Focus();
                        break;
                    }
                case 3600:
                // Any value other than 0, 900 or 1800 selects Extended; for example, a stored 1200
                // shows as Extended and is written back as 3600 on save.
                default:
                    {
                        this.myRadioButtonExtended.IsChecked = true;
                        this.myRadioButtonExtended.Focus();
                        break;
                    }
            }
        }

        internal override void setUserDefinedValues()
        {
            // The radio choice is not bound through setElement, so it is written here by register
            // name.
            this._appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.BATTERY_LIFE.ToString(), this.getValue());
            base.setUserDefinedValues();
        }
    }
}
