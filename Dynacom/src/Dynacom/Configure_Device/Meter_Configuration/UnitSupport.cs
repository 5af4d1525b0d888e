/*
 * Decides whether the selected meter type can run under the US or metric unit system. When it
 * cannot, it asks the user in a WPF warning dialog before changing the configuration. Both public
 * checks choose one of the two private support tables and build the prompt text with getMeterName.
 * checkUnitSupport keeps the meter and switches the US_OR_METRIC register to the other system.
 * checkUnitFormSupport keeps the requested system and instead resets the flow equation to API
 * 14.3. Each returns true when the combination is allowed or the user answers Yes, and false when
 * the user answers No.
 */
using System.Windows;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    public static class UnitSupport
    {
        /// <summary>
        /// Runs the same check without the extra equation-type sentence in the prompt.
        /// </summary>
        public static bool checkUnitSupport(AppConfig appConfig, MainMeterType meterType)
        {
            return checkUnitSupport(appConfig, meterType, false);
        }

        /// <summary>
        /// Keeps the meter type and adapts the unit system: it reads the current system, and if the
        /// meter is not supported there, it offers to flip US_OR_METRIC to the other system.
        /// resetToDefault only adds a sentence to the prompt; nothing in this method writes the
        /// equation type.
        /// </summary>
        public static bool checkUnitSupport(AppConfig appConfig, MainMeterType meterType, bool resetToDefault)
        {
            //get current meter name
            string meterName = getMeterName(appConfig, meterType);
            string sysName = "";
            if (resetToDefault)
            {
                sysName = "\r\nIn other case equation type will be set to Orifice API 14.3";
            }

            // Any register value other than US_CUSTOMARY is handled by the metric branch.
            if (appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeterDrawings.MeasurementSystem.US_CUSTOMARY)//system is US
            {
                if (checkUSSupported(appConfig, meterType))
                {
                    return true;
                }
                if (MessageBox.Show(meterName + " requers METRIC unit system. Your current system is US. " +
                    "If you want to continue unit system will change to METRIC." + sysName + "\r\nDo you want to continue?",
                    "WARNING", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    // Writes 1, which this branch uses for METRIC, and only after the user answers
                    // Yes.
                    appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.US_OR_METRIC.ToString(), 1);
                    return true;
                }
            }
            else//system is METRIC
            {
                if (checkMetricSupported(appConfig, meterType))
                {
                    return true;
                }
                if (MessageBox.Show(meterName + " requers US unit system. Your current system is METRIC." +
                    " If you want to continue unit system will change to US." + sysName + "\r\nDo you want to continue?",
                    "WARNING", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    // Writes 0 to select US, the reverse of the write in the US branch.
                    appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.US_OR_METRIC.ToString(), 0);
                    return true;
                }
            }

            // Reached only when the user answered No, so the unit register is left unchanged.
            return false;
        }

        /// <summary>
        /// Used while the user is switching to toSystem. It keeps that target system, and if the
        /// meter type cannot run there, it offers to set FLOW_EQ_TYPE to 0 and meterType to
        /// API_14_3, which the caller sees through ref. US_OR_METRIC itself is not written here.
        /// </summary>
        public static bool checkUnitFormSupport(ushort toSystem, AppConfig appConfig, ref MainMeterType meterType)
        {
            //get current meter name
            string meterName = getMeterName(appConfig, meterType);

            // 0 means US; any other value is treated as METRIC.
            if (toSystem == 0)//toSystem is US
            {
                if (checkUSSupported(appConfig, meterType))
                {
                    return true;
                }
                if (MessageBox.Show("You are trying to change unit system from METRIC to US. " + meterName +
                    " requires METRIC unit system! " +
                    "If you continue, units system will be set to US and equation type will be Orifice API 14.3" +
                    "\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNo, MessageBoxImage.Warning)
                    == MessageBoxResult.Yes)
                {
                    appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), 0);
                    // API_14_3 falls to the default case of both support tables, so the new
                    // combination is accepted in either system.
                    meterType = MainMeterType.API_14_3;
                    return true;
                }
            }
            else//toSystem is METRIC
            {
                if (checkMetricSupported(appConfig, meterType))
                {
                    return true;
                }                
                if (MessageBox.Show("You are trying to change unit system from US to METRIC. " + meterName +
                    " requires US unit system! " +
                    "If you continue, units system will be set to METRIC and equation type will be Orifice API 14.3" +
                    "\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNo, MessageBoxImage.Warning)
                    == MessageBoxResult.Yes)
                {
                    appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), 0);
                    meterType = MainMeterType.API_14_3;
                    return true;
                }
            }

            // On No, both FLOW_EQ_TYPE and the caller's meterType stay as they were.
            return false;
        }


        //support check
        private static bool checkMetricSupported(AppConfig appConfig, MainMeterType meterType)
        {
            // Metric table: ISO5167_2003 is allowed except on ECHART, Annubar and Verabar are
            // never allowed, and every other type, including unlisted ones, is allowed.
            switch (meterType)
            {
                case MainMeterType.ISO5167_2003:        //circular
                    if (appConfig.flowComputerID != FlowComputer.ECHART)
                    {
                        return true;
                    }
                    return false;
                case MainMeterType.ANNUBAR:             //altern
                case MainMeterType.VERABAR:
                    return false;
                default:
                    return true;
            }
        }


        /// <summary>
        /// US table, the mirror image for ISO5167_2003: on ECHART that type is US-only, and on any
        /// other flow computer it is metric-only. ISO5167_1991 is never allowed in US, and every
        /// other type is.
        /// </summary>
        private static bool checkUSSupported(AppConfig appConfig, MainMeterType meterType)
        {
            switch (meterType)
            {
                case MainMeterType.ISO5167_1991:        //circular
                    return false;
                case MainMeterType.ISO5167_2003:        //circular
                    if (appConfig.flowComputerID != FlowComputer.ECHART)
                    {
                        return false;
                    }
                    return true;
                default:
                    return true;
            }
        }


        /// <summary>
        /// Returns the label used in the prompts. ISO5167 names depend on the flow computer; for
        /// example, ISO5167_2003 reads ISO5167-1595 on ECHART and ISO5167-2003 elsewhere.
        /// </summary>
        private static string getMeterName(AppConfig appConfig, MainMeterType meterType)
        {
            switch (meterType)
            {
                case MainMeterType.ANNUBAR:             //altern
                    return "Annubar";
                case MainMeterType.VERABAR:
                    return "Verabar";
                case MainMeterType.API_14_3:            //circular
                    return "API 14.3";
                case MainMeterType.ISO5167_1991:
                    if (
                        (appConfig.flowComputerID == FlowComputer.ECHART) ||
                        (appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                        )
                    {
                        return "ISO5167";
                    }
                    return "ISO5167-1991";
                case MainMeterType.ISO5167_2003:
                    if (appConfig.flowComputerID == FlowComputer.ECHART)
                    {
                        return "ISO5167-1595";
                    }
                    return "ISO5167-2003";
                case MainMeterType.WEDGE:
                    return "Wedge";
                case MainMeterType.SMART_CONE:
                    return "Smart Cone";
                case MainMeterType.MAG_METER:
                    return "Mag Meter";
                case MainMeterType.MASS_METER:
                    return "Mass Meter";
                case MainMeterType.TURBIN:
                    return "Turbin Meter";
                case MainMeterType.ULTRASONIC:
                    return "Ultrasonic Meter";
                case MainMeterType.VORTEX:
                    return "Vortex Meter";
                case MainMeterType.ACCELABAR:
                    return "Accelabar";
                case MainMeterType.VEN_CONE:
                    return "Ven Cone";
                case MainMeterType.CHOKE:
                    return "Choke";
                // Unlisted types yield an empty string, so the prompt then starts with the word
                // after the meter name.
                default:
                    return "";
            }
        }

    }
}
