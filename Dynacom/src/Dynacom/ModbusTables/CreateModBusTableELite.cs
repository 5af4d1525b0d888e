/*
 * Builds the E-Lite device's Modbus register map into the ArrayList that the constructor passes by
 * reference to MBusTable. modBusTableInitialization first calls base helpers for the shared,
 * verification and E-Chart family registers. It then declares each model-specific register through
 * addElement, with a few more base helpers called at fixed points along the way. Integer and
 * string registers form one unbroken run of 16-bit addresses from 3790 to 3909. Float registers
 * sit in blocks within the 7164–7702 range, and several helpers are given start addresses that
 * continue the float run next to them.
 */
namespace Dynacom.ModbusTables
{
    public partial class CreateModBusTableELite : MBusTable
    {
        /// <summary>
        /// Hands the caller's table by reference to MBusTable; adds nothing itself.
        /// </summary>
        public CreateModBusTableELite(ref System.Collections.ArrayList modbusTable)
            : base(ref modbusTable)
        { }

        /// <summary>
        /// The E-Lite register map: the shared registers, then this model's own groups, each
        /// group contiguous and ascending in table order and address.
        /// </summary>
        public override void modBusTableInitialization()
        {
            // Base helpers run before any model-specific entry. Their arguments (1 and true here,
            // false for the E-Chart call) go straight to MBusTable, which decides what they
            // select.
            addCommonRegisters();
            addVerificationRegisters(1, true);
            addEChartFamilyRegisters(false);
            // Local const aliases keep each addElement call on one line. global:: ties MBusTable
            // to the type in the global namespace, so the nested ModbusValueType and Permission
            // enums resolve there and not against any same-named type in Dynacom.ModbusTables.
            const global::MBusTable.ModbusValueType U16 = global::MBusTable.ModbusValueType.UINT16;
            const global::MBusTable.ModbusValueType FLT = global::MBusTable.ModbusValueType.FLOAT;
            const global::MBusTable.ModbusValueType S8 = global::MBusTable.ModbusValueType.STRING8;
            const global::MBusTable.ModbusValueType S20 = global::MBusTable.ModbusValueType.STRING20;
            const global::MBusTable.Permission R = global::MBusTable.Permission.READ;
            const global::MBusTable.Permission RW = global::MBusTable.Permission.READ_WRITE;
            // Every call passes, in order: register name, start address, byte size, value type,
            // permission, group, default value and a flag. Sizes follow the type: UINT16 2, FLOAT
            // 4, STRING8 8, STRING20 20. The four fail codes take 3790–3793, which opens the 3xxx
            // run.
            addElement(RegisterNamesFC.ANALOG_IN1_FAIL_CODE, 3790, 2, U16, RW, GroupsFC.ANALOG_FAIL_CODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN4_FAIL_CODE, 3791, 2, U16, RW, GroupsFC.ANALOG_FAIL_CODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN6_FAIL_CODE, 3792, 2, U16, RW, GroupsFC.ANALOG_FAIL_CODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_RTD_FAIL_CODE, 3793, 2, U16, RW, GroupsFC.ANALOG_FAIL_CODE, 0, true);
            // Strings advance the address by half their byte size, so an 8-byte tag spans four
            // 16-bit addresses (3794, 3798, ...). The last tag at 3814 ends at 3817, just before
            // ANALOG_IN1_MODE at 3818. Only inputs 1, 3, 4 and 6, the RTD and the output get tags.
            // String defaults are "" instead of 0.
            addElement(RegisterNamesFC.ANALOG_IN1_TAG, 3794, 8, S8, RW, GroupsFC.ANALOG_TAGS, "", true);
            addElement(RegisterNamesFC.ANALOG_IN3_TAG, 3798, 8, S8, RW, GroupsFC.ANALOG_TAGS, "", true);
            addElement(RegisterNamesFC.ANALOG_IN4_TAG, 3802, 8, S8, RW, GroupsFC.ANALOG_TAGS, "", true);
            addElement(RegisterNamesFC.ANALOG_IN6_TAG, 3806, 8, S8, RW, GroupsFC.ANALOG_TAGS, "", true);
            addElement(RegisterNamesFC.ANALOG_RTD_TAG, 3810, 8, S8, RW, GroupsFC.ANALOG_TAGS, "", true);
            addElement(RegisterNamesFC.ANALOG_OUT_TAG, 3814, 8, S8, RW, GroupsFC.ANALOG_TAGS, "", true);
            // Each 4-byte float takes a single address step (7164, 7165, ...), unlike the strings
            // above. Input configuration fills 7164–7183 with no gaps. Inputs 1, 4 and 6 get
            // 4MA/20MA/LO/HI/MAINTAINS, input 3 only LO/HI, and the RTD LO/HI/MAINTAINS. Inserting
            // an entry means shifting every later literal address in the block.
            addElement(RegisterNamesFC.ANALOG_IN1_4MA, 7164, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN1_20MA, 7165, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN1_LO, 7166, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN1_HI, 7167, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN1_MAINTAINS, 7168, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN3_LO, 7169, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN3_HI, 7170, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_RTD_LO, 7171, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_RTD_HI, 7172, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_RTD_MAINTAINS, 7173, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN4_4MA, 7174, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN4_20MA, 7175, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN4_LO, 7176, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN4_HI, 7177, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN4_MAINTAINS, 7178, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN6_4MA, 7179, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN6_20MA, 7180, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN6_LO, 7181, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN6_HI, 7182, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN6_MAINTAINS, 7183, 4, FLT, RW, GroupsFC.ANALOG_IN_CONF, 0, true);
            // Modes continue the 16-bit run at 3818–3824. AO_1_MODE is filed in the ANALOG_IN_MODE
            // group, in the slot after input 6.
            addElement(RegisterNamesFC.ANALOG_IN1_MODE, 3818, 2, U16, RW, GroupsFC.ANALOG_IN_MODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN2_MODE, 3819, 2, U16, RW, GroupsFC.ANALOG_IN_MODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN3_MODE, 3820, 2, U16, RW, GroupsFC.ANALOG_IN_MODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN4_MODE, 3821, 2, U16, RW, GroupsFC.ANALOG_IN_MODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN5_MODE, 3822, 2, U16, RW, GroupsFC.ANALOG_IN_MODE, 0, true);
            addElement(RegisterNamesFC.ANALOG_IN6_MODE, 3823, 2, U16, RW, GroupsFC.ANALOG_IN_MODE, 0, true);
            addElement(RegisterNamesFC.AO_1_MODE, 3824, 2, U16, RW, GroupsFC.ANALOG_IN_MODE, 0, true);
            // Live readings are READ-only and pass false as the last argument, where the
            // configuration registers above pass true. They run back to back from 7331 to 7341.
            addElement(RegisterNamesFC.ANALOG_IN1_MA, 7331, 4, FLT, R, GroupsFC.ANALOG_DIAGNOSTIC, 0, false);
            addElement(RegisterNamesFC.ANALOG_IN1_LIVE, 7332, 4, FLT, R, GroupsFC.ANALOG_DIAGNOSTIC, 0, false);
            addElement(RegisterNamesFC.ANALOG_IN2_MA, 7333, 4, FLT, R, GroupsFC.ANALOG_DIAGNOSTIC, 0, false);
            addElement(RegisterNamesFC.ANALOG_IN3_MA, 7334, 4, FLT, R, GroupsFC.ANALOG_DIAGNOSTIC, 0, false);
            addElement(RegisterNamesFC.ANALOG_IN3_LIVE, 7335, 4, FLT, R, GroupsFC.ANALOG_DIAGNOSTIC, 0, false);
            addElement(RegisterNamesFC.ANALOG_IN4_MA, 7336, 4, FLT, R, GroupsFC.ANALOG_DIAGNOSTIC, 0, false);
            addElement(RegisterNamesFC.ANALOG_RTD_OHM, 7337, 4, FLT, R, GroupsFC.ANALOG_DIAGNOSTIC, 0, false);
            addElement(RegisterNamesFC.ANALOG_RTD_LIVE, 7338, 4, FLT, R, GroupsFC.ANALOG_DIAGNOSTIC, 0, false);
            addElement(RegisterNamesFC.ANALOG_OUT_MA, 7339, 4, FLT, R, GroupsFC.ANALOG_DIAGNOSTIC, 0, false);
            addElement(RegisterNamesFC.ANALOG_IN1_NUM, 7340, 4, FLT, R, GroupsFC.ANALOG_DIAGNOSTIC, 0, false);
            addElement(RegisterNamesFC.ANALOG_RTD_NUM, 7341, 4, FLT, R, GroupsFC.ANALOG_DIAGNOSTIC, 0, false);
            // The PID current-value helper starts at 7342, the float address right after
            // ANALOG_RTD_NUM at 7341, so its registers extend this run. Adding a diagnostic before
            // it means moving this start address as well, or the two would share an address.
            addPidCurrentValueRegisters(7342);
            // The mA readings for inputs 5 and 6 form their own group at 7701–7702, well apart
            // from the 733x block.
            addElement(RegisterNamesFC.ANALOG_IN5_MA, 7701, 4, FLT, R, GroupsFC.ANALOG_DIAGNOSTIC2, 0, false);
            addElement(RegisterNamesFC.ANALOG_IN6_MA, 7702, 4, FLT, R, GroupsFC.ANALOG_DIAGNOSTIC2, 0, false);
            // Twenty assignment registers pick up at 3825, right after AO_1_MODE at 3824, and end
            // at 3844. PULSE_WIDTH and RTD_OR_ANALOG_IN share this group with the *_ASSIGN
            // entries.
            addElement(RegisterNamesFC.BSW_ASSIGN, 3825, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.DP_ASSIGN, 3826, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.TF_ASSIGN, 3827, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.SPARE1_ASSIGN, 3828, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.SPARE2_ASSIGN, 3829, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.PULSE_WIDTH, 3830, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.PF_ASSIGN, 3831, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.SPARE3_ASSIGN, 3832, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.SPARE4_ASSIGN, 3833, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.RTD_OR_ANALOG_IN, 3834, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.STATUS_ASSIGN, 3835, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.STATUS2_ASSIGN, 3836, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.STATUS3_ASSIGN, 3837, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.STATUS4_ASSIGN, 3838, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.SWITCH1_ASSIGN, 3839, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.SWITCH2_ASSIGN, 3840, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.ANALOG_OUT_ASSIGN, 3841, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.AGA7_FREQ_IO, 3842, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.AUX1_FREQ_IO, 3843, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            addElement(RegisterNamesFC.AUX2_FREQ_IO, 3844, 2, U16, RW, GroupsFC.ASSIGNS, 0, true);
            // The switch registers are READ_WRITE yet pass false as the last argument. This
            // pairing recurs below for the plunger, calibration value and calibration index
            // registers.
            addElement(RegisterNamesFC.SWITCH_1, 3845, 2, U16, RW, GroupsFC.SWITCH_STATUS, 0, false);
            addElement(RegisterNamesFC.SWITCH_2, 3846, 2, U16, RW, GroupsFC.SWITCH_STATUS, 0, false);
            // Gas configuration floats fill 7194–7199. Three of them have non-zero defaults:
            // BASE_TEMPERATURE 60, BASE_PRESSURE 14.7 and ATMOSPHER_PF 14.696. Since other calls
            // pass the int 0 or "", the default argument accepts ints, doubles and strings alike.
            addElement(RegisterNamesFC.RELATIV_DENSITY, 7194, 4, FLT, RW, GroupsFC.CFG_2, 0, true);
            addElement(RegisterNamesFC.ISENTROPIC_EXP, 7195, 4, FLT, RW, GroupsFC.CFG_2, 0, true);
            addElement(RegisterNamesFC.HEAT_VALUE, 7196, 4, FLT, RW, GroupsFC.CFG_2, 0, true);
            addElement(RegisterNamesFC.BASE_TEMPERATURE, 7197, 4, FLT, RW, GroupsFC.CFG_2, 60, true);
            addElement(RegisterNamesFC.BASE_PRESSURE, 7198, 4, FLT, RW, GroupsFC.CFG_2, 14.7, true);
            addElement(RegisterNamesFC.ATMOSPHER_PF, 7199, 4, FLT, RW, GroupsFC.CFG_2, 14.696, true);
            // CFG_3 continues the 16-bit run at 3847–3850, directly after SWITCH_2 at 3846.
            addElement(RegisterNamesFC.GAS_OR_LIQUID, 3847, 2, U16, RW, GroupsFC.CFG_3, 0, true);
            addElement(RegisterNamesFC.DISABLE_ALARMS, 3848, 2, U16, RW, GroupsFC.CFG_3, 0, true);
            addElement(RegisterNamesFC.ISO_TAP_TYPE, 3849, 2, U16, RW, GroupsFC.CFG_3, 0, true);
            addElement(RegisterNamesFC.ISO_PLATE_AGE, 3850, 2, U16, RW, GroupsFC.CFG_3, 0, true);
            // A STRING20 spans ten addresses. So COMPANY_NAME_R 3851 is followed by
            // METER_LOCATION_R 3861, then METER1_ID_R 3871, a STRING8 spanning four addresses.
            // That leaves 3875 as the next free address, which PLUNGER_1_NUM_EARLY takes. All
            // three are READ-only.
            addElement(RegisterNamesFC.COMPANY_NAME_R, 3851, 20, S20, R, GroupsFC.NAME_LOCATION, "", false);
            addElement(RegisterNamesFC.METER_LOCATION_R, 3861, 20, S20, R, GroupsFC.NAME_LOCATION, "", false);
            addElement(RegisterNamesFC.METER1_ID_R, 3871, 8, S8, R, GroupsFC.NAME_LOCATION, "", false);
            // Meter data fills 28 consecutive floats, 7291–7318. The non-zero defaults are
            // PIPE_THERM 6.2, ORIF_THERM 9.25, and 68 for both reference temperatures.
            addElement(RegisterNamesFC.PIPE_THERM, 7291, 4, FLT, RW, GroupsFC.METER_DATA, 6.2, true);
            addElement(RegisterNamesFC.ORIF_THERM, 7292, 4, FLT, RW, GroupsFC.METER_DATA, 9.25, true);
            addElement(RegisterNamesFC.PIPE_REF_T, 7293, 4, FLT, RW, GroupsFC.METER_DATA, 68, true);
            addElement(RegisterNamesFC.ORIF_REF_T, 7294, 4, FLT, RW, GroupsFC.METER_DATA, 68, true);
            addElement(RegisterNamesFC.UPSTRM_TAP, 7295, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.DNSTRM_TAP, 7296, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.MTR_FACTOR, 7297, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.THRESHOLD1, 7298, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.THRESHOLD2, 7299, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.THRESHOLD3, 7300, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.THRESHOLD4, 7301, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.LINEARFAC1, 7302, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.LINEARFAC2, 7303, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.LINEARFAC3, 7304, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.LINEARFAC4, 7305, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.ISO_ORIF_EDGE, 7306, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.ISO_ROUGHNESS, 7307, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.ORIFICE_ID, 7308, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.PIPE_ID, 7309, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.FLOW_LO_LIMIT, 7310, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.FLOW_HI_LIMIT, 7311, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.DP_P_RATIO, 7312, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.MASS_OF_AIR, 7313, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.A_CONSTANT, 7314, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.B_CONSTANT, 7315, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.E_CONSTANT, 7316, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.F_CONSTANT, 7317, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            addElement(RegisterNamesFC.SLOTTED_FPV, 7318, 4, FLT, RW, GroupsFC.METER_DATA, 0, true);
            // The meter factor helper starts at 7319, right after SLOTTED_FPV at 7318. Whatever it
            // adds must fit in the twelve addresses 7319–7330 to stay clear of ANALOG_IN1_MA at
            // 7331.
            addMeterFactorRegisters(7319);
            // The PID control loop helper takes no start address, so this file does not set where
            // its registers land.
            addPidControlLoopRegisters();
            // CFG_7 holds five floats at 7228–7232, covering the pulse values, PID output and the
            // two PID set points.
            addElement(RegisterNamesFC.CFG_7_PULSE_1, 7228, 4, FLT, RW, GroupsFC.CFG_7, 0, true);
            addElement(RegisterNamesFC.CFG_7_PULSE_2, 7229, 4, FLT, RW, GroupsFC.CFG_7, 0, true);
            addElement(RegisterNamesFC.CFG_7_PID_OUTPUT, 7230, 4, FLT, RW, GroupsFC.CFG_7, 0, true);
            addElement(RegisterNamesFC.CFG_7_PID_FLOW_SET_POINT, 7231, 4, FLT, RW, GroupsFC.CFG_7, 0, true);
            addElement(RegisterNamesFC.CFG_7_PID_PRESSURE_SET_POINT, 7232, 4, FLT, RW, GroupsFC.CFG_7, 0, true);
            addElement(RegisterNamesFC.PLUNGER_1_NUM_EARLY, 3875, 2, U16, RW, GroupsFC.PLUNGER_1, 0, false);
            // Port settings run 3876–3883: the second port first, then the main port, each with
            // Modbus type, parity, baud rate and RTS delay in that order. Both baud rate registers
            // default to 3 while the rest default to 0.
            addElement(RegisterNamesFC.PORT_SECOND_MODBUS_TYPE, 3876, 2, U16, RW, GroupsFC.PORTS, 0, true);
            addElement(RegisterNamesFC.PORT_SECOND_PARITY, 3877, 2, U16, RW, GroupsFC.PORTS, 0, true);
            addElement(RegisterNamesFC.PORT_SECOND_BAUDRATE, 3878, 2, U16, RW, GroupsFC.PORTS, 3, true);
            addElement(RegisterNamesFC.PORT_SECOND_RTS_DELAY, 3879, 2, U16, RW, GroupsFC.PORTS, 0, true);
            addElement(RegisterNamesFC.PORT_MAIN_MODBUS_TYPE, 3880, 2, U16, RW, GroupsFC.PORTS, 0, true);
            addElement(RegisterNamesFC.PORT_MAIN_PARITY, 3881, 2, U16, RW, GroupsFC.PORTS, 0, true);
            addElement(RegisterNamesFC.PORT_MAIN_BAUDRATE, 3882, 2, U16, RW, GroupsFC.PORTS, 3, true);
            addElement(RegisterNamesFC.PORT_MAIN_RTS_DELAY, 3883, 2, U16, RW, GroupsFC.PORTS, 0, true);
            // CURRENT_VIEW2 adds six READ-only report floats at 7273–7278. They come after the
            // Lite current view helper in table order.
            addLiteCurrentViewRegisters();
            addElement(RegisterNamesFC.RPT_GORSS_FLOW, 7273, 4, FLT, R, GroupsFC.CURRENT_VIEW2, 0, false);
            addElement(RegisterNamesFC.RPT_NET_FLOW, 7274, 4, FLT, R, GroupsFC.CURRENT_VIEW2, 0, false);
            addElement(RegisterNamesFC.RPT_MASS_FLOW, 7275, 4, FLT, R, GroupsFC.CURRENT_VIEW2, 0, false);
            addElement(RegisterNamesFC.RPT_ENERGY_FLOW, 7276, 4, FLT, R, GroupsFC.CURRENT_VIEW2, 0, false);
            addElement(RegisterNamesFC.RPT_PIPE_ID, 7277, 4, FLT, R, GroupsFC.CURRENT_VIEW2, 0, false);
            addElement(RegisterNamesFC.RPT_ORIFICE_ID, 7278, 4, FLT, R, GroupsFC.CURRENT_VIEW2, 0, false);
            // The calibration floats start at 7279, directly after RPT_ORIFICE_ID at 7278, even
            // though the packet helper is called between them. Across helper calls, table order
            // and address order can differ.
            addPacketDayHourRegisters();
            // The calibration floats fill 7279–7282. They are READ_WRITE with false as the last
            // argument, like the live-value groups and unlike the meter configuration.
            addElement(RegisterNamesFC.CALIBRATION_MV_DP, 7279, 4, FLT, RW, GroupsFC.CALIBRATION_VALUE, 0, false);
            addElement(RegisterNamesFC.CALIBRATION_MV_PF, 7280, 4, FLT, RW, GroupsFC.CALIBRATION_VALUE, 0, false);
            addElement(RegisterNamesFC.CALIBRATION_MV_TF, 7281, 4, FLT, RW, GroupsFC.CALIBRATION_VALUE, 0, false);
            addElement(RegisterNamesFC.CALIBRATION_VALUE, 7282, 4, FLT, RW, GroupsFC.CALIBRATION_VALUE, 0, false);
            // Calibration indexes take twelve addresses, 3884–3895, one per analog input 1–6, the
            // RTD, TF and the three multivariable channels. CALIBRATION_INDEX_OUTPUT at 3895 is
            // the only READ-only entry in the group.
            addElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_1, 3884, 2, U16, RW, GroupsFC.CALIBRATION_INDEX, 0, false);
            addElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_2, 3885, 2, U16, RW, GroupsFC.CALIBRATION_INDEX, 0, false);
            addElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_3, 3886, 2, U16, RW, GroupsFC.CALIBRATION_INDEX, 0, false);
            addElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_4, 3887, 2, U16, RW, GroupsFC.CALIBRATION_INDEX, 0, false);
            addElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_5, 3888, 2, U16, RW, GroupsFC.CALIBRATION_INDEX, 0, false);
            addElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_6, 3889, 2, U16, RW, GroupsFC.CALIBRATION_INDEX, 0, false);
            addElement(RegisterNamesFC.CALIBRATION_INDEX_RTD, 3890, 2, U16, RW, GroupsFC.CALIBRATION_INDEX, 0, false);
            addElement(RegisterNamesFC.CALIBRATION_INDEX_TF, 3891, 2, U16, RW, GroupsFC.CALIBRATION_INDEX, 0, false);
            addElement(RegisterNamesFC.MULTIVARIABLE_DP_CALIBRATION_INDEX, 3892, 2, U16, RW, GroupsFC.CALIBRATION_INDEX, 0, false);
            addElement(RegisterNamesFC.MULTIVARIABLE_PF_CALIBRATION_INDEX, 3893, 2, U16, RW, GroupsFC.CALIBRATION_INDEX, 0, false);
            addElement(RegisterNamesFC.MULTIVARIABLE_TF_CALIBRATION_INDEX, 3894, 2, U16, RW, GroupsFC.CALIBRATION_INDEX, 0, false);
            addElement(RegisterNamesFC.CALIBRATION_INDEX_OUTPUT, 3895, 2, U16, R, GroupsFC.CALIBRATION_INDEX, 0, false);
            // The two ACCELABAR settings take 3896–3897, between the calibration indexes and the
            // history database registers.
            addElement(RegisterNamesFC.ACCELABAR_SIZE, 3896, 2, U16, RW, GroupsFC.ACCELABAR, 0, true);
            addElement(RegisterNamesFC.ACCELABAR_PIPE_MATERIAL, 3897, 2, U16, RW, GroupsFC.ACCELABAR, 0, true);
            // The custom history database registers take ten variable slots at 3898–3907, then
            // DB_NUM_VARIABLES at 3908 and DB_OLD_NEW_WAY at 3909. 3909 closes the unbroken 16-bit
            // run that began at 3790.
            addElement(RegisterNamesFC.DB_VAR_01, 3898, 2, U16, RW, GroupsFC.CUSTOM_HISTORY_DATABASE, 0, true);
            addElement(RegisterNamesFC.DB_VAR_02, 3899, 2, U16, RW, GroupsFC.CUSTOM_HISTORY_DATABASE, 0, true);
            addElement(RegisterNamesFC.DB_VAR_03, 3900, 2, U16, RW, GroupsFC.CUSTOM_HISTORY_DATABASE, 0, true);
            addElement(RegisterNamesFC.DB_VAR_04, 3901, 2, U16, RW, GroupsFC.CUSTOM_HISTORY_DATABASE, 0, true);
            addElement(RegisterNamesFC.DB_VAR_05, 3902, 2, U16, RW, GroupsFC.CUSTOM_HISTORY_DATABASE, 0, true);
            addElement(RegisterNamesFC.DB_VAR_06, 3903, 2, U16, RW, GroupsFC.CUSTOM_HISTORY_DATABASE, 0, true);
            addElement(RegisterNamesFC.DB_VAR_07, 3904, 2, U16, RW, GroupsFC.CUSTOM_HISTORY_DATABASE, 0, true);
            addElement(RegisterNamesFC.DB_VAR_08, 3905, 2, U16, RW, GroupsFC.CUSTOM_HISTORY_DATABASE, 0, true);
            addElement(RegisterNamesFC.DB_VAR_09, 3906, 2, U16, RW, GroupsFC.CUSTOM_HISTORY_DATABASE, 0, true);
            addElement(RegisterNamesFC.DB_VAR_10, 3907, 2, U16, RW, GroupsFC.CUSTOM_HISTORY_DATABASE, 0, true);
            addElement(RegisterNamesFC.DB_NUM_VARIABLES, 3908, 2, U16, RW, GroupsFC.CUSTOM_HISTORY_DATABASE, 0, true);
            addElement(RegisterNamesFC.DB_OLD_NEW_WAY, 3909, 2, U16, RW, GroupsFC.CUSTOM_HISTORY_DATABASE, 0, true);
            // The two temperature coefficient floats take 7283–7284, right after CALIBRATION_VALUE
            // at 7282. They are the last entries this method adds.
            addElement(RegisterNamesFC.ANALOG4_TF_COEFF, 7283, 4, FLT, RW, GroupsFC.TF_COEFF, 0, true);
            addElement(RegisterNamesFC.RTD_TF_COEFF, 7284, 4, FLT, RW, GroupsFC.TF_COEFF, 0, true);
        }
    }
}
