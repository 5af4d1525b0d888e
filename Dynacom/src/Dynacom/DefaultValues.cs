/*
 * Keeps a flow computer's unit-dependent configuration registers in step with its unit settings
 * and meter type. Registers that still hold the defaults computed for the previously stored
 * settings are rewritten with the defaults for the current settings, and registers holding any
 * other value are left alone. setDefaultValues is the entry point: it builds register/value lists
 * through initDefaultValues, which joins a meter-specific table with product-wide base values,
 * then hands the old and new lists to writeValuesToModbusTable. The previous list, the new list
 * and a UnitSettings snapshot live in static fields, so this state persists across calls and is
 * shared by every AppConfig passed in.
 */
using System;
using System.Collections.Generic;

namespace Dynacom
{
    public static class DefaultValues
    {
        /// <summary>
        /// Produced only by getUnitSystem, and used to choose between the US branch and the metric
        /// branch of every default table below.
        /// </summary>
        public enum UnitSystem
        {
            US,
            METRIC
        }

        /// <summary>
        /// getPressureUnits returns PSI only for the US system. The other three values come from
        /// the PRESSURE_UNITS register when the system is metric.
        /// </summary>
        public enum PressureUnits
        {
            PSI,
            BAR,
            KPA,
            KG_CM2
        }

        /// <summary>
        /// getFlowUnits returns Gallon only on the EPLUS_TS path. Flow units are captured in
        /// UnitSettings but play no part in choosing default values here.
        /// </summary>
        public enum FlowUnits
        {
            MCF,
            KM3,
            CF,
            M3,
            BBL,
            Gallon
        }

        /// <summary>
        /// Snapshot of the four unit-related settings, read once when it is constructed. Later
        /// register changes do not update an existing instance.
        /// </summary>
        public class UnitSettings
        {
            public UnitSystem UnitSystem { get; set; }

            public PressureUnits PressureUnits { get; set; }

            public FlowUnits FlowUnits { get; set; }

            public Dynacom.Configure_Device.MainMeterType MainMeterType { get; set; }

            /// <summary>
            /// Reads through the same getters the default tables use, so the snapshot and the
            /// defaults agree. MainMeterType is derived from FLOW_EQ_TYPE exactly as in the
            /// single-argument setDefaultValues. Convert.ToUInt16 throws if the configured value
            /// can't be represented as an unsigned 16-bit number.
            /// </summary>
            public UnitSettings(AppConfig appConfig)
            {
                this.UnitSystem = getUnitSystem(appConfig);
                this.PressureUnits = getPressureUnits(appConfig);
                this.FlowUnits = getFlowUnits(appConfig);
                this.MainMeterType = Dynacom.Configure_Device.EquationType.getMainMeter(Convert.ToUInt16(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOW_EQ_TYPE.ToString()).valueCFG), appConfig.flowComputerID);
            }
        }

        /// <summary>
        /// Null until the first setDefaultValues call; after that it holds the settings stored by
        /// the most recent checkUnitSettings call that returned true.
        /// </summary>
        static UnitSettings _oldUnitSettings = null;

        /// <summary>
        /// Defaults for the settings that were in effect when registers were last written. A
        /// register whose value still equals its entry here counts as never edited by the user.
        /// </summary>
        static private List<KeyValuePair<RegisterNamesFC, double>> _oldDefaultValues;
        /// <summary>
        /// Defaults for the current settings, rebuilt on every setDefaultValues call.
        /// </summary>
        static private List<KeyValuePair<RegisterNamesFC, double>> _newDefaultValues;

