/*
 * Builds and holds the display strings for measurement units, reading live register values from
 * the app configuration. Entries are keyed by unitName values cast to ushort. The constructor
 * first fills the list with "N/A" placeholders and then calls updateValues, which reads registers
 * such as fluid type, US or metric, flow units and pressure units and rewrites the entries;
 * callers then ask getUnit for a string by key. The get...ValueString helpers map a register code
 * to text through fixed key lists that also feed the configuration comboboxes. Unknown keys fall
 * back to "N/A", and updateValues is public so the strings can be refreshed after register values
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dynacom
{
    public class Units
    {
        /// <summary>
        /// The configuration whose modbus table and live strings every lookup reads.
        /// </summary>
        private AppConfig _appConf;
        /// <summary>
        /// One entry per unitName. setValue only rewrites entries that already exist, so initialize
        /// must fill this before updateValues runs.
        /// </summary>
        private List<UnitElement> _units = new List<UnitElement>();

        public Units(ref AppConfig app)
        {
            // Stores the reference passed in. Then initialize creates the entries before
            // updateValues fills them, since updating an empty list would store nothing.
            this._appConf = app;
            this.initialize();
            this.updateValues();
        }

        /// <summary>
        /// Convert register value from live values to uint16 type for parsing
        /// </summary>
        /// <param name="register"></param>
        /// <returns></returns>
        private ushort convertUint16(RegisterNamesFC register)
        {
            // Any exception while reading or converting the live value yields 0. A missing or
            // unparseable register therefore picks the key-0 choice downstream, for example gas,
            // US units and gauge pressure.
            ushort value = 0;
            try
            {
                value = Convert.ToUInt16(_appConf.modbusTableFunctions.getElement(register.ToString()).valueLive);
            }
            catch (Exception ex)
            {
                value = 0;
            }
            return value;
        }

        /// <summary>
        /// Update all the values in the list. This list will then be used to return whatever units needs to be used
        /// </summary>
        public void updateValues()
        {
            // Defaults of 0 stay in place for devices not listed further down. Spare slots then
            // read "None" and program tags read "Variable n".
            ushort spareAssignment1 = 0;
            ushort spareAssignment2 = 0;
            ushort spareAssignment3 = 0;
            ushort spareAssignment4 = 0;
            string programVariableTag1 = string.Empty;
            string programVariableTag2 = string.Empty;
            string programVariableTag3 = string.Empty;
            string programVariableTag4 = string.Empty;
            string programVariableTag5 = string.Empty;

            // Store these as ushort as they will be used multiple times below
            ushort fluidType = this.convertUint16(RegisterNamesFC.GAS_OR_LIQUID);
            ushort measurementUnit = this.convertUint16(RegisterNamesFC.US_OR_METRIC_R);
            ushort flowUnit = this.convertUint16(RegisterNamesFC.FLOW_UNITS_R);
            ushort flowRateUnit = this.convertUint16(RegisterNamesFC.FLOWRATE_DISPLAY);
            ushort dp = this.convertUint16(RegisterNamesFC.DP_UNITS_R);
            ushort pf = this.convertUint16(RegisterNamesFC.PF_UNITS_R);
            ushort pressureAbsGauge = this.convertUint16(RegisterNamesFC.GAUGE_OR_ABS_R);
            ushort flowEquationType = this.convertUint16(RegisterNamesFC.FLOW_EQ_TYPE);
            ushort dayStartHour = this.convertUint16(RegisterNamesFC.DAY_START_HOUR);

            string pipeUnit = string.Empty;

            if (_appConf.flowComputerID != FlowComputer.EPLUS_TS)
            {
                programVariableTag1 = _appConf.modbusTableFunctions.getElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_1.ToString()).valueStringLive;
                programVariableTag2 = _appConf.modbusTableFunctions.getElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_2.ToString()).valueStringLive;
                programVariableTag3 = _appConf.modbusTableFunctions.getElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_3.ToString()).valueStringLive;
                programVariableTag4 = _appConf.modbusTableFunctions.getElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_4.ToString()).valueStringLive;
                programVariableTag5 = _appConf.modbusTableFunctions.getElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_5.ToString()).valueStringLive;
            }
            else
            {
                // EPLUS_TS skips the program variable tags, so they fall back to their defaults
                // below. Both report and live flow take BBL when RPT_TEST_TOTAL_UNITS is 0 and GAL
                // for any other value. This read has no try/catch, so a value Convert cannot parse
                // throws out of updateValues. On other devices these two entries are never set and
                // keep their earlier value.
                setValue(unitName.RPT_FLOW, Convert.ToUInt32(_appConf.modbusTableFunctions.getElement(RegisterNamesFC.RPT_TEST_TOTAL_UNITS.ToString()).valueLive) == 0 ? "BBL" : "GAL");
                setValue(unitName.LIVE_FLOW, Convert.ToUInt32(_appConf.modbusTableFunctions.getElement(RegisterNamesFC.RPT_TEST_TOTAL_UNITS.ToString()).valueLive) == 0 ? "BBL" : "GAL");
            }


            if (_appConf.flowComputerID == FlowComputer.FLOW_PRO ||
                _appConf.flowComputerID == FlowComputer.ECHART_PLUS ||
                _appConf.flowComputerID == FlowComputer.ELITE_EXP)
            {
                // Only these three devices read spare assignments, and these reads have no
                // try/catch as convertUint16 does.
                spareAssignment1 = Convert.ToUInt16(_appConf.modbusTableFunctions.getElement(RegisterNamesFC.SPARE1_ASSIGN.ToString()).valueLive);
                spareAssignment2 = Convert.ToUInt16(_appConf.modbusTableFunctions.getElement(RegisterNamesFC.SPARE2_ASSIGN.ToString()).valueLive);
                spareAssignment3 = Convert.ToUInt16(_appConf.modbusTableFunctions.getElement(RegisterNamesFC.SPARE3_ASSIGN.ToString()).valueLive);
                spareAssignment4 = Convert.ToUInt16(_appConf.modbusTableFunctions.getElement(RegisterNamesFC.SPARE4_ASSIGN.ToString()).valueLive);
            }

            // GROSS
            if (fluidType == 0) // Gas
            {
                // Gas uses the configured flow unit key directly, for example flowUnit 0 gives
                // "MCF". Liquid ignores FLOW_UNITS_R and forces key 4 ("BBL") for US or key 3
                // ("M3") for metric.
                setValue(unitName.GROSS, this.getFlowUnitsValueString(flowUnit));
                setValue(unitName.GROSS_FOR_AGA7, this.getFlowUnitsValueString(flowUnit));
                setValue(unitName.NET, this.getFlowUnitsValueString(flowUnit));
            }
            else if (measurementUnit == 0) // Liquid and US
            {
                setValue(unitName.GROSS, this.getFlowUnitsValueString(4));
                setValue(unitName.GROSS_FOR_AGA7, this.getFlowUnitsValueString(4));
                setValue(unitName.NET, this.getFlowUnitsValueString(4));
            }
            else
            {
                setValue(unitName.GROSS, this.getFlowUnitsValueString(3));
                setValue(unitName.GROSS_FOR_AGA7, this.getFlowUnitsValueString(3));
                setValue(unitName.NET, this.getFlowUnitsValueString(3));
            }

            // US OR METRIC
            if (measurementUnit == 0)
            {
                // pipeUnit is kept for the THROAT_OR_PIPE label at the end of this method.
                pipeUnit = "Inches";

                setValue(unitName.MASS, "MLB");
                setValue(unitName.ENERGY, "MMBTU");
                setValue(unitName.SIZE, pipeUnit);
                setValue(unitName.DENSITY, "LB/FT3");
                setValue(unitName.DP, "H2O");
                setValue(unitName.TEMPERATURE, "&deg;F");
                // US pressure depends only on gauge or absolute: 0 gives PSIG and anything else
                // gives PSIA. The PF_UNITS_R choice is used only on metric.
                if (pressureAbsGauge == 0)
                {
                    setValue(unitName.PRESSURE, "PSIG");
                }
                else
                {
                    setValue(unitName.PRESSURE, "PSIA");
                }
                // Aux gross uses the fixed liquid unit for the system, BBL for US and M3 for
                // metric, whatever the fluid type.
                setValue(unitName.AUX_GROSS, this.getFlowUnitsValueString(4));
            }
            else
            {
                pipeUnit = "mm";

                setValue(unitName.SIZE, pipeUnit);
                setValue(unitName.MASS, "TON");
                setValue(unitName.ENERGY, "GJ");
                setValue(unitName.DENSITY, "KG/M3");
                // Metric DP and pressure come from the register codes, for example dp 1 gives
                // "KPA". For pressure, pf 2 gives "KPA" for gauge and "KPAA" for absolute, because
                // "A" is appended.
                setValue(unitName.DP, this.getDPValueString(dp));
                setValue(unitName.TEMPERATURE, "&deg;C");
                if (pressureAbsGauge == 0)
                {
                    setValue(unitName.PRESSURE, this.getPressureValueString(pf));
                }
                else
                {
                    setValue(unitName.PRESSURE, this.getPressureValueString(pf) + "A");
                }
                setValue(unitName.AUX_GROSS, this.getFlowUnitsValueString(3));
            }

            // FLOW RATE
            setValue(unitName.FLOW_RATE, this.getFlowRateValueString(flowRateUnit));

            // SPARE ASSIGNMENT
            setValue(unitName.SPARE_ASSIGN1, this.getSpareAssignmentValueString(spareAssignment1));
            // A slot left at 0 resolves to "None" through getSpareAssignmentValueString.
            setValue(unitName.SPARE_ASSIGN2, this.getSpareAssignmentValueString(spareAssignment2));
            setValue(unitName.SPARE_ASSIGN3, this.getSpareAssignmentValueString(spareAssignment3));
            setValue(unitName.SPARE_ASSIGN4, this.getSpareAssignmentValueString(spareAssignment4));

            // PUT VARIABLE TAGS 1 - 5
            if(programVariableTag1 == "") { setValue(unitName.PROG_VAR_TAG1, "Variable 1"); }
            else { setValue(unitName.PROG_VAR_TAG1, programVariableTag1); }

            if (programVariableTag2 == "") { setValue(unitName.PROG_VAR_TAG2, "Variable 2"); }
            else { setValue(unitName.PROG_VAR_TAG2, programVariableTag2); }

            if (programVariableTag3 == "") { setValue(unitName.PROG_VAR_TAG3, "Variable 3"); }
            else { setValue(unitName.PROG_VAR_TAG3, programVariableTag3); }

            if (programVariableTag4 == "") { setValue(unitName.PROG_VAR_TAG4, "Variable 4"); }
            else { setValue(unitName.PROG_VAR_TAG4, programVariableTag4); }
            
            if (programVariableTag5 == "") { setValue(unitName.PROG_VAR_TAG5, "Variable 5"); }
            else { setValue(unitName.PROG_VAR_TAG5, programVariableTag5); }

            /*
             * If AGA 7 is selected in configuration screen, Gross is shown instead of DP Exp.
             */
            if (flowEquationType == 2) { setValue(unitName.GROSS_OR_DP, "Gross"); }
            else { setValue(unitName.GROSS_OR_DP, "DP Exp."); }

            //DAY START HOUR
            setValue(unitName.DAY_START_HOUR, dayStartHour.ToString());

            // SET THE PIPE/THROAT CORRECT
            if ((flowEquationType == 12 && _appConf.flowComputerID == FlowComputer.ECHART_PLUS) || 
                (flowEquationType == 8 && (_appConf.flowComputerID == FlowComputer.ECHART || _appConf.flowComputerID == FlowComputer.ELITE_EXP)))
            {
                setValue(unitName.THROAT_OR_PIPE, "Throat Diameter (Inches)");
            }
            else
            {
                setValue(unitName.THROAT_OR_PIPE, "Pipe ID (" + pipeUnit + ")");
            }
        }

        public string getStringValue()
        {
            return null;
        }

        /// <summary>
        /// Creates one "N/A" entry per unitName used in updateValues. The name field is only a
        /// label, and the spare and program variable entries repeat theirs, so lookups use
        /// registerUnit instead.
        /// </summary>
        private void initialize()
        {
            _units.Add(new UnitElement() { name = "Gross", registerUnit = Convert.ToUInt16(unitName.GROSS), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Net", registerUnit = Convert.ToUInt16(unitName.NET), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Mass", registerUnit = Convert.ToUInt16(unitName.MASS), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Energy", registerUnit = Convert.ToUInt16(unitName.ENERGY), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Flow Rate", registerUnit = Convert.ToUInt16(unitName.FLOW_RATE), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Size", registerUnit = Convert.ToUInt16(unitName.SIZE), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Density", registerUnit = Convert.ToUInt16(unitName.DENSITY), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "DP", registerUnit = Convert.ToUInt16(unitName.DP), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Temperature", registerUnit = Convert.ToUInt16(unitName.TEMPERATURE), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Pressure", registerUnit = Convert.ToUInt16(unitName.PRESSURE), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Aux Gross", registerUnit = Convert.ToUInt16(unitName.AUX_GROSS), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Spare Assignment", registerUnit = Convert.ToUInt16(unitName.SPARE_ASSIGN1), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Spare Assignment", registerUnit = Convert.ToUInt16(unitName.SPARE_ASSIGN2), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Spare Assignment", registerUnit = Convert.ToUInt16(unitName.SPARE_ASSIGN3), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Spare Assignment", registerUnit = Convert.ToUInt16(unitName.SPARE_ASSIGN4), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Program Variable", registerUnit = Convert.ToUInt16(unitName.PROG_VAR_TAG1), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Program Variable", registerUnit = Convert.ToUInt16(unitName.PROG_VAR_TAG2), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Program Variable", registerUnit = Convert.ToUInt16(unitName.PROG_VAR_TAG3), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Program Variable", registerUnit = Convert.ToUInt16(unitName.PROG_VAR_TAG4), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Program Variable", registerUnit = Convert.ToUInt16(unitName.PROG_VAR_TAG5), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Report Flow TS", registerUnit = Convert.ToUInt16(unitName.RPT_FLOW), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Live Flow TS", registerUnit = Convert.ToUInt16(unitName.LIVE_FLOW), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Gross if AGA7 or DP", registerUnit = Convert.ToUInt16(unitName.GROSS_OR_DP), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Gross unit AGA7", registerUnit = Convert.ToUInt16(unitName.GROSS_FOR_AGA7), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Day Start Hour", registerUnit = Convert.ToUInt16(unitName.DAY_START_HOUR), valueString = "N/A" });
            _units.Add(new UnitElement() { name = "Throat or Pipe", registerUnit = Convert.ToUInt16(unitName.THROAT_OR_PIPE), valueString = "N/A" });

        }

        /// <summary>
        /// Returns the first entry whose key matches, or "N/A" if none does. Callers pass a
        /// unitName cast to ushort.
        /// </summary>
        public string getUnit(ushort register)
        {
            foreach (UnitElement i in _units)
            {
                if (i.registerUnit == register)
                {
                    return i.valueString;
                }
            }
            return "N/A";
        }

        /// <summary>
        /// Overwrites every entry with a matching key; a key with no entry is ignored without
        /// error.
        /// </summary>
        private void setValue(unitName name, string value)
        {
            foreach (UnitElement i in _units)
            {
                if (i.registerUnit == Convert.ToUInt16(name))
                {
                    i.valueString = value;
                }
            }
        }

        /// <summary>
        /// Get all the flow units for process flow or flow units for tables
        /// </summary>
        /// <returns></returns>
        public List<ComboboxObject> getflowUnits()
        {
            // A code's list key doubles as its register code. getFlowUnitsValueString and the
            // liquid defaults in updateValues depend on 3 being M3 and 4 being BBL.
            List<ComboboxObject> units = new List<ComboboxObject>() { 
                new ComboboxObject { MyText = "MCF",    MyKey = 0 },
                new ComboboxObject { MyText = "KM3",    MyKey = 1 },
                new ComboboxObject { MyText = "CF",     MyKey = 2 },
                new ComboboxObject { MyText = "M3",     MyKey = 3 },
                new ComboboxObject { MyText = "BBL",    MyKey = 4 }
            };
            return units;
        }

        public string getFlowUnitsValueString(ushort value)
        {
            return this.getValueString(this.getflowUnits(), value);
        }

        /// <summary>
        /// Get the flow rates Per Hour/Day/Min
        /// </summary>
        /// <returns></returns>
        public List<ComboboxObject> getflowRate()
        {
            // Keys are the FLOWRATE_DISPLAY codes. getFlowRateValueString strips the "Per " prefix
            // from this text.
            List<ComboboxObject> units = new List<ComboboxObject>() { 
                new ComboboxObject { MyText = "Per Hour",   MyKey = 0 },
                new ComboboxObject { MyText = "Per Day",    MyKey = 1 },
                new ComboboxObject { MyText = "Per Minute", MyKey = 2 }
            };
            return units;
        }

        public string getFlowRateValueString(ushort value)
        {
            // An unknown code gives "N/A", which has no "Per " prefix and is returned unchanged.
            return this.getValueString(this.getflowRate(), value).Replace("Per ", "");
        }

        /// <summary>
        /// Get DP units
        /// </summary>
        /// <returns></returns>
        public List<ComboboxObject> getDP()
        {
            // Used for metric DP only; US DP is fixed at H2O in updateValues.
            List<ComboboxObject> units = new List<ComboboxObject>() { 
                new ComboboxObject { MyText = "mBAR",   MyKey = 0 },
                new ComboboxObject { MyText = "KPA",    MyKey = 1 },
            };
            return units;
        }

        public string getDPValueString(ushort value)
        {
            return this.getValueString(this.getDP(), value);
        }

        /// <summary>
        /// Get Pressure units
        /// </summary>
        /// <returns></returns>
        public List<ComboboxObject> getPressure()
        {
            // Used for metric pressure only; updateValues appends "A" for absolute readings.
            List<ComboboxObject> units = new List<ComboboxObject>() { 
                new ComboboxObject { MyText = "BAR",    MyKey = 0 },
                new ComboboxObject { MyText = "KG/CM2", MyKey = 1 },
                new ComboboxObject { MyText = "KPA",    MyKey = 2 }
            };
            return units;
        }

        public string getPressureValueString(ushort value)
        {
            return this.getValueString(this.getPressure(), value);
        }

        /// <summary>
        /// Get the combobox items used in con screens for- tag assignment 1-4
        /// </summary>
        /// <returns></returns>
        public List<ComboboxObject> getSpareAssignment()
        {
            // Every text starts with a five-character prefix, the code padded to two digits plus "
            // - ". getSpareAssignmentValueString cuts that prefix off, so new items must keep this
            // layout.
            List<ComboboxObject> units = new List<ComboboxObject>() { 
                new ComboboxObject { MyText = "0  - None",   MyKey = 0 }, 
                new ComboboxObject { MyText = "1  - Analog Input 1",   MyKey = 1 }, 
                new ComboboxObject { MyText = "2  - Analog Input 2",    MyKey = 2 },
                new ComboboxObject { MyText = "3  - Analog Input 3", MyKey = 3 }
            };

            if (_appConf.flowComputerID == FlowComputer.ECHART_PLUS)
            {
                units.Add(new ComboboxObject { MyText = "4  - RTD", MyKey = 4 });
            }

            // On FLOW_PRO, key 5 is added before key 4, so list order is not key order.
            if (_appConf.flowComputerID == FlowComputer.FLOW_PRO)
            {
                units.Add(new ComboboxObject { MyText = "5  - 1-5V Input", MyKey = 5 });
                units.Add(new ComboboxObject { MyText = "4  - RTD", MyKey = 4 });
            }

            if (_appConf.flowComputerID == FlowComputer.ELITE_EXP)
            {
                units.Add(new ComboboxObject { MyText = "4  - Analog Input 4", MyKey = 4 });
                units.Add(new ComboboxObject { MyText = "5  - Analog Input 5", MyKey = 5 });
                units.Add(new ComboboxObject { MyText = "6  - Analog Input 6", MyKey = 6 });
                units.Add(new ComboboxObject { MyText = "7  - RTD", MyKey = 7 });
            }

            // The multivariable choices are offered on every device.
            units.Add(new ComboboxObject { MyText = "10 - Multivariable DP", MyKey = 10 });
            units.Add(new ComboboxObject { MyText = "11 - Multivariable Pressure", MyKey = 11 });
            units.Add(new ComboboxObject { MyText = "12 - Multivariable Temp.", MyKey = 12 });

            return units;
        }

        /// <summary>
        /// Used for tag assignment 1 - 4
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string getSpareAssignmentValueString(ushort value)
        {
            /*
             *  if the text is fetched from the Live file, that means it has been changed by user. 
                If it is still default, then fetch it from the combobox list
             */
            string activeText = string.Empty;

            // Codes with no case, or device-specific codes on other devices, leave activeText
            // empty and fall through to the list text. For example, FLOW_PRO code 4 reads no live
            // tag and shows "RTD", while FLOW_PRO code 5 reads ANALOG_IN4_TAG.
            switch (value)
            {
                case 1:
                    activeText = _appConf.getStringLive(RegisterNamesFC.ANALOG_IN1_TAG);
                    break;
                case 2:
                    activeText = _appConf.getStringLive(RegisterNamesFC.ANALOG_IN2_TAG);
                    break;
                case 3:
                    activeText = _appConf.getStringLive(RegisterNamesFC.ANALOG_IN3_TAG);
                    break;
                case 4:
                    switch(_appConf.flowComputerID)
                    {
                        case FlowComputer.ECHART_PLUS:
                            activeText = _appConf.getStringLive(RegisterNamesFC.ANALOG_RTD_TAG);
                            break;
                        case FlowComputer.ELITE_EXP:
                            activeText = _appConf.getStringLive(RegisterNamesFC.ANALOG_IN4_TAG);
                            break;
                    }
                    break;
                case 5:
                    switch (_appConf.flowComputerID)
                    {
                        case FlowComputer.ELITE_EXP:
                            activeText = _appConf.getStringLive(RegisterNamesFC.ANALOG_IN5_TAG);
                            break;
                        case FlowComputer.FLOW_PRO:
                            activeText = _appConf.getStringLive(RegisterNamesFC.ANALOG_IN4_TAG);
                            break;
                    }
                    break;
                case 6:
                    if (_appConf.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        activeText = _appConf.getStringLive(RegisterNamesFC.ANALOG_IN6_TAG);
                    }
                    break;
                case 7:
                    if (_appConf.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        activeText = _appConf.getStringLive(RegisterNamesFC.ANALOG_RTD_TAG);
                    }
                    break;
                case 10:
                    activeText = _appConf.getStringLive(RegisterNamesFC.MV_DP_TAG);
                    break;
                case 11:
                    activeText = _appConf.getStringLive(RegisterNamesFC.MV_PF_TAG);
                    break;
                case 12:
                    activeText = _appConf.getStringLive(RegisterNamesFC.MV_TF_TAG);
                    break;
            }

            // A non-empty live tag wins over the list text. Code 0 has no tag case, so "0  - None"
            // becomes "None".
            if (activeText.Length > 0)
                return activeText;
            else
            {
                // This turns "2  - Analog Input 2" into "Analog Input 2". If the key is not in the
                // device's list, the result is "N/A", which has only 3 characters, so it is
                // returned as it is.
                string listText = this.getValueString(this.getSpareAssignment(), value);
                return listText.Length >= 5 ? listText.Remove(0, 5) : listText;
            }
        }

        /// <summary>
        /// Linear search that returns the text of the first item with a matching key, or "N/A" when
        /// the key is absent.
        /// </summary>
        private string getValueString(List<ComboboxObject> data, ushort value)
        {
            foreach (ComboboxObject i in data)
            {
                if (i.MyKey == value)
                {
                    return i.MyText;
                }
            }
            return "N/A";
        }
    }

    /// <summary>
    /// Class containing User unit and what it should read
    /// </summary>
    public class UnitElement
    {
        public string name { get; set; }
        /// <summary>
        /// The unitName value cast to ushort. It is the only field getUnit and setValue compare.
        /// </summary>
        public ushort registerUnit { get; set; }
        /// <summary>
        /// Display string: "N/A" until updateValues sets it.
        /// </summary>
        public string valueString { get; set; }
    }
}
