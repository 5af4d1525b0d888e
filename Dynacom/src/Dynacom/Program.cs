/*
 * Declares the shared enums and event delegate types that the rest of the application uses,
 * grouped into nested namespaces by area: security, reports, charts, device configuration, meter
 * drawings, calibration and overrides. It holds only type definitions, with no methods or state.
 * Most enums have no explicit values, so each member's integer is its position from zero.
 * Inserting or reordering members shifts every later value, and any code that casts, stores or
 * compares those integers would see the change.
 */
using System;
using System.Linq;

namespace Dynacom
{
    // Security
    namespace Security
    {
        /// <summary>
        /// Security types for windows
        /// </summary>
        public enum SecurityTypes { MASTER, CONFIGURATION, OVERRIDE, CALIBRATION, DOWNLOAD, CLEAR_SYSTEM, RESET_CUM_TOTAL };
    }


    // AppSettingsClasses
    namespace AppSettingsClasses
    {
        /// <summary>
        /// Report name for generation
        /// </summary>     
        public enum ReportName { ALARM, AUDIT, HOURLY, CALIBRATION, DAILY_TOTAL, DAILY_HOUR, MONTH_TOTAL, MONTH_DAY, SNAPSHOT, CUSTOM, WELL };

        /// <summary>
        /// The charts names.
        /// </summary>
        public enum ChartName { AVERAGE_DAY_DP, AVERAGE_DAY_PRESSURE, AVERAGE_DAY_TEMPERATURE, AVERAGE_DAY_FLOW, AVERAGE_WEEK_DP, AVERAGE_WEEK_PRESSURE, AVERAGE_WEEK_TEMPERATURE, WEEK_CORRECTED_VOLUME, AVERAGE_MONTH_DP, AVERAGE_MONTH_PRESSURE, AVERAGE_MONTH_TEMPERATURE, MONTHLY_CORRECTED_VOLUME, GAS_FLOW_RATE, OIL_FLOW_RATE, WATER_FLOW_RATE, GAS_PRESSURE, GAS_TEMPERATURE };
    }

    namespace BasicClasses
    {
        /// <summary>
        /// Implicit values run from ELEMENT_ON_TAB = 0 to NONE = 5, so NONE is the last value
        /// rather than the default.
        /// </summary>
        public enum ControlType { ELEMENT_ON_TAB, COMBO_BOX, CHECK_BOX, RADIO_BUTTON, TIME_PICKER, NONE };
    }

    /// <summary>
    /// Backround Worker for UD
    /// </summary>
    public enum backgroundUDState { ERROR, PERCENTAGE, ABORTED, COMPLETED };
    /// <summary>
    ///Unit Name for UD
    /// </summary>
    public enum unitName
    {
        /// <summary>
        /// Every value here is explicit, so adding a member does not shift the others. The
        /// numbering skips 117 to 119 and 127 to 159.
        /// </summary>
        GROSS = 100,
        NET = 101,
        MASS = 102,
        ENERGY = 103,
        SIZE = 104,
        DENSITY = 105,
        DP = 106,
        TEMPERATURE = 107,
        PRESSURE = 108,
        FLOW_RATE = 109,
        AUX_GROSS = 110,
        GROSS_OR_DP = 111,
        GROSS_FOR_AGA7 = 112,
        SPARE_ASSIGN1 = 113,
        SPARE_ASSIGN2 = 114,
        SPARE_ASSIGN3 = 115,
        SPARE_ASSIGN4 = 116,
        /// <summary>
        /// The five tags are consecutive, so tag n has the value 119 + n; for example,
        /// PROG_VAR_TAG3 is 122.
        /// </summary>
        PROG_VAR_TAG1 = 120,
        PROG_VAR_TAG2 = 121,
        PROG_VAR_TAG3 = 122,
        PROG_VAR_TAG4 = 123,
        PROG_VAR_TAG5 = 124,
        RPT_FLOW = 125,
        LIVE_FLOW = 126,
        /// <summary>
        /// These two members jump to 160 and 161 instead of continuing from 126.
        /// </summary>
        DAY_START_HOUR = 160,
        THROAT_OR_PIPE = 161,
    };

