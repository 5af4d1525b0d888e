/*
 * Edits a meter's exception settings: a 14-bit enable mask shown as checkboxes, a timer and limit
 * per exception bound to text boxes, and a three-bit report register shown as the hour, day and
 * month end checkboxes. setUploadDownloadFC tells the base window which register groups to
 * transfer. initializeForm binds each text box to its register and unpacks the two bit registers
 * into checkboxes. On the way back, checkUserDefined rejects more than seven enabled exceptions
 * before deferring to the base check, and setUserDefinedValues packs the checkboxes back into the
 * two registers. The click handler enforces the same limit of seven while the user edits.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using ModBusDriver;
using Dynacom.BasicClasses;
using Dynacom.BasicComponents;
using Logger;


namespace Dynacom.Configure_Device.Meter_Configuration {
    /// <summary>
    /// Interaction logic for ExceptionTask.xaml
    /// </summary>
    public partial class ExceptionTask : WindowBase {

        #region PRIVATE_VARIABLES
        /// <summary>
        /// Raw enable-mask register as last read by setMaskToCheckBoxes; the value written back is
        /// rebuilt from the checkboxes, not taken from this field.
        /// </summary>
        private UInt16 _exceptionMask;
        /// <summary>
        /// Raw report register as last read by setReportByException; like the mask, it is rebuilt
        /// from checkboxes on write.
        /// </summary>
        private UInt16 _reportByException;
        #endregion

        public ExceptionTask(ref AppConfig appConfig, Window owner) : base(ref appConfig, owner) {
            // InitializeComponent must run first because it creates windowGrid, which setForm then
            // receives.
            InitializeComponent();
            setForm(this.windowGrid);
        }


        internal override void setUploadDownloadFC() {
            this.addGroup(GroupsFC.EXCEPTION_BIT_MASK);
            this.addGroup(GroupsFC.EXCEPTION_TIMER);
            this.addGroup(GroupsFC.EXCEPTION_LIMIT);
        }

        /// <summary>
        /// Timers 0 to 13 follow the same order as the mask bits, so TIMER_n pairs with mask bit n;
        /// for example Meter DP Low is TIMER_2 and bit 0x0004.
        /// </summary>
        internal override void initializeForm(bool fill) {
//------TIMER-------------------------------------------
            this.setElement(this.textBoxFCDigitalInputONTimer, RegisterNamesFC.EXCEPTION_TIMER_0);
            this.setElement(this.textBoxFCDigitalInputOFFTimer, RegisterNamesFC.EXCEPTION_TIMER_1);
            this.setElement(this.textBoxFCMeterDPLowTimer, RegisterNamesFC.EXCEPTION_TIMER_2);
            this.setElement(this.textBoxFCMeterDPHighTimer, RegisterNamesFC.EXCEPTION_TIMER_3);
            this.setElement(this.textBoxFCMeterPressureLowTimer, RegisterNamesFC.EXCEPTION_TIMER_4);
            this.setElement(this.textBoxFCMeterPressureHighTimer, RegisterNamesFC.EXCEPTION_TIMER_5);
            this.setElement(this.textBoxFCMeterTemperatureLowTimer, RegisterNamesFC.EXCEPTION_TIMER_6);
            this.setElement(this.textBoxFCMeterTemperatureHighTimer, RegisterNamesFC.EXCEPTION_TIMER_7);
            this.setElement(this.textBoxFCBateryLowTimer, RegisterNamesFC.EXCEPTION_TIMER_8);
            this.setElement(this.textBoxFCSpareInput1LowTimer, RegisterNamesFC.EXCEPTION_TIMER_9);
            this.setElement(this.textBoxFCSpareInput1HighTimer, RegisterNamesFC.EXCEPTION_TIMER_10);
            this.setElement(this.textBoxFCSpareInput2LowTimer, RegisterNamesFC.EXCEPTION_TIMER_11);
            this.setElement(this.textBoxFCSpareInput2HighTimer, RegisterNamesFC.EXCEPTION_TIMER_12);
            this.setElement(this.textBoxFCMeterDownTimer, RegisterNamesFC.EXCEPTION_TIMER_13);

//------LIMIT---------------------------------------------
            this.setElement(this.textBoxFCMeterDPLowLimit,          RegisterNamesFC.EXCEPTION_LIMIT_0);
            // The two digital inputs have no limit, so limit indices trail timer indices by two:
            // Meter DP Low is LIMIT_0 but TIMER_2, and Meter Down is LIMIT_11 but TIMER_13.
            this.setElement(this.textBoxFCMeterDPHighLimit,         RegisterNamesFC.EXCEPTION_LIMIT_1);
            this.setElement(this.textBoxFCMeterPressureLowLimit,    RegisterNamesFC.EXCEPTION_LIMIT_2);
            this.setElement(this.textBoxFCMeterPressureHighLimit,   RegisterNamesFC.EXCEPTION_LIMIT_3);
            this.setElement(this.textBoxFCMeterTemperatureLowLimit, RegisterNamesFC.EXCEPTION_LIMIT_4);
            this.setElement(this.textBoxFCMeterTemperatureHighLimit,RegisterNamesFC.EXCEPTION_LIMIT_5);
            this.setElement(this.textBoxFCBateryLowLimit,           RegisterNamesFC.EXCEPTION_LIMIT_6);
            this.setElement(this.textBoxFCSpareInput1LowLimit,      RegisterNamesFC.EXCEPTION_LIMIT_7);
            this.setElement(this.textBoxFCSpareInput1HighLimit,     RegisterNamesFC.EXCEPTION_LIMIT_8);
            this.setElement(this.textBoxFCSpareInput2LowLimit,      RegisterNamesFC.EXCEPTION_LIMIT_9);
            this.setElement(this.textBoxFCSpareInput2HighLimit,     RegisterNamesFC.EXCEPTION_LIMIT_10);
            this.setElement(this.textBoxFCMeterDownLimit,           RegisterNamesFC.EXCEPTION_LIMIT_11);


//------------------------------------------------------------

            setMaskToCheckBoxes();
            // These checkboxes are filled straight from _appConfig rather than through setElement,
            // so the only path back to the registers is setUserDefinedValues.
            setReportByException();
        }

        internal override void setUserDefinedValues() {
            // Registers are addressed by their enum names as strings. The mask written here always
            // has bits 14 and 15 clear, whatever was loaded, because getMaskFromCheckBoxes starts
            // from zero.
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.EXCEPTION_BIT_MASK.ToString(),getMaskFromCheckBoxes());
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.REPORT_BY_EXCEPTION.ToString(), getReportByExtension());
        }

        internal override bool checkUserDefined() {
            // Runs before the base validation, so an over-limit selection returns false without
            // the base checks running. This can also happen with no clicks at all when a loaded
            // mask already has more than seven bits set; for example, 0x00FF gives eight.
            if (checkNumberOfExceptions() > 7) {
                MessageBox.Show("Maximum number of enabled exceptions is 7!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            return base.checkUserDefined();
        }


        private void setMaskToCheckBoxes() {
            // Bit n of the mask belongs to the nth checkbox, 0x0001 through 0x2000. This order
            // must match getMaskFromCheckBoxes and checkNumberOfExceptions, or a round trip moves
            // alarms onto other inputs.
            _exceptionMask = _appConfig.getUInt16(RegisterNamesFC.EXCEPTION_BIT_MASK);

            // Convert.ToBoolean on the masked int is true for any nonzero result. For example, a
            // mask of 0x0105 checks Digital Input ON, Meter DP Low and Battery Voltage Low and
            // clears every other box. Bits 14 and 15 have no checkbox and are ignored.
            this.myCheckBoxDigitalInputON.IsChecked = Convert.ToBoolean((_exceptionMask & 0x0001));
            this.myCheckBoxDigitalInputOFF.IsChecked = Convert.ToBoolean((_exceptionMask & 0x0002));
            this.myCheckBoxMeterDPLow.IsChecked = Convert.ToBoolean((_exceptionMask & 0x0004));
            this.myCheckBoxMeterDPHigh.IsChecked = Convert.ToBoolean((_exceptionMask & 0x0008));
            this.myCheckBoxMeterPressureLow.IsChecked = Convert.ToBoolean((_exceptionMask & 0x0010));
            this.myCheckBoxMeterPressureHigh.IsChecked = Convert.ToBoolean((_exceptionMask & 0x0020));
            this.myCheckBoxMeterTemperatureLow.IsChecked = Convert.ToBoolean((_exceptionMask & 0x0040));
            this.myCheckBoxMeterTemperatureHigh.IsChecked = Convert.ToBoolean((_exceptionMask & 0x0080));
            this.myCheckBoxBatteryVoltageLow.IsChecked = Convert.ToBoolean((_exceptionMask & 0x0100));
            this.myCheckBoxSpareInput1Low.IsChecked = Convert.ToBoolean((_exceptionMask & 0x0200));
            this.myCheckBoxSpareInput1High.IsChecked = Convert.ToBoolean((_exceptionMask & 0x0400));
            this.myCheckBoxSpareInput2Low.IsChecked = Convert.ToBoolean((_exceptionMask & 0x0800));
            this.myCheckBoxSpareInput2High.IsChecked = Convert.ToBoolean((_exceptionMask & 0x1000));
            this.myCheckBoxMeterDown.IsChecked = Convert.ToBoolean((_exceptionMask & 0x2000));
        }

        private void setReportByException() {
            _reportByException=_appConfig.getUInt16(RegisterNamesFC.REPORT_BY_EXCEPTION);

            // Only bits 0 to 2 are shown; any higher bits are dropped when getReportByExtension
            // rebuilds the value.
            this.myCheckBoxHourEnd.IsChecked = Convert.ToBoolean((_reportByException & 0x0001));
            this.myCheckBoxDayEnd.IsChecked = Convert.ToBoolean((_reportByException & 0x0002));
            this.myCheckBoxMonthEnd.IsChecked = Convert.ToBoolean((_reportByException & 0x0004));
        }

        private UInt16 getMaskFromCheckBoxes() {
            UInt16 mask=0x0000;
            // "== true" treats a null (indeterminate) IsChecked as unchecked. The same rule holds
            // in checkNumberOfExceptions, so the count and the mask always agree.
            if (this.myCheckBoxDigitalInputON.IsChecked == true) mask |= 0x0001;
            if (this.myCheckBoxDigitalInputOFF.IsChecked== true) mask |= 0x0002;
            if (this.myCheckBoxMeterDPLow.IsChecked== true) mask |= 0x0004;
            if (this.myCheckBoxMeterDPHigh.IsChecked== true) mask |= 0x0008;
            if (this.myCheckBoxMeterPressureLow.IsChecked== true) mask |= 0x0010;
            if (this.myCheckBoxMeterPressureHigh.IsChecked== true) mask |= 0x0020;
            if (this.myCheckBoxMeterTemperatureLow.IsChecked== true) mask |= 0x0040;
            if (this.myCheckBoxMeterTemperatureHigh.IsChecked== true) mask |= 0x0080;
            if (this.myCheckBoxBatteryVoltageLow.IsChecked== true) mask |= 0x0100;
            if (this.myCheckBoxSpareInput1Low.IsChecked== true) mask |= 0x0200;
            if (this.myCheckBoxSpareInput1High.IsChecked== true) mask |= 0x0400;
            if (this.myCheckBoxSpareInput2Low.IsChecked== true) mask |= 0x0800;
            if (this.myCheckBoxSpareInput2High.IsChecked== true) mask |= 0x1000;
            if (this.myCheckBoxMeterDown.IsChecked == true) mask |= 0x2000;

            // For example, Pressure High and Meter Down checked give 0x0020 | 0x2000 = 0x2020.
            return mask;
        }

        private UInt16 getReportByExtension() {
            UInt16 bit = 0x0000;
            // Uses the same == true rule as the mask. For example, Hour End and Month End checked
            // give 0x0005.
            if (this.myCheckBoxHourEnd.IsChecked==true) bit |= 0x0001;
            if (this.myCheckBoxDayEnd.IsChecked==true) bit |= 0x0002;
            if (this.myCheckBoxMonthEnd.IsChecked==true) bit |= 0x0004;

            return bit;
        }

        /// <summary>
        /// The result equals the number of set bits in the mask getMaskFromCheckBoxes would build.
        /// A checkbox added to the form must be added here, there and in setMaskToCheckBoxes, or
        /// the limit check and the saved mask drift apart.
        /// </summary>
        private UInt16 checkNumberOfExceptions() {
            UInt16 number = 0;
            if (this.myCheckBoxDigitalInputON.IsChecked==true)  {number++;}
            if (this.myCheckBoxDigitalInputOFF.IsChecked==true){number++;}
            if (this.myCheckBoxMeterDPLow.IsChecked==true){number++;}
            if (this.myCheckBoxMeterDPHigh.IsChecked==true){number++;}
            if (this.myCheckBoxMeterPressureLow.IsChecked==true){number++;}
            if (this.myCheckBoxMeterPressureHigh.IsChecked==true){number++;}
            if (this.myCheckBoxMeterTemperatureLow.IsChecked==true){number++;}
            if (this.myCheckBoxMeterTemperatureHigh.IsChecked==true){number++;}
            if (this.myCheckBoxBatteryVoltageLow.IsChecked==true){number++;}
            if (this.myCheckBoxSpareInput1Low.IsChecked==true){number++;}
            if (this.myCheckBoxSpareInput1High.IsChecked==true){number++;}
            if (this.myCheckBoxSpareInput2Low.IsChecked==true){number++;}
            if (this.myCheckBoxSpareInput2High.IsChecked==true){number++;}
            if (this.myCheckBoxMeterDown.IsChecked==true){number++;}

            return number;
        }
 

  //----EVENT SECTION-----------------

        private void myCheckBox_Click(object sender, RoutedEventArgs e) {
            // WPF toggles IsChecked before raising Click, so the count already includes this
            // click, and the eighth check is undone. Setting IsChecked in code raises no Click, so
            // the reset does not re-enter this handler. If an uncheck still leaves the count above
            // seven, the sender is set to false again, which it already is.
            if (checkNumberOfExceptions() > 7) {
                MessageBox.Show("Maximum number of enabled exceptions is 7!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                (sender as CheckBox).IsChecked = false;
                (sender as CheckBox).Focus();
            }
        }
    }
}
