/*
 * Declares the shared enumerations for the Dynacom namespace and holds no logic. The types cover
 * flow computer models, firmware versions, background worker messages and states, multivariable
 * and input assignment kinds, configuration windows, and a long table of numbered data groups. Two
 * model enums carry the same six numbers, so a value of one can be cast to the other. Most values
 * are set explicitly, so stored or transmitted integers keep their meaning when members are
 * reordered. Where values are left implicit, they count up from the first member.
 */
namespace Dynacom
{
	/// <summary>
	/// Models have non-sequential numbers such as 555 and 850, so these values cannot index an
	/// array. Casting an arbitrary int gives a value with no named member.
	/// </summary>
	public enum FlowCompName
	{
		FloPro = 850,
		EChartPlus = 788,
		EChart = 738,
		ELite = 800,
		ELiteExp = 820,
        EPlusTS = 555
	}
    /// <summary>
    /// Each member has the same number as its FlowCompName counterpart. For example,
    /// (FlowComputer)(int)FlowCompName.ELite is ELITE, because both are 800. Any model added to one
    /// enum needs the same number in the other, or casts between them stop matching.
    /// </summary>
    public enum FlowComputer
    {
        FLOW_PRO = 850,
        ECHART_PLUS = 788,
        ECHART = 738,
        ELITE = 800,
        ELITE_EXP = 820,
        EPLUS_TS = 555
    }
    /// <summary>
    /// MIN_VERSION is the only member and equals 0, so it is also the enum's default value.
    /// </summary>
    public enum FirmwareVersion
	{
		MIN_VERSION = 0
	}
	/// <summary>
	/// Values run from 0 to 11 with no gaps, and each is set explicitly. A new message should take
	/// 12 so that existing numbers keep their meaning.
	/// </summary>
	public enum BackgroundWorkerMainMessage
	{
		ERROR_MESSAGE = 0,
		DISCONNECTED = 1,
		CONNECTED = 2,
		INICIALISE_SCREENS = 3,
		REFRESH_SCREEN = 4,
		SAVE_CONF_FILE = 5,
		NEW_FILE = 6,
		GENERATE_REPORTS = 7,
		WEBSITE_MESSAGE = 8,
        GENERATE_CHARTS = 9,
        FIRST_CONNECTION = 10,
        FULL_UPLOAD = 11
    }
	
	/// <summary>
	/// States are numbered 0 to 6. IDLE is 3 rather than 0, so a default-initialized variable of
	/// this type holds OPENNING_CONNECTION.
	/// </summary>
	public enum BackgroundWorkerMainState
	{
		OPENNING_CONNECTION = 0,
		CLOSING_CONNECTION = 1,
		READING = 2,
		IDLE = 3,
		CHECK_APP_TAG = 4,
		GENRATING_REPORTS = 5,
        GENERATING_CHARTS = 6
	}

	/// <summary>
	/// Implicit numbering gives DP = 0, TEMPERATURE = 1 and PRESSURE = 2.
	/// </summary>
	public enum MultivariableType
	{
		DP = 0,
		TEMPERATURE,
		PRESSURE
	}

	/// <summary>
	/// Numbering is implicit. NONE is 0, ANALOG_INPUT_n equals n for n from 1 to 6, RTD is 7, and
	/// the three multivariable members are 8 to 10. Inserting a member anywhere shifts every later
	/// number, which matters wherever these values are kept as integers.
	/// </summary>
	public enum AssignmentType
	{
		NONE = 0,
		ANALOG_INPUT_1,
		ANALOG_INPUT_2,
		ANALOG_INPUT_3,
		ANALOG_INPUT_4,
        ANALOG_INPUT_5,
        ANALOG_INPUT_6,
        RTD,
		/// <summary>
		/// Each MULTIVARIABLE_* member here equals the MultivariableType member with the same
		/// suffix plus 8. For example, TEMPERATURE is 1 there and MULTIVARIABLE_TEMPERATURE is 9
		/// here.
		/// </summary>
		MULTIVARIABLE_DP,
		MULTIVARIABLE_TEMPERATURE,
		MULTIVARIABLE_PRESSURE
	}
	/// <summary>
	/// Implicit numbering gives ERROR_MESSAGE = 0 and COMPLETED = 1. ERROR_MESSAGE also has value 0
	/// in BackgroundWorkerMainMessage.
	/// </summary>
	public enum BackgroundWorkerMessage
	{
		ERROR_MESSAGE = 0,
		COMPLETED
    }