    /// <summary>
    /// NONE sits at position 4, not first or last, so default(activeScreen) is DIAGNOSTIC. The last
    /// member, CHART_VIEW, is 9.
    /// </summary>
    public enum activeScreen
    {
        DIAGNOSTIC,
        CONFIGURATION,
        ADDITIONAL,
        HISTORY,
        NONE,
        CURRENT_DATA,
        RAW_DATA,
        REPORT_VIEW,
        CHART,
        CHART_VIEW,

    };

    /// <summary>
    /// The three types of charts: daily, weekly and monthly.
    /// </summary>
    namespace Chart
    {
        /// <summary>
        /// DAILY, WEEKLY and MONTHLY are 0, 1 and 2, the same order as ChartPeriod's DAY, WEEK and
        /// MONTH, so their integers line up. They are still distinct types and need a cast to
        /// convert.
        /// </summary>
        public enum CircularChartType { DAILY, WEEKLY, MONTHLY };
        /// <summary>
        /// ERROR, MESSAGE and INCREASE take 0, 1 and 2, matching the first three members of
        /// bwReportMessages.
        /// </summary>
        public enum bwChartMessages { ERROR, MESSAGE, INCREASE, COMPLETED, ADD_CHARTS, CORRECT_PROGRESS };
        public enum ChartCategory { DAILY_AVERAGE, DAILY_MIN, DAILY_MAX, MONTHLY_AVERAGE, WEEKLY_AVERAGE, LAST_WELL_TEST };
        public enum ChartPeriod { DAY, WEEK, MONTH };
    }

    #region Custom types

    ///  generate Charts \RawData screen 
    public delegate void generateChartsEvent(object sender, EventArgs e);
    /// <summary>
    /// This has the same signature as EventHandler, but C# does not convert between distinct
    /// delegate types with matching signatures, so a handler of one type must be wrapped to use it
    /// as another.
    /// </summary>
    public delegate void ChangeStateEventHandler(object sender, EventArgs e);
    ///  generate Reports \RawData screen 
    public delegate void generateReportsEvent(object sender, EventArgs e);
    /// stop thread from MainWindow
    public delegate void stopThreadEvent(object sender, EventArgs e);

    /// <summary>
    /// This has the same sender-and-EventArgs shape as the other delegates in this region, yet it
    /// is still a separate delegate type.
    /// </summary>
    public delegate void startAutoPollReports(object sender, EventArgs e);


    #endregion

    namespace Reports
    {
        /// <summary>
        /// ERROR, MESSAGE and INCREASE are 0, 1 and 2 as in bwChartMessages. COMPLITE is 3 and
        /// SET_NEW_MAX is 4.
        /// </summary>
        public enum bwReportMessages { ERROR, MESSAGE, INCREASE, COMPLITE ,SET_NEW_MAX};
    }

    // Configure device
    namespace Configure_Device
    {
        /// <summary>
        /// NONE is 0, so a field of this type that is never assigned reads as NONE.
        /// </summary>
        public enum EventType { NONE, CALIBRATION_RESET, CALIBRATION_OFFSET, CALIBRATION_FULL, CALIBRATION_PRODUCT, CALIBRATION_MODE,  DATA_VERIFICATION,  OVERRIDE_DATE_TIME,  OVERRIDE_PRODUCT,  OVERRIDE_ISO, OVERRIDE_PRESSURE, OVERRIDE_TEMPERATURE, OVERRIDE_DP, OVERRIDE_BSW, OVERRIDE_SW, OVERRIDE_M1_TEMPERATURE, OVERRIDE_M2_TEMPERATURE, OVERRIDE_M3_TEMPERATURE, OVERRIDE_M4_TEMPERATURE, OVERRIDE_M1_PRESSURE, OVERRIDE_M2_PRESSURE, OVERRIDE_M3_PRESSURE, OVERRIDE_M4_PRESSURE, OVERRIDE_M3_BSW, RESET_PLUNGER_EARLY_ARRIVAL, RESET_PLUNGER_OPEN_VALVE_TIME, RESET_PLUNGER_STATISTIC,  LIVE_SWITCH,  PID_RESET,  PID_AUTO_MANUAL, PID_FLOW_IN_SERVICE, PID_PRESSURE_IN_SERVICE, PID_OVERRIDE_VALUES,  TEST_REQUEST, TEST_STOP,  DISPLAY_CONTRAST, AO_REMOTE_OVERRIDE };

