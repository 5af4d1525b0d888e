using System;
using Dynacom.Configure_Device;

namespace Dynacom.Calibration
{
    /// <summary>
    /// The registers the full calibration and the data verification windows use for a calibration
    /// target, with the same choices per model as the offset calibration, and their single reads
    /// and writes on the flow computer.
    /// </summary>
    static class CalibrationRegisters
    {
        /// <summary>
        /// The live value of the target: mA of an analog input or the output, ohms of the RTD, the
        /// live multivariable values.
        /// </summary>
        internal static RegisterNamesFC liveRegister(CalibrationTarget target)
        {
            switch (target)
            {
                case CalibrationTarget.ANALOG_OUTPUT: return RegisterNamesFC.ANALOG_OUT_MA;
                case CalibrationTarget.ANALOG_INPUT_1: return RegisterNamesFC.ANALOG_IN1_MA;
                case CalibrationTarget.ANALOG_INPUT_2: return RegisterNamesFC.ANALOG_IN2_MA;
                case CalibrationTarget.ANALOG_INPUT_3: return RegisterNamesFC.ANALOG_IN3_MA;
                case CalibrationTarget.ANALOG_INPUT_4: return RegisterNamesFC.ANALOG_IN4_MA;
                case CalibrationTarget.ANALOG_INPUT_5: return RegisterNamesFC.ANALOG_IN5_MA;
                case CalibrationTarget.ANALOG_INPUT_6: return RegisterNamesFC.ANALOG_IN6_MA;
                case CalibrationTarget.RTD: return RegisterNamesFC.ANALOG_RTD_OHM;
                case CalibrationTarget.MULTIVARIABLE_DP: return RegisterNamesFC.MV_DP_LIVE;
                case CalibrationTarget.MULTIVARIABLE_PF: return RegisterNamesFC.MV_PF_LIVE;
                case CalibrationTarget.MULTIVARIABLE_TF: return RegisterNamesFC.MV_TF_LIVE;
                default: return RegisterNamesFC.ANALOG_TF_ENCLO;
            }
        }

        /// <summary>
        /// Where the reference value of a calibration goes: the multivariable inputs have their own
        /// registers, and on EPLUS_TS analog inputs 2 and 3 do as well.
        /// </summary>
        internal static RegisterNamesFC valueRegister(CalibrationTarget target, FlowComputer flowComputer)
        {
            switch (target)
            {
                case CalibrationTarget.MULTIVARIABLE_DP: return RegisterNamesFC.CALIBRATION_MV_DP;
                case CalibrationTarget.MULTIVARIABLE_PF: return RegisterNamesFC.CALIBRATION_MV_PF;
                case CalibrationTarget.MULTIVARIABLE_TF: return RegisterNamesFC.CALIBRATION_MV_TF;
                case CalibrationTarget.ANALOG_INPUT_2:
                    return flowComputer == FlowComputer.EPLUS_TS ? RegisterNamesFC.CALIBRATION_VALUE_2 : RegisterNamesFC.CALIBRATION_VALUE;
                case CalibrationTarget.ANALOG_INPUT_3:
                    return flowComputer == FlowComputer.EPLUS_TS ? RegisterNamesFC.CALIBRATION_VALUE_3 : RegisterNamesFC.CALIBRATION_VALUE;
                default: return RegisterNamesFC.CALIBRATION_VALUE;
            }
        }

        /// <summary>
        /// The calibration index register of the target, whose code tells the flow computer what
        /// to do (0 reset, 5 offset); on FLOW_PRO analog input 4 is the 1-5V input with its own.
        /// </summary>
        internal static RegisterNamesFC indexRegister(CalibrationTarget target, FlowComputer flowComputer)
        {
            switch (target)
            {
                case CalibrationTarget.ANALOG_OUTPUT: return RegisterNamesFC.CALIBRATION_INDEX_OUTPUT;
                case CalibrationTarget.ANALOG_INPUT_1: return RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_1;
                case CalibrationTarget.ANALOG_INPUT_2: return RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_2;
                case CalibrationTarget.ANALOG_INPUT_3: return RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_3;
                case CalibrationTarget.ANALOG_INPUT_4:
                    return flowComputer == FlowComputer.FLOW_PRO ? RegisterNamesFC.ANALOG_INPUT_4_SAVED_CALIBRATION_INDEX : RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_4;
                case CalibrationTarget.ANALOG_INPUT_5: return RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_5;
                case CalibrationTarget.ANALOG_INPUT_6: return RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_6;
                case CalibrationTarget.RTD: return RegisterNamesFC.CALIBRATION_INDEX_RTD;
                case CalibrationTarget.MULTIVARIABLE_DP: return RegisterNamesFC.MULTIVARIABLE_DP_CALIBRATION_INDEX;
                case CalibrationTarget.MULTIVARIABLE_PF: return RegisterNamesFC.MULTIVARIABLE_PF_CALIBRATION_INDEX;
                case CalibrationTarget.MULTIVARIABLE_TF: return RegisterNamesFC.MULTIVARIABLE_TF_CALIBRATION_INDEX;
                default: return RegisterNamesFC.CALIBRATION_INDEX_TF;
            }
        }

        /// <summary>
        /// Reads the register from the flow computer and returns its live text, or null when the
        /// read failed; errorMessage then says why.
        /// </summary>
        internal static string readLive(AppConfig appConfig, RegisterNamesFC register, string module)
        {
            appConfig.modbusTableFunctions.liveReading = true;
            bool read = appConfig.modbusTableFunctions.readRegister(register.ToString());
            appConfig.modbusTableFunctions.liveReading = false;
            if (!read)
            {
                Logger.Logger.Error(register.ToString() + " ERROR: " + appConfig.modbusTableFunctions.errorMessage, module);
                return null;
            }
            return appConfig.modbusTableFunctions.getElement(register.ToString()).valueStringLive;
        }

        /// <summary>
        /// Puts the value into the table and writes it to the flow computer; false when the write
        /// failed, with the reason in the table's errorMessage.
        /// </summary>
        internal static bool write(AppConfig appConfig, RegisterNamesFC register, decimal value, string module)
        {
            Logger.Logger.Info("Write to register: " + register.ToString() + "  value: " + value.ToString(), module);
            appConfig.modbusTableFunctions.setElementValue(register.ToString(), value);
            if (!appConfig.modbusTableFunctions.writeRegister(register.ToString()))
            {
                Logger.Logger.Error(register.ToString() + " ERROR: " + appConfig.modbusTableFunctions.errorMessage, module);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The entered number, with a comma taken as the decimal point as the offset calibration
        /// does.
        /// </summary>
        internal static bool parse(string text, out decimal value)
        {
            return decimal.TryParse(text.Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out value);
        }
    }
}
