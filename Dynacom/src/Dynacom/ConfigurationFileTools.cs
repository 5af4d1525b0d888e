/*
 * Fills a private unit-system record with display labels for length, pressure, differential
 * pressure, temperature, flow and flow rate. It gets them by reading configuration registers from
 * the flow computer's Modbus table. InitUnitSystem picks a reader by flow computer model, and that
 * reader calls readRegister once for each register it needs, with each code selecting a label. The
 * record is kept in the shared _unitSystem field and the table in _appConfig, and every read first
 * turns off the table's liveReading flag.
 */
using System.Windows.Controls;
using System;
using System.Linq;
using ModBusDriver;
using MBusTable;
using ProgramVariablesParser;
using Tools_WPF;
using System.Windows;

namespace Dynacom
{
    partial class ConfigurationFileTools
    {
        public delegate void ConfigurationFileToolsEvent(object sender, EventArgs e);

        #region class UnitSystem
        /// <summary>
        /// Holds only text labels; FlowRateUnit is built from FlowUnit and FlowRate, so those two
        /// must be set before it.
        /// </summary>
        private class UnitSystem
        {
            public string LengthUnit { get; set; }
            public string PressureUnit { get; set; }
            public string DPUnit { get; set; }
            public string TemperatureUnit { get; set; }
            public string FlowUnit { get; set; }
            public string FlowRate { get; set; }
            public string FlowRateUnit { get; set; }
        }
        #endregion class UnitSystem

        #region METHODS
        /// <summary>
        /// Read standard registers from the FC via TableModbus
        /// </summary>
        /// <param name="regName">registry name</param>
        /// <returns>register valueCFG</returns>
        private object readRegister(string regName)
        {
            // The flag is cleared on the shared table object and stays cleared after this method
            // returns, so later readers of that table see it off too.
            _appConfig.modbusTableFunctions.liveReading = false;
            object regValue = string.Empty;
            // Returns the element's configured value; callers unbox it straight to ushort, which
            // throws InvalidCastException unless valueCFG holds a boxed ushort.
            regValue = _appConfig.modbusTableFunctions.getElement(regName).valueCFG;
            return regValue;
        }
        /// <summary>
        /// Read Unit system from FC
        /// </summary>
        private void InitUnitSystem()
        {
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                case FlowComputer.FLOW_PRO:
                    InitUnitSystemEChartFamily();
                    break;
                // Other models leave _unitSystem holding whatever labels it had before.
                default:
                    break;
            }
        }
        /// <summary>
        /// Read Unit system from EChart or Elite FC
        /// </summary>
        private void InitUnitSystemEChartFamily()
        {
            bool displayUnits;
            //pressure, dp and length units
            if ((ushort)readRegister(RegisterNamesFC.US_OR_METRIC) == (ushort)Configure_Device.Meter_Configuration.MeterDrawings.MeasurementSystem.METRIC)//Metric
            {
                // A code other than 0, 1 or 2 matches no case and keeps the earlier PressureUnit.
                switch ((ushort)readRegister(RegisterNamesFC.PRESSURE_UNITS))
                {
                    case 0:
                        _unitSystem.PressureUnit = "Bar";
                        break;
                    case 1:
                        _unitSystem.PressureUnit = "Kg/Cm2";
                        break;
                    case 2:
                        _unitSystem.PressureUnit = "KPA";
                        break;
                }
                if ((ushort)readRegister(RegisterNamesFC.DP_UNITS) == (ushort)Configure_Device.Meter_Configuration.MeterDrawings.DPUnits.MBAR)
                {
                    _unitSystem.DPUnit = "mBar";
                }
                else
                {
                    // Any DP code other than MBAR falls back to KPA.
                    _unitSystem.DPUnit = "KPA";
                }
                _unitSystem.LengthUnit = "Milimeters";
                _unitSystem.TemperatureUnit = "°C";
            }
            else//Ingles
            {
                _unitSystem.LengthUnit = "Inches";
                _unitSystem.TemperatureUnit = "°F";
                _unitSystem.PressureUnit = "PSIG";
                _unitSystem.DPUnit = "H2O";
            }
            //FlowUnits
            displayUnits = (ushort)readRegister(RegisterNamesFC.DISPLAY_UNITS) == 1;
            // When DISPLAY_UNITS reads 1 a multiplier letter is prefixed, so code 3 gives "KM3",
            // while code 0 with the flag off gives "MCF"; codes above 4 keep the earlier FlowUnit.
            switch ((ushort)readRegister(RegisterNamesFC.FLOW_UNITS))
            {
                case 0:
                    _unitSystem.FlowUnit = (displayUnits ? "M" : "") + "MCF";
                    break;
                case 1:
                    _unitSystem.FlowUnit = (displayUnits ? "K" : "") + "KM3";
                    break;
                case 2:
                    _unitSystem.FlowUnit = (displayUnits ? "M" : "") + "CF";
                    break;
                case 3:
                    _unitSystem.FlowUnit = (displayUnits ? "K" : "") + "M3";
                    break;
                case 4:
                    _unitSystem.FlowUnit = (displayUnits ? "K" : "") + "BBL";
                    break;
            }
            //FlowRate
            switch ((ushort)readRegister(RegisterNamesFC.FLOWRATE_DISPLAY))
            {
                case 0:
                    _unitSystem.FlowRate = "Hour";
                    break;
                case 1:
                    _unitSystem.FlowRate = "Day";
                    break;
                case 2:
                    _unitSystem.FlowRate = "Min";
                    break;
            }
            // Joined with a slash, so FlowUnit "KM3" and FLOWRATE_DISPLAY 1 give "KM3/Day"; a null
            // part concatenates as empty, so an unset FlowUnit gives "/Day".
            _unitSystem.FlowRateUnit = _unitSystem.FlowUnit + "/" + _unitSystem.FlowRate;
        }
        #endregion METHODS
    }
}