        namespace AdditionalOptions
        {
            /// <summary>
            /// BOOLEAN is 0, so each PROGRAM_VARIABLES_n member has the value n; for example,
            /// PROGRAM_VARIABLES_3 is 3.
            /// </summary>
            public enum Statement { BOOLEAN, PROGRAM_VARIABLES_1, PROGRAM_VARIABLES_2, PROGRAM_VARIABLES_3, PROGRAM_VARIABLES_4, PROGRAM_VARIABLES_5 };
        }

        /// <summary>
        /// The different types of control
        /// </summary>
        public enum CalibrationTarget
        {               

            /// <summary>
            /// ANALOG_OUTPUT is 0, so ANALOG_INPUT_n equals n, and RTD follows at 7.
            /// </summary>
            ANALOG_OUTPUT,                
            ANALOG_INPUT_1,
            ANALOG_INPUT_2,
            ANALOG_INPUT_3,
            ANALOG_INPUT_4,
            ANALOG_INPUT_5,
            ANALOG_INPUT_6,
            RTD,
            MULTIVARIABLE_DP,
            MULTIVARIABLE_PF,
            MULTIVARIABLE_TF,
            ENCLOSURE_TEMPERATURE,
        }
        public enum ConfigurationScreenUserControls { METER_CHOOSER, MAIN_METER_SETTINGS, PRODUCT_SETTING };
        /// <summary>
        /// NONE is 18, not 0, so default(MainMeterType) is API_14_3. WEDGE comes after NONE at 19.
        /// </summary>
        public enum MainMeterType { API_14_3, ISO5167_1991, ISO5167_2003, SLOTTED_DP, SMART_CONE, VEN_CONE, VENTURI, CHOKE, ANNUBAR, VERABAR, TURBIN, ULTRASONIC, MASS_METER, MAG_METER, VORTEX, OTHERS, GE_RHM80_MASS , ACCELABAR , NONE , WEDGE};

        /// <summary>
        /// ENCLOSURE_TEMPERATURE is 4 here but 11 in CalibrationTarget, so the two enums cannot be
        /// converted by integer value.
        /// </summary>
        public enum CalibrationMeter
        {
            MAIN_METER,
            SECONDARY_METER_PRESSURE,
            SECONDARY_METER_TEMPERATURE,
            SECONDARY_METER_BSW,
            ENCLOSURE_TEMPERATURE,
            SPARE_1,
            SPARE_2,
            SPARE_3,
            SPARE_4,
            ANALOG_OUTPUT,
            GAS_1_METER_PRESSURE,
            GAS_1_METER_TEMPERATURE,
            GAS_1_METER_DP,
            GAS_2_METER_PRESSURE,
            GAS_2_METER_TEMPERATURE,
            GAS_2_METER_DP,
            OIL_METER_PRESSURE,
            OIL_METER_TEMPERATURE,
            OIL_METER_BSW,
            WATER_METER_PRESSURE, 
            WATER_METER_TEMPERATURE
        
        };