        /// <summary>
        /// With no stored snapshot, it stores one built from appConfig and returns true. Otherwise
        /// it builds a new snapshot and compares it with != against the stored one; when that is
        /// true it replaces the stored snapshot and returns true. It returns false only when the
        /// comparison is false.
        /// </summary>
        static private bool checkUnitSettings(AppConfig appConfig)
        {
            if (_oldUnitSettings != null)
            {
                UnitSettings slaveUnitSettings = new UnitSettings(appConfig);
                if (_oldUnitSettings != slaveUnitSettings)
                {
                    _oldUnitSettings = slaveUnitSettings;
                    return true;
                }
            }
            else
            {
                _oldUnitSettings = new UnitSettings(appConfig);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a fresh list on each call, meter entries first and product entries second, then
        /// swaps the whole list into the field chosen by newValues. A previously returned list is
        /// replaced, never changed in place.
        /// </summary>
        static private void initDefaultValues(AppConfig appConfig, bool newValues, Dynacom.Configure_Device.MainMeterType mainMeterType)
        {
            List<KeyValuePair<RegisterNamesFC, double>> defValues = new List<KeyValuePair<RegisterNamesFC, double>>();

            setMainMeterDefaults(appConfig, ref defValues, mainMeterType);

            setDefaultValuesProducts(appConfig, ref defValues);

            if (newValues)
            {
                _newDefaultValues = defValues;
            }
            else
            {
                _oldDefaultValues = defValues;
            }            
        }

        /// <summary>
        /// Chooses the meter-specific table. Every table appends the same four registers
        /// (ORIF_REF_T, PIPE_REF_T, ORIF_THERM and PIPE_THERM) and differs only in their values.
        /// </summary>
        static private void setMainMeterDefaults(AppConfig appConfig, ref List<KeyValuePair<RegisterNamesFC, double>> defaultValues, Dynacom.Configure_Device.MainMeterType mainMeterType)
        {
            switch (mainMeterType)
            {
                case Dynacom.Configure_Device.MainMeterType.API_14_3:
                case Dynacom.Configure_Device.MainMeterType.SLOTTED_DP:
                case Dynacom.Configure_Device.MainMeterType.CHOKE:
                // Because default shares this block, any meter type not named in another case
                // falls back to the API 14.3 table.
                default:
                    {
                        setDefaultValuesAPI14_3(appConfig, ref defaultValues);
                        break;
                    }                
                // Both ISO 5167 editions use one table.
                case Dynacom.Configure_Device.MainMeterType.ISO5167_1991:
                case Dynacom.Configure_Device.MainMeterType.ISO5167_2003:
                    {
                        setDefaultValuesISO5167_1991(appConfig, ref defaultValues);
                        break;
                    }
                case Dynacom.Configure_Device.MainMeterType.SMART_CONE:
                    {
                        setDefaultValuesSmartCone(appConfig, ref defaultValues);
                        break;
                    }
                case Dynacom.Configure_Device.MainMeterType.VEN_CONE:
                    {
                        setDefaultValuesVenCone(appConfig, ref defaultValues);
                        break;
                    }
                case Dynacom.Configure_Device.MainMeterType.VENTURI:
                    {
                        setDefaultValuesVenturi(appConfig, ref defaultValues);
                        break;
                    }
                case Dynacom.Configure_Device.MainMeterType.ANNUBAR:
                    {
                        setDefaultValuesAnnubar(appConfig, ref defaultValues);
                        break;
                    }
                case Dynacom.Configure_Device.MainMeterType.VERABAR:
                    {
                        setDefaultValuesVerabar(appConfig, ref defaultValues);
                        break;
                    }
            }
        }

        /// <summary>
        /// US system: 68, 68, 9.25 and 6.2. Metric system: 20, 20, 16.7 and 11.2. The ISO 5167,
        /// Venturi, Annubar and Verabar tables carry identical numbers.
        /// </summary>
        static private void setDefaultValuesAPI14_3(AppConfig appConfig, ref List<KeyValuePair<RegisterNamesFC, double>> defaultValues)
        {
            switch (getUnitSystem(appConfig))
            {
                case UnitSystem.US:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_REF_T, 68));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_REF_T, 68));                        
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_THERM, 9.25));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_THERM, 6.2));
                        break;
                    }
                case UnitSystem.METRIC:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_REF_T, 20));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_REF_T, 20));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_THERM, 16.7));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_THERM, 11.2));
                        break;
                    }                
            }
        }

        static private void setDefaultValuesISO5167_1991(AppConfig appConfig, ref List<KeyValuePair<RegisterNamesFC, double>> defaultValues)
        {
            switch (getUnitSystem(appConfig))
            {
                case UnitSystem.US:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_REF_T, 68));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_REF_T, 68));                        
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_THERM, 9.25));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_THERM, 6.2));
                        break;
                    }
                case UnitSystem.METRIC:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_REF_T, 20));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_REF_T, 20));                        
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_THERM, 16.7));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_THERM, 11.2));
                        break;
                    }
            }
        }

        /// <summary>
        /// Unlike the API 14.3 table, PIPE_THERM here equals ORIF_THERM in both systems. The metric
        /// value is 16.6 rather than 16.7.
        /// </summary>
        static private void setDefaultValuesVenCone(AppConfig appConfig, ref List<KeyValuePair<RegisterNamesFC, double>> defaultValues)
        {
            switch (getUnitSystem(appConfig))
            {
                case UnitSystem.US:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_REF_T, 68));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_REF_T, 68));                        
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_THERM, 9.25));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_THERM, 9.25));
                        break;
                    }
                case UnitSystem.METRIC:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_REF_T, 20));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_REF_T, 20));                        
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_THERM, 16.6));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_THERM, 16.6));
                        break;
                    }
            }
        }

        /// <summary>
        /// As with the V-Cone table, PIPE_THERM equals ORIF_THERM. Here the metric value is 16.7
        /// for both registers.
        /// </summary>
        static private void setDefaultValuesSmartCone(AppConfig appConfig, ref List<KeyValuePair<RegisterNamesFC, double>> defaultValues)
        {
            switch (getUnitSystem(appConfig))
            {
                case UnitSystem.US:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_REF_T, 68));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_REF_T, 68));                        
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_THERM, 9.25));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_THERM, 9.25));
                        break;
                    }
                case UnitSystem.METRIC:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_REF_T, 20));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_REF_T, 20));                        
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_THERM, 16.7));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_THERM, 16.7));
                        break;
                    }
            }
        }

        static private void setDefaultValuesVenturi(AppConfig appConfig, ref List<KeyValuePair<RegisterNamesFC, double>> defaultValues)
        {
            switch (getUnitSystem(appConfig))
            {
                case UnitSystem.US:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_REF_T, 68));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_REF_T, 68));                        
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_THERM, 9.25));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_THERM, 6.2));
                        break;
                    }
                case UnitSystem.METRIC:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_REF_T, 20));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_REF_T, 20));                        
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_THERM, 16.7));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_THERM, 11.2));
                        break;
                    }
            }
        }

        static private void setDefaultValuesAnnubar(AppConfig appConfig, ref List<KeyValuePair<RegisterNamesFC, double>> defaultValues)
        {
            switch (getUnitSystem(appConfig))
            {
                case UnitSystem.US:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_REF_T, 68));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_REF_T, 68));                        
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_THERM, 9.25));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_THERM, 6.2));
                        break;
                    }
                case UnitSystem.METRIC:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_REF_T, 20));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_REF_T, 20));                        
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_THERM, 16.7));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_THERM, 11.2));
                        break;
                    }
            }
        }

        static private void setDefaultValuesVerabar(AppConfig appConfig, ref List<KeyValuePair<RegisterNamesFC, double>> defaultValues)
        {
            switch (getUnitSystem(appConfig))
            {
                case UnitSystem.US:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_REF_T, 68));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_REF_T, 68));                        
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_THERM, 9.25));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_THERM, 6.2));
                        break;
                    }
                case UnitSystem.METRIC:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_REF_T, 20));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_REF_T, 20));                        
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ORIF_THERM, 16.7));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.PIPE_THERM, 11.2));
                        break;
                    }
            }
        }

        /// <summary>
        /// Appends three product-wide entries: BASE_TEMPERATURE chosen by unit system, and
        /// BASE_PRESSURE plus ATMOSPHER_PF chosen by pressure unit. Because the US system always
        /// maps to PSI, a US device gets 60, 14.7 and 14.696.
        /// </summary>
        static private void setDefaultValuesProducts(AppConfig appConfig, ref List<KeyValuePair<RegisterNamesFC, double>> defaultValues)
        {
            switch (getUnitSystem(appConfig))
            {
                case UnitSystem.US:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.BASE_TEMPERATURE, 60));
                        break;
                    }
                case UnitSystem.METRIC:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.BASE_TEMPERATURE, 15));
                        break;
                    }
            }

            // The four cases cover every PressureUnits value, so exactly two entries are always
            // added here. Together with the meter table, each list therefore holds the same seven
            // registers whatever the settings are.
            switch (getPressureUnits(appConfig))
            {
                case PressureUnits.PSI:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.BASE_PRESSURE, 14.7));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ATMOSPHER_PF, 14.696));
                        break;
                    }
                case PressureUnits.BAR:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.BASE_PRESSURE, 1.01353));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ATMOSPHER_PF, 1.01325));
                        break;
                    }
                case PressureUnits.KPA:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.BASE_PRESSURE, 101.353));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ATMOSPHER_PF, 101.325));
                        break;
                    }
                case PressureUnits.KG_CM2:
                    {
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.BASE_PRESSURE, 1.033512));
                        defaultValues.Add(new KeyValuePair<RegisterNamesFC, double>(RegisterNamesFC.ATMOSPHER_PF, 1.033231));
                        break;
                    }
            }
        }

        /// <summary>
        /// Convenience overload that reads FLOW_EQ_TYPE and maps it to a meter type through the
        /// flow computer ID before delegating. It throws if the register value can't be converted
        /// to ushort.
        /// </summary>
        public static void setDefaultValues(AppConfig appConfig)
        {
            ushort equationType = Convert.ToUInt16(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOW_EQ_TYPE.ToString()).valueCFG);
            
            setDefaultValues(appConfig, Dynacom.Configure_Device.EquationType.getMainMeter(equationType, appConfig.flowComputerID));
        }

        /// <summary>
        /// Order matters here. The old list must exist before anything is compared against it, and
        /// checkUnitSettings must have stored a snapshot before the second call can compare with
        /// one.
        /// </summary>
        public static void setDefaultValues(AppConfig appConfig, Dynacom.Configure_Device.MainMeterType mainMeterType)
        {

            // On the first run, the old list is seeded from the current settings and the snapshot
            // is stored, so that run's old and new lists hold the same values.
            if (_oldDefaultValues == null)
            {
                initDefaultValues(appConfig,false,mainMeterType);
                checkUnitSettings(appConfig);
            }

            // The new list is always rebuilt from the registers as they are now, so a unit or
            // meter change made since the previous call is picked up.
            initDefaultValues(appConfig, true, mainMeterType);
            if (checkUnitSettings(appConfig))
            {
                // Registers still equal to the old defaults receive the new ones. The old list is
                // then rebuilt from the current settings, so the next call's "unchanged" test
                // compares against the values just written.
                writeValuesToModbusTable(appConfig, _oldDefaultValues, _newDefaultValues);
                initDefaultValues(appConfig, false, mainMeterType);
            }
            else
            {
                // Passing the new list as both arguments means matching registers are rewritten
                // with the value they already hold.
                writeValuesToModbusTable(appConfig, _newDefaultValues, _newDefaultValues);
            }
        }

        /// <summary>
        /// Only registers named in oldValues are visited. A register is overwritten only when its
        /// current value equals its old default; otherwise the user's value is kept. Example: after
        /// switching from US to metric, BASE_TEMPERATURE holding 60 (the US default) becomes 15,
        /// while a register the user set to 59.5 stays at 59.5.
        /// </summary>
        static private void writeValuesToModbusTable(AppConfig appConfig, List<KeyValuePair<RegisterNamesFC,double>> oldValues, List<KeyValuePair<RegisterNamesFC, double>> newValues)
        {
            double value;

            foreach (KeyValuePair<RegisterNamesFC, double> oldValue in oldValues)
            {
                // Rounding both sides to 4 decimals absorbs tiny storage differences. For example,
                // 14.69600003 and 14.696 both round to 14.696 and count as equal, while 14.6965
                // against 14.696 does not.
                if (Math.Round(Convert.ToDouble(appConfig.modbusTableFunctions.getElement(oldValue.Key.ToString()).valueCFG),4) == Math.Round(oldValue.Value,4))
                {
                    value = getDefaultValue(oldValue.Key, newValues);
                    // Zero is getDefaultValue's not-found result. In that case the old default is
                    // written back, so the register keeps its value. Since every list holds the
                    // same seven keys, this only matters if one table gains a key another lacks.
                    if (value == 0)
                    {
                        value = oldValue.Value;
                    }
                    appConfig.modbusTableFunctions.setElementValue(oldValue.Key.ToString(), value);
                }
            }
        }

        /// <summary>
        /// Linear search in which the first entry with a matching key wins. A missing key returns
        /// 0, which cannot be told apart from an entry whose stored value is 0.
        /// </summary>
        static private double getDefaultValue(RegisterNamesFC registerName, List<KeyValuePair<RegisterNamesFC, double>> values)
        {
            foreach (KeyValuePair<RegisterNamesFC, double> value in values)
            {
                if (registerName == value.Key)
                    return value.Value;
            }
            return 0;
        }

        /// <summary>
        /// EPLUS_TS is always treated as US, and its US_OR_METRIC register is never read. For other
        /// flow computers, only an exact match with the METRIC measurement-system code gives
        /// METRIC; any other register value gives US.
        /// </summary>
        public static UnitSystem getUnitSystem(AppConfig appConfig)
        {
            if (appConfig.flowComputerID == FlowComputer.EPLUS_TS)
            {
                return UnitSystem.US;
            }
            if (Convert.ToUInt16(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.US_OR_METRIC.ToString()).valueCFG) == (ushort)Configure_Device.Meter_Configuration.MeterDrawings.MeasurementSystem.METRIC)
            {
                return UnitSystem.METRIC;
            }
            else
            {
                return UnitSystem.US;
            }
            
        }

        /// <summary>
        /// For the US system it returns PSI without reading PRESSURE_UNITS. For metric, register
        /// codes map as 0 to BAR, 1 to KG_CM2 and 2 to KPA, and any other code also gives BAR. Note
        /// that this code order differs from the enum's declaration order.
        /// </summary>
        public static PressureUnits getPressureUnits(AppConfig appConfig)
        {
            if (getUnitSystem(appConfig) == UnitSystem.US)
                return PressureUnits.PSI;
            else
            {
                switch (Convert.ToUInt16(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PRESSURE_UNITS.ToString()).valueCFG))
                {
                    case 0:
                        {
                            return PressureUnits.BAR;
                        }
                    case 1:
                        {
                            return PressureUnits.KG_CM2;
                        }
                    case 2:
                        {
                            return PressureUnits.KPA;
                        }
                    default:
                        {
                            return PressureUnits.BAR;
                        }
                }
            }
        }

        /// <summary>
        /// EPLUS_TS reads OIL_WATER_UNITS instead of FLOW_UNITS: 0 gives BBL, 1 gives Gallon, and
        /// any other code gives BBL.
        /// </summary>
        public static FlowUnits getFlowUnits(AppConfig appConfig)
        {
            if (appConfig.flowComputerID == FlowComputer.EPLUS_TS)
            {
                ushort unit = Convert.ToUInt16(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.OIL_WATER_UNITS.ToString()).valueCFG);
                switch (unit)
                {
                    case 0:
                        {
                            return FlowUnits.BBL;
                        }
                    case 1:
                        {
                            return FlowUnits.Gallon;
                        }
                    default:
                        {
                            return FlowUnits.BBL;
                        }
                }                
            }

            // For other flow computers, FLOW_UNITS codes 0 to 4 map to MCF, KM3, CF, M3 and BBL in
            // that order, and unknown codes fall back to MCF.
            switch (Convert.ToUInt16(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOW_UNITS.ToString()).valueCFG))
            {
                case 0:
                    {
                        return FlowUnits.MCF;
                    }
                case 1:
                    {
                        return FlowUnits.KM3;
                    }
                case 2:
                    {
                        return FlowUnits.CF;
                    }
                case 3:
                    {
                        return FlowUnits.M3;
                    }
                case 4:
                    {
                        return FlowUnits.BBL;
                    }
                default:
                    {
                        return FlowUnits.MCF;
                    }
            }
        }

        /// <summary>
        /// Returns eleven registers: the seven this class writes defaults to, plus the four
        /// settings registers it reads to choose those defaults. A new list is built on each call,
        /// so a caller can modify it without affecting other callers.
        /// </summary>
        public static List<RegisterNamesFC> GetUnitDependingRegisters()
        {
            return new List<RegisterNamesFC>()
            {
                RegisterNamesFC.ATMOSPHER_PF,
                RegisterNamesFC.BASE_PRESSURE,
                RegisterNamesFC.BASE_TEMPERATURE,
                RegisterNamesFC.ORIF_REF_T,
                RegisterNamesFC.ORIF_THERM,
                RegisterNamesFC.PIPE_REF_T,
                RegisterNamesFC.PIPE_THERM,
                RegisterNamesFC.US_OR_METRIC,
                RegisterNamesFC.PRESSURE_UNITS,
                RegisterNamesFC.FLOW_UNITS,
                RegisterNamesFC.FLOW_EQ_TYPE
            };
        }
    }
}