    /// <summary>
    /// Windows are numbered 0 to 9 in declaration order, and the four spare entries occupy 6 to 9.
    /// </summary>
    public enum ConfigurationWindow
    {
        PRODUCTS = 0,
        METER_SETUP,
        PRESSURE_ASSIGNMENT,
        DP_ASSIGNMENT,
        TEMPERATURE_ASSIGNMENT,
        BSW,
        SPARE_1,
        SPARE_2,
        SPARE_3,
        SPARE_4
    }

    /// <summary>
    /// Every member has an explicit value. The values form the unbroken range 0 to 235, so there
    /// are 236 members and each value can index an array of length 236. Removing a member leaves a
    /// gap in that range.
    /// </summary>
    public enum GroupsFC
    {
        ANALOG_FAIL_CODE = 0,
        ANALOG4_FAIL_CODE = 1,
        ANALOG_TAGS = 2,
        MULTI_VAR_TAGS = 3,
        ANALOG_IN4_TAG = 4,
        ANALOG_IN_CONF = 5,
        ANALOG_IN_CONF2 = 6,
        ANALOG_IN_MODE = 7,
        ANALOG_DIAGNOSTIC = 8,
        ANALOG_DIAGNOSTIC2 = 9,
        ANALOG_OUT = 10,
        MULTI_VAR_LIVE = 11,
        ASSIGNS = 12,
        ASSIGNS2 = 13,
        ASSIGNS3 = 14,
        M1_ASSIGNS = 15,
        M2_ASSIGNS = 16,
        M3_ASSIGNS = 17,
        M4_ASSIGNS = 18,
        STATUS_ASS = 19,
        SWITCH_STATUS = 20,
        SWITCH_STATUS_LIVE = 21,
        DIAG_MODE = 22,
        CFG_1 = 23,
        CFG_2 = 24,
        CFG_3 = 25,
        CFG_4 = 26,
        FREQUENCY = 27,
        NAME_LOCATION = 28,
        METER_DATA = 29,
        K_FACTORS = 30,
        HEAT_VALUE = 31,
        UNITS = 32,
        DUMMY = 33,
        AUX_ORIFICE_PLATES = 34,
        ISO_2003 = 35,
        VCON_LINE = 36,
        MOL_PERCENTAGES = 37,
        ANNUBAR = 38,
        DIGITAL_RH = 39,
        STEAM = 40,
        DAYLIGHT = 41,
        INTERVALS = 42,
        DENSITY = 43,
        MODBUS_SHIFT_2BYTES = 44,
        MODBUS_SHIFT_4BYTES = 45,
        MODBUS_SHIFT_FLOATING_POINT = 46,
        PID_CONTROL = 47,
        CFG_7 = 48,
        CUSTOM_DATA_STORAGE = 49,
        UNIT_ID = 50,
        CURRENT_ALARMS = 51,
        CURRENT_ALARMS2 = 52,
        PROGRAM_VARIABLE_TAGS = 53,
        AO_LIMIT = 54,
        MULTIVARIABLE_FC = 55,
        MULTIVAR_LIMITS = 56,
        PLUNGER_1 = 57,
        PLUNGER_2 = 58,
        PLUNGER_3 = 59,
        PLUNGER_4 = 60,
        PLUNGER_5 = 61,
        PORTS = 62,
        BLUETOOTH = 63,
        BLUETOOTH_2 = 64,
        FLOATING_POINT = 65,
        PROGRAM_VARIABLES_STATEMENTS = 66,
        BOOLEAN_STATEMENTS_1 = 67,
        BOOLEAN_STATEMENTS_2 = 68,
        PROGRAM_VARIABLE_STATEMENTS_1 = 69,
        PROGRAM_VARIABLE_STATEMENTS_2 = 70,
        PROGRAM_VARIABLE_STATEMENTS_3 = 71,
        PROGRAM_VARIABLE_STATEMENTS_4 = 72,
        PROGRAM_VARIABLE_STATEMENTS_5 = 73,
        /// <summary>
        /// Numbering stays contiguous through this part of the list, so a group's number is its
        /// position in declaration order.
        /// </summary>
        PROGRAM_VARIABLE_STATEMENTS_1B = 74,
        PROGRAM_VARIABLE_STATEMENTS_2B = 75,
        PROGRAM_VARIABLE_STATEMENTS_3B = 76,
        PROGRAM_VARIABLE_STATEMENTS_4B = 77,
        PROGRAM_VARIABLE_STATEMENTS_5B = 78,
        PROGRAM_VARIABLE_STATEMENTS_1C = 79,
        PROGRAM_VARIABLE_STATEMENTS_2C = 80,
        PROGRAM_VARIABLE_STATEMENTS_3C = 81,
        PROGRAM_VARIABLE_STATEMENTS_4C = 82,
        PROGRAM_VARIABLE_STATEMENTS_5C = 83,
        PROGRAM_VARIABLE_STATEMENTS_1D = 84,
        PROGRAM_VARIABLE_STATEMENTS_2D = 85,
        PROGRAM_VARIABLE_STATEMENTS_3D = 86,
        PROGRAM_VARIABLE_STATEMENTS_4D = 87,
        PROGRAM_VARIABLE_STATEMENTS_5D = 88,
        PROGRAM_VARIABLE_STATEMENTS_1E = 89,
        PROGRAM_VARIABLE_STATEMENTS_2E = 90,
        PROGRAM_VARIABLE_STATEMENTS_3E = 91,
        PROGRAM_VARIABLE_STATEMENTS_4E = 92,
        PROGRAM_VARIABLE_STATEMENTS_5E = 93,
        CHOKE = 94,
        CHOKE_K2 = 95,
        CURRENT_VIEW1 = 96,
        CURRENT_VIEW2 = 97,
        CURRENT_VIEW3 = 98,
        CURRENT_VIEW4 = 99,
        PROGRAM_VAR_R = 100,
        UNITS_R = 101,
        TEXT_SCREEN_SELECTIONS = 102,
        DISPLAY_ASSIGNMENT = 103,
        DISPLAY_MAX_VALUES = 104,
        COMPANY_INFO = 105,
        OVERRIDE_1 = 106,
        OVERRIDE_2 = 107,
        OVERRIDE_3 = 108,
        DATE_TIME = 109,
        CLEAR = 110,
        SECURITY = 111,
        PID_CURRENT_VALUES = 112,
        LAST_MONTH = 113,
        HISTORICAL_ALARM = 114,
        HISTORICAL_AUDIT = 115,
        HISTORICAL_DAILY_MONTH = 116,
        REPORTS_REQUEST = 117,
        REPORTS_REQUEST2 = 118,
        ALARM_REQUEST = 119,
        HOURLY_REQUSET = 120,
        DAILY_REQUSET = 121,
        WELL_REQUSET = 122,
        RPT_POINTER = 123,
        PACKET_HOUR = 124,
        PACKET_DAY_HOUR = 125,
        HISTORICAL_CALIBRATION = 126,
        HISTORICAL_CALIBRATION2 = 127,
        RPT_REQUEST_PTR = 128,
        PVAR1 = 129,
        PAK_LSTMTH = 130,
        CALIBRATION = 131,
        CALIBRATION_VALUE = 132,
        CALIBRATION_VALUE_2 = 133,
        CALIBRATION_VALUE_3 = 134,
        VERIFICATION_VALUE = 135,
        VERIFY = 136,
        VERIFY_2 = 137,
        CALIBRATION_INDEX = 138,
        CALIBRATION_INDEX_2 = 139,
        CALIBRATION_INDEX_A4 = 140,
        VERIFY_3 = 141,
        CALIBRATION_MODE = 142,
        CALIBRATION_CFG2 = 143,
        PAK_LSTMTH2 = 144,
        CALIBRATION_OUTPUT = 145,
        VERSION1 = 146,
        VERSION2 = 147,
        CURRENT_MONTH = 148,
        CURR_MONTH_POINTER = 149,
        DISPLAY_CONTRAST = 150,
        REPORT_CUSTOM = 151,
        SHIFT_UPDATE = 152,
        UPDATE1 = 153,
        UPDATE2 = 154,
        PLUNGER_RESET = 155,
        PID_RESET = 156,
        RECALC = 157,
        CALIBRATION_CFG = 158,
        CALIBRATION_CFG3 = 159,
        CALIBRATION_CFG4 = 160,
        ACCELABAR = 161,
        ACCELABAR_FA = 162,
        CUSTOM_HISTORY_DATABASE = 163,
        AI_MODE_EXP = 164,
        HISTORY2 = 165,
        EXCEPTION_BIT_MASK = 166,
        EXCEPTION_TIMER = 167,
        EXCEPTION_LIMIT = 168,
        TF_COEFF = 169,
        THIRD_PORTS = 170,
        DAY_HOUR_HOUR = 171,
        ROSEMOUNT = 172,
        CFG_2_2 = 173,
        WELL1_DATA_A = 174,
        WELL2_DATA_A = 175,
        WELL3_DATA_A = 176,
        WELL4_DATA_A = 177,
        WELL5_DATA_A = 178,
        WELL6_DATA_A = 179,
        WELL7_DATA_A = 180,
        WELL8_DATA_A = 181,
        TESTING = 182,
        CURRENT_DATA_A = 183,
        CURRENT_DATA_B = 184,
        CURRENT_DATA_C = 185,
        CURRENT_DATA_D = 186,
        CURRENT_DATA_E = 187,
        WELL1_DATA_B = 188,
        WELL2_DATA_B = 189,
        WELL3_DATA_B = 190,
        WELL4_DATA_B = 191,
        WELL5_DATA_B = 192,
        WELL6_DATA_B = 193,
        WELL7_DATA_B = 194,
        WELL8_DATA_B = 195,
        WELL1_DATA_B_2 = 196,
        WELL2_DATA_B_2 = 197,
        WELL3_DATA_B_2 = 198,
        WELL4_DATA_B_2 = 199,
        WELL5_DATA_B_2 = 200,
        WELL6_DATA_B_2 = 201,
        WELL7_DATA_B_2 = 202,
        WELL8_DATA_B_2 = 203,
        /// <summary>
        /// The four M*_DATA_B groups take 204 to 207. The matching M*_DATA_A groups sit later, at
        /// 217 to 220, so related groups are not always adjacent.
        /// </summary>
        M1_DATA_B = 204,
        M2_DATA_B = 205,
        M3_DATA_B = 206,
        M4_DATA_B = 207,
        METER_SETT_2 = 208,
        ENCLOSURE_TEMP_LIVE = 209,
        ANALOG_BAT_VOLTAGE_LIVE = 210,
        RPT_DATA_A = 211,
        RPT_DATA_B = 212,
        RPT_DATA_C = 213,
        RPT_DATA_D = 214,
        RPT_DATA_E = 215,
        TAG_FOR_ALARMS_A = 216,
        M1_DATA_A = 217,
        M2_DATA_A = 218,
        M3_DATA_A = 219,
        M4_DATA_A = 220,
        M1_DATA_C = 221,
        M2_DATA_C = 222,
        FC_LIVE = 223,
        CHART_DATA = 224,
        FAIL_CODE_LIVE = 225,
        AO_REMOTE_OVERRIDE = 226,
        BATTERY_ALARM = 227,
        SW_WIRING = 228,
        HOURLY_REPORT_CHART = 229,
        RESIDUAL_OIL_GRP = 230,
        RESIDUAL_OIL_UNIT = 231,
        LATEST_WELL = 232,
        CHART_DATA_TYPE = 233,
        CHART_DATA_LIVE = 234,
        /// <summary>
        /// This is the highest value, 235. A new group appended after it should take 236 to keep
        /// the range unbroken.
        /// </summary>
        CHART_TEST_DATA = 235
    }
}