        namespace Meter_Configuration
        {
            public enum TSWellMeterType { ORIFICE, WEDGE, SmartCone };
            /// <summary>
            /// The first twelve members, PRESSURE through M3_BSW (0 to 11), match MeterType in name
            /// and order. MAIN_METER_DP is 12, like MeterType.DP, but from there the two diverge:
            /// SPARE1 is 17 while MeterType.SPARE_1 is 13.
            /// </summary>
            public enum MeterTypeForAssignment { PRESSURE, M1_PRESSURE, M2_PRESSURE, M3_PRESSURE, M4_PRESSURE, TEMPERATURE, M1_TEMPERATURE, M2_TEMPERATURE, M3_TEMPERATURE, M4_TEMPERATURE, BSW, M3_BSW, MAIN_METER_DP, M1_MAIN_METER_DP, M2_MAIN_METER_DP, MAIN_METER_FRQ, SWITCH, SPARE1, SPARE2, SPARE3, SPARE4, ANALOG_OUTPUT,STATUS , AUXILIARY_1 , AUXILIARY_2 };

            namespace MeterDrawings
            {

                public enum FlowOrientation { LEFT, RIGHT };
                public enum MeterTypeDP { METER1, METER2 };
                public enum FlowType { GAS1, GAS2, OIL, WATER };
                public enum FlowRate { GROSS, NET, MASS, ENERGY };
                public enum FlowRateUnit { GAL, BBL };
                public enum FlowRatePer { HOUR, DAY };
                /// <summary>
                /// Casting a value from MeterTypeForAssignment keeps its meaning only up to 12. For
                /// example, 13 is SPARE_1 here but M1_MAIN_METER_DP there.
                /// </summary>
                public enum MeterType { PRESSURE, M1_PRESSURE, M2_PRESSURE, M3_PRESSURE, M4_PRESSURE, TEMPERATURE, M1_TEMPERATURE, M2_TEMPERATURE, M3_TEMPERATURE, M4_TEMPERATURE, BSW, M3_BSW, DP, SPARE_1, SPARE_2, SPARE_3, SPARE_4 };
                public enum AuxiliaryMeterMode { FREQUENCY, FLOW };
                /// <summary>
                /// The values start at 1, so default(AuxiliaryMeterType), which is 0, is not a
                /// named member.
                /// </summary>
                public enum AuxiliaryMeterType { FREQUENCY_1 = 1, FREQUENCY_2 = 2 };
                public enum activeSwitch  { SWITCH_1, SWITCH_2};
                public enum TurbineType { OIL, WATER };
                public enum TurbineFlow { LEFT, RIGHT };
                /// <summary>
                /// Input codes of the *_ASSIGN registers as the drawings read them: analog inputs 1 to 6,
                /// and 10 for the multivariable sensor.
                /// </summary>
                public enum Assigned { ANALOG_IN_1 = 1, ANALOG_IN_2 = 2, ANALOG_IN_3 = 3, ANALOG_IN_4 = 4, ANALOG_IN_5 = 5, ANALOG_IN_6 = 6, MULTIVAR = 10 };
                /// <summary>
                /// US_OR_METRIC codes: 0 is US customary, 1 metric.
                /// </summary>
                public enum MeasurementSystem { US_CUSTOMARY, METRIC };
                /// <summary>
                /// Metric DP_UNITS codes.
                /// </summary>
                public enum DPUnits { MBAR, KPA };
                /// <summary>
                /// ANALOG_INn_MODE codes: 0 is 1 to 5 Volts, 1 is 4 to 20 mA.
                /// </summary>
                public enum Mode { VOLTAGE, CURRENT };
               
            }

        }

        /// <summary>
        /// ANALOG_INPUT_n has the value n + 8; for example, ANALOG_INPUT_1 is 9 and ANALOG_INPUT_6
        /// is 14. ANALOG_INPUT_1_5V is a separate member with the value 22, the last one.
        /// </summary>
        public enum alarmType { DENSITY, NET_FLOW_RATE, CALIBRATION_MODE, SLAVE_COMM, MULTIVAR_DP, MULTIVAR_PF, MULTIVAR_TF, ANALOG_OUTPUT, BATERY_VOLTAGE, ANALOG_INPUT_1, ANALOG_INPUT_2, ANALOG_INPUT_3, ANALOG_INPUT_4, ANALOG_INPUT_5, ANALOG_INPUT_6, RTD_INPUT, METER_DOWN, SOLAR_VOLTAGE ,AGA8_METER1,AGA8_METER2, OIL_TF, OIL_GRAVITY , ANALOG_INPUT_1_5V };
    }

    namespace PID
    {
        ///<summary>
        ///Toggle type for PID commands
        ///</summary>
        public enum ToggleType { AUTO_MANUAL, FLOW_LOOP_IN_SERVICE, PRESSURE_LOOP_IN_SERVICE };
    }

    ///Raw data
    namespace SnapshotScreen
    {
        /// <summary>
        /// CALIBRATION_An equals n, and CALIBRATION_RTD is 7, matching CalibrationTarget's
        /// ANALOG_INPUT_n and RTD. From 8 onward the two differ: CALIBRATION_OUTPUT against
        /// MULTIVARIABLE_DP.
        /// </summary>
        public enum RawDataEventType { CALIBRATION_MODE, CALIBRATION_A1, CALIBRATION_A2, CALIBRATION_A3, CALIBRATION_A4, CALIBRATION_A5, CALIBRATION_A6, CALIBRATION_RTD, CALIBRATION_OUTPUT, CALIBRATION_MV_DP, CALIBRATION_MV_PF, CALIBRATION_MV_TF, DATA_VERIFICATION, ENB_DISB_DIAG, TOGGLE_SW1, TOGGLE_SW2 };
    }

    /// <summary>
    /// Overrides
    /// </summary>
    namespace Overrides
    {
        /// <summary>
        /// This declaration spans two lines. The first line covers values 0 (TEMPERATURE) through
        /// 14 (AGE_FACTOR).
        /// </summary>
        public enum OverrideType { TEMPERATURE, PRESSURE, DP, MULTIVARIABLE_DP, MULTIVARIABLE_TEMPERATURE, MULTIVARIABLE_PRESSURE, ORIFICE_ID, HEATING_VALUE, BASE_DENSITY, FLOWING_DENSITY, FPV, WATER_FACTOR, BSW, ROUGHNESS_FACTOR, AGE_FACTOR,
            /// <summary>
            /// Values continue from PID_OUTPUT = 15 to ANALOG_OUT_REMOTE_CONTROL = 28. The M1 to M4
            /// pressures are 19 to 22 and the temperatures 23 to 26.
            /// </summary>
            PID_OUTPUT, PID_FLOW_SET_POINT, PID_PRESSURE_SET_POINT, K_FACTOR ,M1_PRESSURE,M2_PRESSURE,M3_PRESSURE,M4_PRESSURE ,M1_TEMPERATURE, M2_TEMPERATURE, M3_TEMPERATURE, M4_TEMPERATURE, M3_BSW,ANALOG_OUT_REMOTE_CONTROL
        };
    }

    /// <summary>
    /// Calibration
    /// </summary>
    namespace Calibration
    {
        /// <summary>
        /// This follows the same order as EventType's CALIBRATION_RESET, CALIBRATION_OFFSET and
        /// CALIBRATION_FULL, but is shifted down by one because EventType begins with NONE. For
        /// example, FULL is 2 here while CALIBRATION_FULL is 3.
        /// </summary>
        public enum CalibrationType { RESET, OFFSET, FULL };
        ///Cases for verification from calibration live
        public enum LiveReadingBWVerificationState { LIVE_READING, ADD_TO_VERIFICATION, IDLE };
        ///Cases for offset calibration from calibration live
        public enum LiveReadingBWOffsetCalibrationState { LIVE_READING, CALIBRATION };
        ///For full
        public enum LiveReadingBWFullCalibrationState { LIVE_READING, INIT_OUTPUT, CALIBRATION_SETPOINT_1, CALIBRATION_SETPOINT_2, CANCEL };
    }

    namespace MyControls
    {
        /// <summary>
        /// ShortTime is 0 and therefore the default value.
        /// </summary>
        public enum TimeFormat { ShortTime, LongTime };
    }

}
