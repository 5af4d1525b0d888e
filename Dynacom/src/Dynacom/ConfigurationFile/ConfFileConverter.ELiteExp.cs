/*
 * Reads one binary configuration layout from the start of a stream and appends each recognised
 * setting to _stream as a StreamElement that pairs a RegisterNamesFC name with an int, double or
 * string value. The single method walks the file strictly in order: a shared first section, then
 * one of two larger middle sections chosen by comparing _fileType with two constants, then a
 * shared closing section of port, flow, MOL and PID settings. Fields with no register are still
 * read and thrown away, because the reader keeps no offsets of its own and each field's place is
 * fixed only by the sizes of everything read before it. Any exception ends the walk, stores its
 * message in errorMessage and makes the method return false.
 */
using System;
using System.IO;



namespace Dynacom.ConfigurationFile
{
    internal partial class ConfFileConverter
    {
        /// <summary>
        /// Fills _stream from the reader b and reports success as a bool; on false, errorMessage
        /// holds the reason. The caller must set _fileType before the call, since it alone picks
        /// which middle section is parsed, and b must wrap a seekable stream because the first step
        /// rewinds it. Elements are appended and never replaced: nothing here clears _stream, so a
        /// second call on the same instance adds a second full set after the first. Each
        /// StreamElement receives the value exactly as read, with no unit conversion, scaling or
        /// range check.
        /// </summary>
        private bool loadELITE_EXP(BinaryReader b)
        {
            // Every read sits inside this try, so a short, unreadable or non-seekable stream ends
            // the parse with false instead of passing an exception to the caller. ReadInt32 and
            // ReadDouble throw EndOfStreamException when fewer bytes remain than they need, and
            // that is the usual way a truncated file shows up here. Elements added before the
            // failure stay in _stream, so on false the list holds a partial set that runs from
            // US_OR_METRIC up to the last register read successfully.
            try
            {
                /*01 */
                b.BaseStream.Position = 0;
                // Rewinding to position 0 makes the parse independent of wherever the stream was
                // left, which matters if the same reader was used before this call. Setting
                // Position throws NotSupportedException on a stream that cannot seek, and the
                // catch below turns that into false. The first 4-byte int is then read and
                // dropped. Its value plays no part in this method: the branch choice further down
                // uses only _fileType, which is set outside this method.
                b.ReadInt32(); //01          
                // BinaryReader reads integers little-endian, so US_OR_METRIC comes from the 4
                // bytes at offsets 4 to 7. From here on each Add pairs a register name with the
                // value just read, and the order of the calls is the file order. Moving one line
                // changes which bytes every later register receives, not only the moved one, and
                // no exception flags the shift.
                _stream.Add(new StreamElement(RegisterNamesFC.US_OR_METRIC, b.ReadInt32())); //02
                _stream.Add(new StreamElement(RegisterNamesFC.FLOW_UNITS, b.ReadInt32())); //03
                _stream.Add(new StreamElement(RegisterNamesFC.PRESSURE_UNITS, b.ReadInt32())); //04
                // The four unit selectors from US_OR_METRIC to DP_UNITS fill offsets 4 to 19 as
                // consecutive ints. DP_UNITS ends at byte 20, where DAY_START_HOUR begins.
                _stream.Add(new StreamElement(RegisterNamesFC.DP_UNITS, b.ReadInt32())); //05

                // DAY_START_HOUR is stored as read, with no check that it lies between 0 and 23. A
                // negative or very large int in the file reaches _stream unchanged, as it does for
                // every other int register in this method.
                _stream.Add(new StreamElement(RegisterNamesFC.DAY_START_HOUR, b.ReadInt32())); //06

                // FLOWRATE_DISPLAY, FLOW_AVG_SECONDS and DISABLE_ALARMS sit at offsets 24, 28 and
                // 32. They are still in the leading run of 4-byte ints, which ends at byte 48.
                _stream.Add(new StreamElement(RegisterNamesFC.FLOWRATE_DISPLAY, b.ReadInt32())); //07
                _stream.Add(new StreamElement(RegisterNamesFC.FLOW_AVG_SECONDS, b.ReadInt32())); //08
                _stream.Add(new StreamElement(RegisterNamesFC.DISABLE_ALARMS, b.ReadInt32())); //09
                // These two ints, at offsets 36 and 40, have no register, yet they must still be
                // read. Dropping them would move ANALOG_OUT_ASSIGN onto the bytes at 36 and start
                // every double after it 8 bytes early, so all later values would be decoded from
                // the wrong place without any exception.
                b.ReadInt32();//10
                b.ReadInt32();//11
                // ANALOG_OUT_ASSIGN is the last of twelve leading ints, bytes 44 to 47. With it
                // the reader has consumed 12 × 4 = 48 bytes, and the next field switches to 8-byte
                // doubles.
                _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_OUT_ASSIGN, b.ReadInt32())); //12
                // From here the section switches to IEEE 754 doubles, read little-endian and 8
                // bytes each. BASE_TEMPERATURE therefore starts at offset 48, BASE_PRESSURE at 56
                // and ATMOSPHER_PF at 64. Reading one of these with ReadInt32 would consume only 4
                // bytes and misalign every field after it.
                _stream.Add(new StreamElement(RegisterNamesFC.BASE_TEMPERATURE, b.ReadDouble())); //13
                _stream.Add(new StreamElement(RegisterNamesFC.BASE_PRESSURE, b.ReadDouble())); //14
                _stream.Add(new StreamElement(RegisterNamesFC.ATMOSPHER_PF, b.ReadDouble())); //15
                // Skipped doubles use ReadDouble, not ReadInt32, so that exactly 8 bytes are
                // passed over. The two dropped here cover offsets 72 to 87.
                b.ReadDouble();//16
                b.ReadDouble();//17
                // ANALOG_OUT_MA4 is the sixth double, so it starts at 48 + 5 × 8 = 88. Its partner
                // ANALOG_OUT_MA20 comes four doubles later, after three dropped ones, at 48 + 9 ×
                // 8 = 120.
                _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_OUT_MA4, b.ReadDouble())); //18
                // The doubles at offsets 96, 104 and 112 are read and dropped, which keeps
                // ANALOG_OUT_MA20 at offset 120.
                b.ReadDouble();//19
                b.ReadDouble();//20
                b.ReadDouble();//21
                _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_OUT_MA20, b.ReadDouble()));//22
                // Offsets 128 to 151 hold three more dropped doubles ahead of the two CFG_7_PULSE
                // values at 152 and 160.
                b.ReadDouble();//23
                b.ReadDouble();//24
                b.ReadDouble();//25
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PULSE_1, b.ReadDouble()));//26
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PULSE_2, b.ReadDouble()));//27
                // The last dropped double, at offset 168, closes the fixed-size numeric block.
                // Twelve ints and sixteen doubles give 48 + 128 = 176 bytes consumed, so the first
                // tag string starts at offset 176.
                b.ReadDouble();//28

                // The four tags are passed to convertToString with a width of 9, the same width
                // the other tag fields in this method use. Unlike the fixed-size reads above,
                // where the next field starts now depends on how much convertToString consumes, so
                // positions past this point are counted in fields rather than bytes. The order is
                // ANALOG_OUT_TAG, then the DP, PF and TF tags, and it must match the file.
                _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_OUT_TAG, convertToString(b, 9)));//29 
                _stream.Add(new StreamElement(RegisterNamesFC.MV_DP_TAG, convertToString(b, 9)));//30 
                _stream.Add(new StreamElement(RegisterNamesFC.MV_PF_TAG, convertToString(b, 9)));//31 
                _stream.Add(new StreamElement(RegisterNamesFC.MV_TF_TAG, convertToString(b, 9)));//32 

                // After the tags the layout returns to a long run of 4-byte ints. From
                // STATUS_ASSIGN through the three dropped ints before AUX_MTR_K_FACTOR there are
                // 266 consecutive ReadInt32 calls, 1064 bytes, with no double or string among
                // them. A wrong count anywhere in this run moves AUX_MTR_K_FACTOR and the whole
                // middle section by 4 bytes per missing or extra read.
                _stream.Add(new StreamElement(RegisterNamesFC.STATUS_ASSIGN, b.ReadInt32()));//33
                _stream.Add(new StreamElement(RegisterNamesFC.STATUS2_ASSIGN, b.ReadInt32()));//34
                // The two switch assignments follow the two status assignments directly.
                // PULSE_WIDTH closes this group of five and is read as an integer, not a double.
                _stream.Add(new StreamElement(RegisterNamesFC.SWITCH1_ASSIGN, b.ReadInt32()));//35
                _stream.Add(new StreamElement(RegisterNamesFC.SWITCH2_ASSIGN, b.ReadInt32()));//36
                _stream.Add(new StreamElement(RegisterNamesFC.PULSE_WIDTH, b.ReadInt32()));//37

                // Six display assignment slots, 01 to 06, are read in ascending order. Here the
                // numbering in the register names matches the file order, which does not hold for
                // every group in this method: the calibration indexes in the middle sections are
                // read in the order 2, 3, 1, 4, 5.
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_01, b.ReadInt32()));//38
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_02, b.ReadInt32()));//39
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_03, b.ReadInt32()));//40
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_04, b.ReadInt32()));//41
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_05, b.ReadInt32()));//42
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_06, b.ReadInt32()));//43

                // The four display maximums are read as ints, not doubles, in the order DP, PF,
                // TF, FL. Each takes 4 bytes, so the first shift entry begins 16 bytes after
                // DISPLAY_MAX_VALUE_DP.
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_MAX_VALUE_DP, b.ReadInt32()));//44
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_MAX_VALUE_PF, b.ReadInt32()));//45
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_MAX_VALUE_TF, b.ReadInt32()));//46
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_MAX_VALUE_FL, b.ReadInt32()));//47

                // Forty shift entries with the 2BYTES suffix come next. Despite the suffix, each
                // one is read with ReadInt32 and takes 4 bytes in the file, so the group spans 40
                // × 4 = 160 bytes. Reading them as 16-bit values would halve that span and
                // misplace everything after it.
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_1, b.ReadInt32()));//48
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_2, b.ReadInt32()));//49
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_3, b.ReadInt32()));//50
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_4, b.ReadInt32()));//51
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_5, b.ReadInt32()));//52
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_6, b.ReadInt32()));//53
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_7, b.ReadInt32()));//54
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_8, b.ReadInt32()));//55
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_9, b.ReadInt32()));//56
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_10, b.ReadInt32()));//57
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_11, b.ReadInt32()));//58
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_12, b.ReadInt32()));//59
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_13, b.ReadInt32()));//60
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_14, b.ReadInt32()));//61
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_15, b.ReadInt32()));//62
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_16, b.ReadInt32()));//63
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_17, b.ReadInt32()));//64
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_18, b.ReadInt32()));//65
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_19, b.ReadInt32()));//66
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_20, b.ReadInt32()));//67
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_21, b.ReadInt32()));//68
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_22, b.ReadInt32()));//69
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_23, b.ReadInt32()));//70
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_24, b.ReadInt32()));//71
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_25, b.ReadInt32()));//72
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_26, b.ReadInt32()));//73
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_27, b.ReadInt32()));//74
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_28, b.ReadInt32()));//75
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_29, b.ReadInt32()));//76
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_30, b.ReadInt32()));//77
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_31, b.ReadInt32()));//78
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_32, b.ReadInt32()));//79
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_33, b.ReadInt32()));//80
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_34, b.ReadInt32()));//81
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_35, b.ReadInt32()));//82
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_36, b.ReadInt32()));//83
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_37, b.ReadInt32()));//84
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_38, b.ReadInt32()));//85
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_39, b.ReadInt32()));//86
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_40, b.ReadInt32()));//87

                // Ninety entries with the 4BYTES suffix follow the 2-byte group with no gap, again
                // one ReadInt32 each, 360 bytes in all. The count is fixed only by the number of
                // lines here, because the file carries no length field for the group; adding or
                // removing an entry moves every later field.
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_1, b.ReadInt32()));//88
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_2, b.ReadInt32()));//89
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_3, b.ReadInt32()));//90
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_4, b.ReadInt32()));//91
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_5, b.ReadInt32()));//92
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_6, b.ReadInt32()));//93
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_7, b.ReadInt32()));//94
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_8, b.ReadInt32()));//95
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_9, b.ReadInt32()));//96
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_10, b.ReadInt32()));//97
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_11, b.ReadInt32()));//98
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_12, b.ReadInt32()));//99
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_13, b.ReadInt32()));//100
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_14, b.ReadInt32()));//101
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_15, b.ReadInt32()));//102
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_16, b.ReadInt32()));//103
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_17, b.ReadInt32()));//104
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_18, b.ReadInt32()));//105
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_19, b.ReadInt32()));//106
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_20, b.ReadInt32()));//107
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_21, b.ReadInt32()));//108
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_22, b.ReadInt32()));//109
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_23, b.ReadInt32()));//110
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_24, b.ReadInt32()));//111
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_25, b.ReadInt32()));//112
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_26, b.ReadInt32()));//113
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_27, b.ReadInt32()));//114
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_28, b.ReadInt32()));//115
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_29, b.ReadInt32()));//116
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_30, b.ReadInt32()));//117
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_31, b.ReadInt32()));//118
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_32, b.ReadInt32()));//119
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_33, b.ReadInt32()));//120
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_34, b.ReadInt32()));//121
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_35, b.ReadInt32()));//122
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_36, b.ReadInt32()));//123
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_37, b.ReadInt32()));//124
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_38, b.ReadInt32()));//125
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_39, b.ReadInt32()));//126
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_40, b.ReadInt32()));//127
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_41, b.ReadInt32()));//128
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_42, b.ReadInt32()));//129
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_43, b.ReadInt32()));//130
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_44, b.ReadInt32()));//131
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_45, b.ReadInt32()));//132
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_46, b.ReadInt32()));//133
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_47, b.ReadInt32()));//134
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_48, b.ReadInt32()));//135
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_49, b.ReadInt32()));//136
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_50, b.ReadInt32()));//137
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_51, b.ReadInt32()));//138
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_52, b.ReadInt32()));//139
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_53, b.ReadInt32()));//140
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_54, b.ReadInt32()));//141
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_55, b.ReadInt32()));//142
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_56, b.ReadInt32()));//143
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_57, b.ReadInt32()));//144
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_58, b.ReadInt32()));//145
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_59, b.ReadInt32()));//146
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_60, b.ReadInt32()));//147
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_61, b.ReadInt32()));//148
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_62, b.ReadInt32()));//149
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_63, b.ReadInt32()));//150
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_64, b.ReadInt32()));//151
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_65, b.ReadInt32()));//152
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_66, b.ReadInt32()));//153
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_67, b.ReadInt32()));//154
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_68, b.ReadInt32()));//155
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_69, b.ReadInt32()));//156
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_70, b.ReadInt32()));//157
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_71, b.ReadInt32()));//158
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_72, b.ReadInt32()));//159
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_73, b.ReadInt32()));//160
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_74, b.ReadInt32()));//161
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_75, b.ReadInt32()));//162
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_76, b.ReadInt32()));//163
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_77, b.ReadInt32()));//164
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_78, b.ReadInt32()));//165
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_79, b.ReadInt32()));//166
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_80, b.ReadInt32()));//167
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_81, b.ReadInt32()));//168
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_82, b.ReadInt32()));//169
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_83, b.ReadInt32()));//170
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_84, b.ReadInt32()));//171
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_85, b.ReadInt32()));//172
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_86, b.ReadInt32()));//173
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_87, b.ReadInt32()));//174
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_88, b.ReadInt32()));//175
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_89, b.ReadInt32()));//176
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_90, b.ReadInt32()));//177

                // One hundred entries with the FLOATING_POINT suffix are also read with ReadInt32,
                // not ReadDouble, so each is a 4-byte integer in the file, 400 bytes for the
                // group. Together the three shift groups take 40 + 90 + 100 = 230 ints, 920 bytes.
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_1, b.ReadInt32()));//178
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_2, b.ReadInt32()));//179
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_3, b.ReadInt32()));//180
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_4, b.ReadInt32()));//181
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_5, b.ReadInt32()));//182
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_6, b.ReadInt32()));//183
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_7, b.ReadInt32()));//184
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_8, b.ReadInt32()));//185
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_9, b.ReadInt32()));//186
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_10, b.ReadInt32()));//187
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_11, b.ReadInt32()));//188
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_12, b.ReadInt32()));//189
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_13, b.ReadInt32()));//190
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_14, b.ReadInt32()));//191
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_15, b.ReadInt32()));//192
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_16, b.ReadInt32()));//193
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_17, b.ReadInt32()));//194
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_18, b.ReadInt32()));//195
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_19, b.ReadInt32()));//196
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_20, b.ReadInt32()));//197
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_21, b.ReadInt32()));//198
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_22, b.ReadInt32()));//199
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_23, b.ReadInt32()));//200
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_24, b.ReadInt32()));//201
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_25, b.ReadInt32()));//202
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_26, b.ReadInt32()));//203
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_27, b.ReadInt32()));//204
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_28, b.ReadInt32()));//205
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_29, b.ReadInt32()));//206
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_30, b.ReadInt32()));//207
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_31, b.ReadInt32()));//208
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_32, b.ReadInt32()));//209
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_33, b.ReadInt32()));//210
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_34, b.ReadInt32()));//210
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_35, b.ReadInt32()));//211
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_36, b.ReadInt32()));//212
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_37, b.ReadInt32()));//213
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_38, b.ReadInt32()));//214
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_39, b.ReadInt32()));//215
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_40, b.ReadInt32()));//216
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_41, b.ReadInt32()));//217
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_42, b.ReadInt32()));//218
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_43, b.ReadInt32()));//219
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_44, b.ReadInt32()));//220
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_45, b.ReadInt32()));//221
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_46, b.ReadInt32()));//222
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_47, b.ReadInt32()));//222
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_48, b.ReadInt32()));//224
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_49, b.ReadInt32()));//225
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_50, b.ReadInt32()));//226
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_51, b.ReadInt32()));//227
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_52, b.ReadInt32()));//228
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_53, b.ReadInt32()));//229
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_54, b.ReadInt32()));//230
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_55, b.ReadInt32()));//231
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_56, b.ReadInt32()));//232
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_57, b.ReadInt32()));//233
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_58, b.ReadInt32()));//234
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_59, b.ReadInt32()));//235
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_60, b.ReadInt32()));//236
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_61, b.ReadInt32()));//237
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_62, b.ReadInt32()));//238
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_63, b.ReadInt32()));//239
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_64, b.ReadInt32()));//240
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_65, b.ReadInt32()));//241
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_66, b.ReadInt32()));//242
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_67, b.ReadInt32()));//243
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_68, b.ReadInt32()));//244
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_69, b.ReadInt32()));//245
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_70, b.ReadInt32()));//246
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_71, b.ReadInt32()));//247
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_72, b.ReadInt32()));//248
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_73, b.ReadInt32()));//249
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_74, b.ReadInt32()));//250
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_75, b.ReadInt32()));//251
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_76, b.ReadInt32()));//252
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_77, b.ReadInt32()));//253
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_78, b.ReadInt32()));//254
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_79, b.ReadInt32()));//255
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_80, b.ReadInt32()));//256
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_81, b.ReadInt32()));//257
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_82, b.ReadInt32()));//258
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_83, b.ReadInt32()));//259
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_84, b.ReadInt32()));//260
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_85, b.ReadInt32()));//261
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_86, b.ReadInt32()));//262
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_87, b.ReadInt32()));//263
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_88, b.ReadInt32()));//264
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_89, b.ReadInt32()));//265
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_90, b.ReadInt32()));//266
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_91, b.ReadInt32()));//267
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_92, b.ReadInt32()));//268
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_93, b.ReadInt32()));//269
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_94, b.ReadInt32()));//270
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_95, b.ReadInt32()));//271
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_96, b.ReadInt32()));//272
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_97, b.ReadInt32()));//273
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_98, b.ReadInt32()));//274
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_99, b.ReadInt32()));//275
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_100, b.ReadInt32()));//276

                // Twelve text screen selections numbered 00 to 11 follow. This is the only group
                // in the first section numbered from 00, so it holds 12 entries, not 11.
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_00, b.ReadInt32()));  //277
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_01, b.ReadInt32()));  //278
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_02, b.ReadInt32()));  //279
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_03, b.ReadInt32()));  //280
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_04, b.ReadInt32()));  //281
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_05, b.ReadInt32()));  //282
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_06, b.ReadInt32()));  //283
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_07, b.ReadInt32()));  //284
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_08, b.ReadInt32()));  //285
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_09, b.ReadInt32()));  //286
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_10, b.ReadInt32()));  //287
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_11, b.ReadInt32()));  //288

                // Six graphic screen selections, 01 to 06, end the run of registered ints. All are
                // stored as read, with no check of their range.
                _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_01, b.ReadInt32()));  //289
                _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_02, b.ReadInt32()));  //290
                _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_03, b.ReadInt32()));  //291
                _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_04, b.ReadInt32()));  //292
                _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_05, b.ReadInt32()));  //293
                _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_06, b.ReadInt32()));  //294

                // Three ints are read and dropped, then the double for AUX_MTR_K_FACTOR, then one
                // more dropped int. The mix of 12 + 8 + 4 bytes must stay exactly as it is:
                // reading the factor with ReadInt32 would leave the reader 4 bytes behind at the
                // start of the middle section.
                b.ReadInt32();//295
                b.ReadInt32();//296
                b.ReadInt32();//297
                // AUX_MTR_K_FACTOR is the only double after the tag strings in this section. It
                // sits between integer fields, so its 8 bytes start right after the three dropped
                // ints.
                _stream.Add(new StreamElement(RegisterNamesFC.AUX_MTR_K_FACTOR, b.ReadDouble()));//298
                // This int ends the part read for every file. What follows depends on _fileType.
                // One of the two constants below selects a middle section. If _fileType equals
                // neither, both blocks are skipped and the port settings are read from the bytes
                // that come straight after this int.
                b.ReadInt32();//299
                /*end 01*/

                /*02 */
                if (_fileType == 2863311530)  // ---- FST 2863311530
                {
                    // This block runs only for the first of the two _fileType constants. It starts
                    // with thirty boolean statements, each passed to convertToString with width 12
                    // and stored in order under BOOLEAN_STATEMENT_1 to 30. Counting each
                    // convertToString call as one field, the block then reads 2000 ints, 2000
                    // doubles, 100 fields of width 9, 100 raw 13-byte entries, 100 fields of width
                    // 17 and 100 of width 21, whether each one is registered or skipped.
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_1, convertToString(b, 12))); //180
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_2, convertToString(b, 12))); //181
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_3, convertToString(b, 12))); //182
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_4, convertToString(b, 12))); //183
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_5, convertToString(b, 12))); //184
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_6, convertToString(b, 12))); //185
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_7, convertToString(b, 12))); //186
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_8, convertToString(b, 12))); //187
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_9, convertToString(b, 12))); //188
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_10, convertToString(b, 12)));//189
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_11, convertToString(b, 12)));//190
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_12, convertToString(b, 12)));//191
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_13, convertToString(b, 12)));//192
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_14, convertToString(b, 12)));//193
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_15, convertToString(b, 12)));//194
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_16, convertToString(b, 12)));//195
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_17, convertToString(b, 12)));//196
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_18, convertToString(b, 12)));//197
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_19, convertToString(b, 12)));//198
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_20, convertToString(b, 12)));//199
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_21, convertToString(b, 12)));//200
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_22, convertToString(b, 12)));//201
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_23, convertToString(b, 12)));//202
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_24, convertToString(b, 12)));//203
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_25, convertToString(b, 12)));//204
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_26, convertToString(b, 12)));//205
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_27, convertToString(b, 12)));//206
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_28, convertToString(b, 12)));//207
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_29, convertToString(b, 12)));//208
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_30, convertToString(b, 12)));//209

                    // A hundred ints are read and dropped before the first registered int of this
                    // block: five single reads, a loop of five, one more read, a loop of nine,
                    // twelve single reads and a loop of sixty-eight. The split into singles and
                    // loops has no effect on what is read. Only the total matters, 100 × 4 = 400
                    // bytes, which puts UNIT_ID exactly 400 bytes after the boolean statements.
                    b.ReadInt32();   //210
                    b.ReadInt32();   //211
                    b.ReadInt32();   //212
                    b.ReadInt32();   //213
                    b.ReadInt32();   //214

                    // The loop counter only counts; each pass reads one int and drops it, the same
                    // as five single ReadInt32 calls.
                    for (int i = 0; i < 5; i++)
                    {
                        b.ReadInt32();  //215 - 219 
                    }

                    b.ReadInt32();  //220
                    // Nine passes drop 36 bytes. Together with the single reads before it, 20 of
                    // the 100 leading ints are gone at this point.
                    for (int i = 0; i < 9; i++)
                    {
                        b.ReadInt32();  //221 - 229 
                    }

                    // Twelve single reads drop 48 bytes. Replacing them with a loop would read
                    // exactly the same bytes.
                    b.ReadInt32();//230
                    b.ReadInt32();//231
                    b.ReadInt32();//232
                    b.ReadInt32();//233
                    b.ReadInt32();//234
                    b.ReadInt32();//235
                    b.ReadInt32();//236
                    b.ReadInt32();//237
                    b.ReadInt32();//238
                    b.ReadInt32();//239
                    b.ReadInt32();//240
                    b.ReadInt32();//241

                    // Sixty-eight ints, 272 bytes, are dropped in one loop. Changing this count
                    // moves UNIT_ID and every register after it in this block by 4 bytes per unit.
                    for (int i = 0; i < 68; i++)
                    {
                        b.ReadInt32();  //242 - 309 
                    }

                    // From UNIT_ID onward, sixty-nine consecutive ints are all registered, running
                    // to the one just before the two dropped ints near the end of this run. Each
                    // is stored as read; DISPLAY_CONTRAST, for instance, is not clamped to any
                    // range.
                    _stream.Add(new StreamElement(RegisterNamesFC.UNIT_ID, b.ReadInt32()));//310
                    _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_CONTRAST, b.ReadInt32()));//311
                    _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_DELAY, b.ReadInt32()));//312
                    _stream.Add(new StreamElement(RegisterNamesFC.MV_DP_FC, b.ReadInt32()));//313
                    _stream.Add(new StreamElement(RegisterNamesFC.MV_PF_FC, b.ReadInt32()));//314
                    _stream.Add(new StreamElement(RegisterNamesFC.MV_TF_FC, b.ReadInt32()));//315
                    // FLOATING_POINT_BYTES and SENDING_SEQUENCE are stored as plain ints. Nothing
                    // in this method uses them to change how later doubles are decoded; those
                    // always use BinaryReader's fixed little-endian format.
                    _stream.Add(new StreamElement(RegisterNamesFC.FLOATING_POINT_BYTES, b.ReadInt32()));//316
                    _stream.Add(new StreamElement(RegisterNamesFC.SENDING_SEQUENCE, b.ReadInt32()));//317
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_FAIL_CODE, b.ReadInt32()));//318
                    _stream.Add(new StreamElement(RegisterNamesFC.USE_SLOW_PULSE, b.ReadInt32()));//319
                    _stream.Add(new StreamElement(RegisterNamesFC.SLOW_PULSE_CUTOFF, b.ReadInt32()));//320
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_FAIL_CODE, b.ReadInt32()));//321
                    // DP_ASSIGN, TF_ASSIGN and the first two spare assignments come before
                    // PF_ASSIGN, with PID_PRESSURE_BASE between them. The file order, not the
                    // order the names suggest, decides which int each register gets.
                    _stream.Add(new StreamElement(RegisterNamesFC.DP_ASSIGN, b.ReadInt32()));//322
                    _stream.Add(new StreamElement(RegisterNamesFC.TF_ASSIGN, b.ReadInt32()));//323
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE1_ASSIGN, b.ReadInt32()));//324
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE2_ASSIGN, b.ReadInt32()));//325
                    _stream.Add(new StreamElement(RegisterNamesFC.PID_PRESSURE_BASE, b.ReadInt32()));//326
                    _stream.Add(new StreamElement(RegisterNamesFC.PF_ASSIGN, b.ReadInt32()));//327
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE3_ASSIGN, b.ReadInt32()));//328
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE4_ASSIGN, b.ReadInt32()));//329
                    // RTD_OR_ANALOG_IN, PID_FLOW_INPUT and the mode registers for analog inputs 3
                    // to 6 and analog output 1 follow. This run has no mode register for inputs 1
                    // and 2.
                    _stream.Add(new StreamElement(RegisterNamesFC.RTD_OR_ANALOG_IN, b.ReadInt32()));//330
                    _stream.Add(new StreamElement(RegisterNamesFC.PID_FLOW_INPUT, b.ReadInt32()));//331
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_MODE, b.ReadInt32()));//332
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_MODE, b.ReadInt32()));//333
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_MODE, b.ReadInt32()));//334
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_MODE, b.ReadInt32()));//335
                    _stream.Add(new StreamElement(RegisterNamesFC.AO_1_MODE, b.ReadInt32()));//336
                    // Three frequency input selectors, DISPLAY_UNITS and a bounce register end the
                    // first group of registered ints. The bounce register is the thirty-second
                    // value after UNIT_ID.
                    _stream.Add(new StreamElement(RegisterNamesFC.AGA7_FREQ_IO, b.ReadInt32()));//337
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX1_FREQ_IO, b.ReadInt32()));//338
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX2_FREQ_IO, b.ReadInt32()));//339
                    _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_UNITS, b.ReadInt32()));//340
                    _stream.Add(new StreamElement(RegisterNamesFC.AGA7_BOUNCE, b.ReadInt32()));//341

                    // The calibration indexes are read in the order RTD, input 2, input 3, input
                    // 1, input 4, input 5, then the three multivariable indexes, BSW_ASSIGN and
                    // input 6. Sorting these lines by input number would give each register
                    // another input's value with no error raised, so the order must follow the
                    // file, not the names.
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_RTD, b.ReadInt32()));//342
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_2, b.ReadInt32()));//343
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_3, b.ReadInt32()));//344
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_1, b.ReadInt32()));//345
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_4, b.ReadInt32()));//346
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_5, b.ReadInt32()));//347
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_DP_CALIBRATION_INDEX, b.ReadInt32()));//348
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_PF_CALIBRATION_INDEX, b.ReadInt32()));//349
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_TF_CALIBRATION_INDEX, b.ReadInt32()));//350
                    _stream.Add(new StreamElement(RegisterNamesFC.BSW_ASSIGN, b.ReadInt32()));//351
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_6, b.ReadInt32()));//352
                    // Four ints hold the forward and back month and day, followed by the daylight
                    // enable flag. They are stored as read, so a month of 0 or 13 reaches _stream
                    // unchanged.
                    _stream.Add(new StreamElement(RegisterNamesFC.FWD_MONTH, b.ReadInt32()));//353
                    _stream.Add(new StreamElement(RegisterNamesFC.FWD_DAY, b.ReadInt32()));//354
                    _stream.Add(new StreamElement(RegisterNamesFC.BACK_MONTH, b.ReadInt32()));//355
                    _stream.Add(new StreamElement(RegisterNamesFC.BACK_DAY, b.ReadInt32()));//356
                    _stream.Add(new StreamElement(RegisterNamesFC.DAYLIGHT_ENABLE, b.ReadInt32()));//357

                    // All ten DB_VAR slots are always read, followed by DB_NUM_VARIABLES. The
                    // count is stored as a register but does not control how many slots are read.
                    // With a count of 3, all ten slots are still consumed, so the next field is
                    // always DB_OLD_NEW_WAY.
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_01, b.ReadInt32()));//358
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_02, b.ReadInt32()));//359
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_03, b.ReadInt32()));//360
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_04, b.ReadInt32()));//361
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_05, b.ReadInt32()));//362
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_06, b.ReadInt32()));//363
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_07, b.ReadInt32()));//364
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_08, b.ReadInt32()));//365
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_09, b.ReadInt32()));//366
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_10, b.ReadInt32()));//367
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_NUM_VARIABLES, b.ReadInt32()));//368

                    // DB_OLD_NEW_WAY is also stored and not consulted. No later read in this block
                    // depends on its value.
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_OLD_NEW_WAY, b.ReadInt32()));//369

                    // One enable flag sits between the database settings and the fail codes. It is
                    // a 4-byte int like its neighbours.
                    _stream.Add(new StreamElement(RegisterNamesFC.BLUETOOTH_ENBL, b.ReadInt32()));//370

                    // Fail codes for inputs 2 to 6 are stored here. The RTD code was read earlier
                    // in this run, right after SENDING_SEQUENCE, and the input 1 code right before
                    // DP_ASSIGN.
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_FAIL_CODE, b.ReadInt32()));//371
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_FAIL_CODE, b.ReadInt32()));//372
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_FAIL_CODE, b.ReadInt32()));//373
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_FAIL_CODE, b.ReadInt32()));//374

                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_FAIL_CODE, b.ReadInt32()));//375

                    // GAS_OR_LIQUID is stored as a plain int and does not change the layout. Gas
                    // and liquid files go through the same sequence of reads.
                    _stream.Add(new StreamElement(RegisterNamesFC.GAS_OR_LIQUID, b.ReadInt32()));//376

                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_OUTPUT, b.ReadInt32()));//377

                    // This is the last of the sixty-nine registered ints. The registered run ends
                    // 69 × 4 = 276 bytes after UNIT_ID began.
                    _stream.Add(new StreamElement(RegisterNamesFC.ROSEMOUNT_3095, b.ReadInt32()));//378

                    // Two ints follow that have no register. They end the fixed run of 171 ints:
                    // the 100 dropped at the start, the 69 registered and these 2.
                    b.ReadInt32();//379
                    b.ReadInt32();//380


                    // The two loops drop 829 and 1000 ints, 1829 × 4 = 7316 bytes, which brings
                    // this block's int count to exactly 2000. Two loops read the same bytes as one
                    // loop of 1829. The other file type's block drops 1829 and 2000 here, which is
                    // the first place the two layouts differ in size.
                    for (int i = 0; i < 829; i++)
                    {
                        b.ReadInt32(); //381 - 1209
                    }
                    for (int i = 0; i < 1000; i++)
                    {
                        b.ReadInt32();  //1210 - 2209 
                    }
                    // A hundred doubles, 800 bytes, are dropped before HEAT_VALUE. Using
                    // ReadDouble keeps the 8-byte stride; ReadInt32 here would leave the reader
                    // 400 bytes short.
                    for (int i = 0; i < 100; i++)
                    {
                        b.ReadDouble();  //2210 - 2409
                    }

                    // The registered doubles resume with HEAT_VALUE, DP_P_RATIO, MASS_OF_AIR and
                    // the constants A, B, E and F. HEAT_VALUE is the 101st double of this block,
                    // so it starts 800 bytes into the block's double area.
                    _stream.Add(new StreamElement(RegisterNamesFC.HEAT_VALUE, b.ReadDouble())); //2310
                    _stream.Add(new StreamElement(RegisterNamesFC.DP_P_RATIO, b.ReadDouble())); //2311
                    _stream.Add(new StreamElement(RegisterNamesFC.MASS_OF_AIR, b.ReadDouble())); //2312
                    _stream.Add(new StreamElement(RegisterNamesFC.A_CONSTANT, b.ReadDouble())); //2313
                    _stream.Add(new StreamElement(RegisterNamesFC.B_CONSTANT, b.ReadDouble())); //2314
                    _stream.Add(new StreamElement(RegisterNamesFC.E_CONSTANT, b.ReadDouble())); //2315
                    _stream.Add(new StreamElement(RegisterNamesFC.F_CONSTANT, b.ReadDouble())); //2316

                    // SLOTTED_FPV and the flowing and base densities follow the constants with no
                    // gap. They are the 108th to 110th doubles of the block.
                    _stream.Add(new StreamElement(RegisterNamesFC.SLOTTED_FPV, b.ReadDouble())); //2317
                    _stream.Add(new StreamElement(RegisterNamesFC.FLOWING_DENSITY, b.ReadDouble())); //2318
                    _stream.Add(new StreamElement(RegisterNamesFC.BASE_DENSITY, b.ReadDouble())); //2319

                    // The five M1_ values take doubles 111 to 115, in the order manometer,
                    // location, FRA, K and thermal value given by their names.
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_MANOM, b.ReadDouble())); //2320
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_LOCAT, b.ReadDouble())); //2321 
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_FRA, b.ReadDouble())); //2322 
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_K, b.ReadDouble())); //2323 
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_THERM, b.ReadDouble())); //2324

                    // Analog input 1 has five doubles in the order 4MA, 20MA, low, high and
                    // maintains. Inputs 2 to 6 use the same five-field order further on, after the
                    // cone values, so input 1's group stands apart from theirs.
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_4MA, b.ReadDouble()));//2325
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_20MA, b.ReadDouble()));//2326
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_LO, b.ReadDouble()));//2327
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_HI, b.ReadDouble()));//2328
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_MAINTAINS, b.ReadDouble()));//2329 
                    // The multivariable ranges come in triples of low, high and maintain for DP,
                    // PF and TF, nine doubles in all. The last one is the 129th double of the
                    // block.
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_DP_LO, b.ReadDouble()));//2330
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_DP_HI, b.ReadDouble()));//2331
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_DP_MAINT, b.ReadDouble()));//2332
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_PF_LO, b.ReadDouble()));//2333
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_PF_HI, b.ReadDouble()));//2334
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_PF_MAINT, b.ReadDouble()));//2335
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_TF_LO, b.ReadDouble()));//2336
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_TF_HI, b.ReadDouble()));//2337
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_TF_MAINT, b.ReadDouble()));//2338

                    // A loop with one pass reads one double and drops it. It behaves exactly like
                    // a single ReadDouble call and leaves the RTD range starting at the 131st
                    // double.
                    for (int i = 0; i < 1; i++)
                    {
                        b.ReadDouble();  //2339 
                    }
                    // The RTD input has only low, high and maintains, without the 4MA and 20MA
                    // pair that the analog inputs carry.
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_LO, b.ReadDouble()));//2340
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_HI, b.ReadDouble()));//2341
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_MAINTAINS, b.ReadDouble()));//2342

                    // AUX_2_K_FACTOR is a single registered double, the 134th of the block.
                    // Eighteen dropped doubles follow it: a loop of two, ten single reads and a
                    // loop of six.
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_2_K_FACTOR, b.ReadDouble()));//2343

                    for (int i = 0; i < 2; i++)
                    {
                        b.ReadDouble();  //2344 - 2345 
                    }

                    // These ten single reads and the loop of six below drop 16 × 8 = 128 bytes.
                    // They must stay ReadDouble so that AUX_ORIFICE_01 lands on the 153rd double.
                    b.ReadDouble();//2346
                    b.ReadDouble();//2347
                    b.ReadDouble();//2348
                    b.ReadDouble();//2349
                    b.ReadDouble();//2350
                    b.ReadDouble();//2351
                    b.ReadDouble();//2352
                    b.ReadDouble();//2353
                    b.ReadDouble();//2354
                    b.ReadDouble();//2355


                    for (int i = 0; i < 6; i++)
                    {
                        b.ReadDouble(); //2358 - 2363
                    }

                    // Six auxiliary orifice values are doubles 153 to 158. The threshold and
                    // linear groups that follow keep the same size, six doubles or 48 bytes each.
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_01, b.ReadDouble()));//2364
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_02, b.ReadDouble()));//2365
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_03, b.ReadDouble()));//2366
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_04, b.ReadDouble()));//2367
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_05, b.ReadDouble()));//2368
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_06, b.ReadDouble()));//2369

                    // All six threshold values come before all six linear factors, so threshold n
                    // and linear factor n are six doubles apart, not next to each other. The
                    // closing section stores its own THRESHOLD and LINEARFAC values interleaved,
                    // so the two layouts pair their values differently.
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_1, b.ReadDouble()));//2370
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_2, b.ReadDouble()));//2371
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_3, b.ReadDouble()));//2372
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_4, b.ReadDouble()));//2373
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_5, b.ReadDouble()));//2374
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_6, b.ReadDouble()));//2375

                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_1, b.ReadDouble()));//2376
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_2, b.ReadDouble()));//2377
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_3, b.ReadDouble()));//2378
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_4, b.ReadDouble()));//2379
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_5, b.ReadDouble()));//2380
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_6, b.ReadDouble()));//2381

                    // Inputs 2 to 6 each take five doubles in the same order as input 1: 4MA,
                    // 20MA, low, high, maintains. The five groups are 25 doubles and end at the
                    // 195th double of the block.
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_4MA, b.ReadDouble()));//2382
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_20MA, b.ReadDouble()));//2383
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_LO, b.ReadDouble()));//2384
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_HI, b.ReadDouble()));//2385
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_MAINTAINS, b.ReadDouble()));//2386

                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_4MA, b.ReadDouble()));//2387
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_20MA, b.ReadDouble()));//2388
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_LO, b.ReadDouble()));//2389
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_HI, b.ReadDouble()));//2390
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_MAINTAINS, b.ReadDouble()));//2391

                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_4MA, b.ReadDouble()));//2392
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_20MA, b.ReadDouble()));//2393
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_LO, b.ReadDouble()));//2394
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_HI, b.ReadDouble()));//2395
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_MAINTAINS, b.ReadDouble()));//2396

                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_4MA, b.ReadDouble()));//2397
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_20MA, b.ReadDouble()));//2398
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_LO, b.ReadDouble()));//2399
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_HI, b.ReadDouble()));//2400
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_MAINTAINS, b.ReadDouble()));//2401

                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_4MA, b.ReadDouble()));//2402
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_20MA, b.ReadDouble()));//2403
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_LO, b.ReadDouble()));//2404
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_HI, b.ReadDouble()));//2405
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_MAINTAINS, b.ReadDouble()));//2406

                    // The 1805 dropped doubles bring the block's double count to exactly 2000, or
                    // 16000 bytes. The other file type drops 2805 here, 8000 bytes more, on top of
                    // the 8000 extra bytes of ints it dropped earlier.
                    for (int i = 0; i < 1805; i++)
                    {
                        b.ReadDouble();  //2407 - 4211 
                    }
                    // Two 9-byte entries are skipped with ReadBytes. Unlike ReadInt32 and
                    // ReadDouble, ReadBytes does not throw at the end of the stream; it returns a
                    // shorter array. A file that is cut off inside this string area therefore does
                    // not fail at these skips.
                    for (int i = 0; i < 2; i++)
                    {
                        b.ReadBytes(9);  //4212 
                    }

                    // The seven analog tags are read in the order input 1, 2, 3, RTD, 4, 5, 6,
                    // each with width 9. The RTD tag sits between inputs 3 and 4, unlike the
                    // calibration indexes, where the RTD comes first.
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_TAG, convertToString(b, 9)));  //4213 
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_TAG, convertToString(b, 9)));  //4214 
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_TAG, convertToString(b, 9)));  //4215 
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_TAG, convertToString(b, 9)));  //4216 
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_TAG, convertToString(b, 9)));  //4217 
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_TAG, convertToString(b, 9)));  //4218 
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_TAG, convertToString(b, 9)));  //4219 

                    // Thirty-four 9-byte entries are skipped between the analog tags and the
                    // program variable tags. Each skip is a raw ReadBytes, so its width must equal
                    // the width convertToString gets for the neighbouring fields, or the two kinds
                    // of entry fall out of step.
                    for (int i = 0; i < 34; i++)
                    {
                        b.ReadBytes(9);  //4219 - 4265
                    }

                    // Twenty-three program variable tags follow, each with width 9, in ascending
                    // order from 1 to 23.
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_1, convertToString(b, 9)));//4275
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_2, convertToString(b, 9)));//4276
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_3, convertToString(b, 9)));//4277
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_4, convertToString(b, 9)));//4278
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_5, convertToString(b, 9)));//4279
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_6, convertToString(b, 9)));//4280
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_7, convertToString(b, 9)));//4281
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_8, convertToString(b, 9)));//4282
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_9, convertToString(b, 9)));//4283
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_10, convertToString(b, 9)));//4284
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_11, convertToString(b, 9)));//4285
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_12, convertToString(b, 9)));//4286
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_13, convertToString(b, 9)));//4287
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_14, convertToString(b, 9)));//4288
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_15, convertToString(b, 9)));//4289
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_16, convertToString(b, 9)));//4290
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_17, convertToString(b, 9)));//4291
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_18, convertToString(b, 9)));//4292
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_19, convertToString(b, 9)));//4293
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_20, convertToString(b, 9)));//4294
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_21, convertToString(b, 9)));//4295
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_22, convertToString(b, 9)));//4296
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_23, convertToString(b, 9)));//4297

                    // Another 34 nine-byte entries are skipped, which makes 100 entries of this
                    // width in this block: 2 + 7 + 34 + 23 + 34. The other file type skips 234
                    // here, for 300 in total.
                    for (int i = 0; i < 34; i++)
                    {
                        b.ReadBytes(9);  //4298 - 4344
                    }

                    // One hundred 13-byte entries are skipped with ReadBytes. No register in this
                    // method comes from this area, and 13 is the only width used for it, so
                    // changing that width moves every statement, name and port setting after it by
                    // the difference times 100.
                    for (int i = 0; i < 100; i++)
                    {
                        b.ReadBytes(13);  //4345 - 4444
                    }

                    // Sixty-nine program variable statements are read with width 17, numbered 1 to
                    // 69 in file order. With the 31 skipped below they make 100 entries of this
                    // width.
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_1, convertToString(b, 17))); //2.461
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_2, convertToString(b, 17))); //2.462
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_3, convertToString(b, 17))); //2.463
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_4, convertToString(b, 17))); //2.464
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_5, convertToString(b, 17))); //2.465
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_6, convertToString(b, 17))); //2.466
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_7, convertToString(b, 17))); //2.467
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_8, convertToString(b, 17))); //2.468
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_9, convertToString(b, 17))); //2.469
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_10, convertToString(b, 17))); //2.470

                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_11, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_12, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_13, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_14, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_15, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_16, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_17, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_18, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_19, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_20, convertToString(b, 17))); //2.471

                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_21, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_22, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_23, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_24, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_25, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_26, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_27, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_28, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_29, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_30, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_31, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_32, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_33, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_34, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_35, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_36, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_37, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_38, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_39, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_40, convertToString(b, 17))); //2.471

                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_41, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_42, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_43, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_44, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_45, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_46, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_47, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_48, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_49, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_50, convertToString(b, 17))); //2.471

                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_51, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_52, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_53, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_54, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_55, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_56, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_57, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_58, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_59, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_60, convertToString(b, 17))); //2.471

                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_61, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_62, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_63, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_64, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_65, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_66, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_67, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_68, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_69, convertToString(b, 17))); //2.471

                    // Thirty-one 17-byte entries finish the statement area, 69 + 31 = 100.
                    for (int i = 0; i < 31; i++)
                    {
                        b.ReadBytes(17);  //4514 - 4544
                    }

                    // The first 21-byte entry is dropped, so COMPANY_NAME and METER_LOCATION are
                    // the second and third entries of this width. Each is given width 21.
                    b.ReadBytes(21);//4545
                    _stream.Add(new StreamElement(RegisterNamesFC.COMPANY_NAME, convertToString(b, 21)));//4546
                    _stream.Add(new StreamElement(RegisterNamesFC.METER_LOCATION, convertToString(b, 21)));//4547

                    // Ninety-seven more 21-byte entries end the block, 1 + 2 + 97 = 100 in all.
                    // The reader then stands at the start of the closing section.
                    for (int i = 0; i < 97; i++)
                    {
                        b.ReadBytes(21);  //4548 - 4644
                    }
                }
                /*end 02 */

                /*03 */
                if (_fileType == 2863311521)  // ---- FST 2863311521
                {
                    // This block runs only for the second _fileType constant. It registers the
                    // same names in the same order as the block above, and only the skip counts
                    // differ. After its thirty width-12 boolean statements it reads 4000 ints,
                    // 3000 doubles, 300 width-9 fields, 300 raw 13-byte entries, 600 width-17
                    // fields and 300 width-21 fields, counting each convertToString call as one
                    // field.
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_1, convertToString(b, 12))); //180
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_2, convertToString(b, 12))); //181
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_3, convertToString(b, 12))); //182
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_4, convertToString(b, 12))); //183
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_5, convertToString(b, 12))); //184
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_6, convertToString(b, 12))); //185
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_7, convertToString(b, 12))); //186
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_8, convertToString(b, 12))); //187
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_9, convertToString(b, 12))); //188
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_10, convertToString(b, 12)));//189
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_11, convertToString(b, 12)));//190
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_12, convertToString(b, 12)));//191
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_13, convertToString(b, 12)));//192
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_14, convertToString(b, 12)));//193
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_15, convertToString(b, 12)));//194
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_16, convertToString(b, 12)));//195
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_17, convertToString(b, 12)));//196
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_18, convertToString(b, 12)));//197
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_19, convertToString(b, 12)));//198
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_20, convertToString(b, 12)));//199
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_21, convertToString(b, 12)));//200
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_22, convertToString(b, 12)));//201
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_23, convertToString(b, 12)));//202
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_24, convertToString(b, 12)));//203
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_25, convertToString(b, 12)));//204
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_26, convertToString(b, 12)));//205
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_27, convertToString(b, 12)));//206
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_28, convertToString(b, 12)));//207
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_29, convertToString(b, 12)));//208
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_30, convertToString(b, 12)));//209

                    // The first hundred ints after the boolean statements are dropped exactly as
                    // in the other block, so UNIT_ID is again 400 bytes past the statements. The
                    // two blocks only begin to differ after the registered ints.
                    b.ReadInt32();   //210
                    b.ReadInt32();   //211
                    b.ReadInt32();   //212
                    b.ReadInt32();   //213
                    b.ReadInt32();   //214

                    for (int i = 0; i < 5; i++)
                    {
                        b.ReadInt32();  //215 - 219 
                    }

                    b.ReadInt32();  //220
                    for (int i = 0; i < 9; i++)
                    {
                        b.ReadInt32();  //221 - 229 
                    }

                    b.ReadInt32();//230
                    b.ReadInt32();//231
                    b.ReadInt32();//232
                    b.ReadInt32();//233
                    b.ReadInt32();//234
                    b.ReadInt32();//235
                    b.ReadInt32();//236
                    b.ReadInt32();//237
                    b.ReadInt32();//238
                    b.ReadInt32();//239
                    b.ReadInt32();//240
                    b.ReadInt32();//241

                    for (int i = 0; i < 68; i++)
                    {
                        b.ReadInt32();  //242 - 309 
                    }

                    // The sixty-nine registered ints from UNIT_ID onward match the other block one
                    // for one. Everything read before them is also identical, so these registers
                    // sit at the same place in both file types.
                    _stream.Add(new StreamElement(RegisterNamesFC.UNIT_ID, b.ReadInt32()));//310
                    _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_CONTRAST, b.ReadInt32()));//311
                    _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_DELAY, b.ReadInt32()));//312
                    _stream.Add(new StreamElement(RegisterNamesFC.MV_DP_FC, b.ReadInt32()));//313
                    _stream.Add(new StreamElement(RegisterNamesFC.MV_PF_FC, b.ReadInt32()));//314
                    _stream.Add(new StreamElement(RegisterNamesFC.MV_TF_FC, b.ReadInt32()));//315
                    _stream.Add(new StreamElement(RegisterNamesFC.FLOATING_POINT_BYTES, b.ReadInt32()));//316
                    _stream.Add(new StreamElement(RegisterNamesFC.SENDING_SEQUENCE, b.ReadInt32()));//317
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_FAIL_CODE, b.ReadInt32()));//318
                    _stream.Add(new StreamElement(RegisterNamesFC.USE_SLOW_PULSE, b.ReadInt32()));//319
                    _stream.Add(new StreamElement(RegisterNamesFC.SLOW_PULSE_CUTOFF, b.ReadInt32()));//320
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_FAIL_CODE, b.ReadInt32()));//321
                    _stream.Add(new StreamElement(RegisterNamesFC.DP_ASSIGN, b.ReadInt32()));//322
                    _stream.Add(new StreamElement(RegisterNamesFC.TF_ASSIGN, b.ReadInt32()));//323
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE1_ASSIGN, b.ReadInt32()));//324
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE2_ASSIGN, b.ReadInt32()));//325
                    _stream.Add(new StreamElement(RegisterNamesFC.PID_PRESSURE_BASE, b.ReadInt32()));//326
                    _stream.Add(new StreamElement(RegisterNamesFC.PF_ASSIGN, b.ReadInt32()));//327
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE3_ASSIGN, b.ReadInt32()));//328
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE4_ASSIGN, b.ReadInt32()));//329
                    _stream.Add(new StreamElement(RegisterNamesFC.RTD_OR_ANALOG_IN, b.ReadInt32()));//330
                    _stream.Add(new StreamElement(RegisterNamesFC.PID_FLOW_INPUT, b.ReadInt32()));//331
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_MODE, b.ReadInt32()));//332
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_MODE, b.ReadInt32()));//333
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_MODE, b.ReadInt32()));//334
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_MODE, b.ReadInt32()));//335
                    _stream.Add(new StreamElement(RegisterNamesFC.AO_1_MODE, b.ReadInt32()));//336
                    _stream.Add(new StreamElement(RegisterNamesFC.AGA7_FREQ_IO, b.ReadInt32()));//337
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX1_FREQ_IO, b.ReadInt32()));//338
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX2_FREQ_IO, b.ReadInt32()));//339
                    _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_UNITS, b.ReadInt32()));//340
                    _stream.Add(new StreamElement(RegisterNamesFC.AGA7_BOUNCE, b.ReadInt32()));//341

                    // The calibration indexes keep the same order as in the other block, RTD first
                    // and input 1 fourth. A change to this order has to be made in both blocks to
                    // keep the two file types consistent.
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_RTD, b.ReadInt32()));//342
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_2, b.ReadInt32()));//343
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_3, b.ReadInt32()));//344
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_1, b.ReadInt32()));//345
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_4, b.ReadInt32()));//346
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_5, b.ReadInt32()));//347
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_DP_CALIBRATION_INDEX, b.ReadInt32()));//348
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_PF_CALIBRATION_INDEX, b.ReadInt32()));//349
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_TF_CALIBRATION_INDEX, b.ReadInt32()));//350
                    _stream.Add(new StreamElement(RegisterNamesFC.BSW_ASSIGN, b.ReadInt32()));//351
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_ANALOG_INPUT_6, b.ReadInt32()));//352
                    _stream.Add(new StreamElement(RegisterNamesFC.FWD_MONTH, b.ReadInt32()));//353
                    _stream.Add(new StreamElement(RegisterNamesFC.FWD_DAY, b.ReadInt32()));//354
                    _stream.Add(new StreamElement(RegisterNamesFC.BACK_MONTH, b.ReadInt32()));//355
                    _stream.Add(new StreamElement(RegisterNamesFC.BACK_DAY, b.ReadInt32()));//356
                    _stream.Add(new StreamElement(RegisterNamesFC.DAYLIGHT_ENABLE, b.ReadInt32()));//357

                    // All ten DB_VAR slots are read here too, whatever DB_NUM_VARIABLES holds, so
                    // the position of every later field does not depend on that count.
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_01, b.ReadInt32()));//358
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_02, b.ReadInt32()));//359
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_03, b.ReadInt32()));//360
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_04, b.ReadInt32()));//361
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_05, b.ReadInt32()));//362
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_06, b.ReadInt32()));//363
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_07, b.ReadInt32()));//364
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_08, b.ReadInt32()));//365
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_09, b.ReadInt32()));//366
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_10, b.ReadInt32()));//367
                    _stream.Add(new StreamElement(RegisterNamesFC.DB_NUM_VARIABLES, b.ReadInt32()));//368

                    _stream.Add(new StreamElement(RegisterNamesFC.DB_OLD_NEW_WAY, b.ReadInt32()));//369

                    _stream.Add(new StreamElement(RegisterNamesFC.BLUETOOTH_ENBL, b.ReadInt32()));//370

                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_FAIL_CODE, b.ReadInt32()));//371
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_FAIL_CODE, b.ReadInt32()));//372
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_FAIL_CODE, b.ReadInt32()));//373
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_FAIL_CODE, b.ReadInt32()));//374

                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_FAIL_CODE, b.ReadInt32()));//375

                    _stream.Add(new StreamElement(RegisterNamesFC.GAS_OR_LIQUID, b.ReadInt32()));//376

                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_INDEX_OUTPUT, b.ReadInt32()));//377

                    _stream.Add(new StreamElement(RegisterNamesFC.ROSEMOUNT_3095, b.ReadInt32()));//378

                    b.ReadInt32();//379
                    b.ReadInt32();//380


                    // Here the dropped ints are 1829 and 2000, or 3829 ints and 15316 bytes,
                    // against 1829 in the other block. The difference of 2000 ints, 8000 bytes, is
                    // the first point where the two file types part.
                    for (int i = 0; i < 1829; i++)
                    {
                        b.ReadInt32(); //381 - 2209
                    }
                    for (int i = 0; i < 2000; i++)
                    {
                        b.ReadInt32();  //2210 - 4209 
                    }
                    // One hundred doubles are dropped before HEAT_VALUE, as in the other block,
                    // but this loop already starts 8000 bytes later in the file.
                    for (int i = 0; i < 100; i++)
                    {
                        b.ReadDouble();  //4210 - 4409
                    }

                    // HEAT_VALUE and the doubles after it repeat the other block's registrations
                    // in the same order. Each one is the same number of doubles into its block's
                    // double area, with HEAT_VALUE again the 101st.
                    _stream.Add(new StreamElement(RegisterNamesFC.HEAT_VALUE, b.ReadDouble())); //4410
                    _stream.Add(new StreamElement(RegisterNamesFC.DP_P_RATIO, b.ReadDouble())); //4411
                    _stream.Add(new StreamElement(RegisterNamesFC.MASS_OF_AIR, b.ReadDouble())); //4412
                    _stream.Add(new StreamElement(RegisterNamesFC.A_CONSTANT, b.ReadDouble())); //4413
                    _stream.Add(new StreamElement(RegisterNamesFC.B_CONSTANT, b.ReadDouble())); //4414
                    _stream.Add(new StreamElement(RegisterNamesFC.E_CONSTANT, b.ReadDouble())); //4415
                    _stream.Add(new StreamElement(RegisterNamesFC.F_CONSTANT, b.ReadDouble())); //4416

                    _stream.Add(new StreamElement(RegisterNamesFC.SLOTTED_FPV, b.ReadDouble())); //4417
                    _stream.Add(new StreamElement(RegisterNamesFC.FLOWING_DENSITY, b.ReadDouble())); //4418 
                    _stream.Add(new StreamElement(RegisterNamesFC.BASE_DENSITY, b.ReadDouble())); //4419 

                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_MANOM, b.ReadDouble())); //4420
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_LOCAT, b.ReadDouble())); //4421 
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_FRA, b.ReadDouble())); //4422 
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_K, b.ReadDouble())); //4423 
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_THERM, b.ReadDouble())); //4424

                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_4MA, b.ReadDouble()));//4425
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_20MA, b.ReadDouble()));//4426
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_LO, b.ReadDouble()));//4427
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_HI, b.ReadDouble()));//4428
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_MAINTAINS, b.ReadDouble()));//4429 
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_DP_LO, b.ReadDouble()));//4430
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_DP_HI, b.ReadDouble()));//4431
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_DP_MAINT, b.ReadDouble()));//4432
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_PF_LO, b.ReadDouble()));//4433
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_PF_HI, b.ReadDouble()));//4434
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_PF_MAINT, b.ReadDouble()));//4435
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_TF_LO, b.ReadDouble()));//4436
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_TF_HI, b.ReadDouble()));//4437
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_TF_MAINT, b.ReadDouble()));//4438

                    // The one-pass loop drops one double and keeps ANALOG_RTD_LO as the 131st
                    // double, the same position as in the other block.
                    for (int i = 0; i < 1; i++)
                    {
                        b.ReadDouble();  //4439
                    }
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_LO, b.ReadDouble()));//4440
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_HI, b.ReadDouble()));//4441
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_MAINTAINS, b.ReadDouble()));//4442

                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_2_K_FACTOR, b.ReadDouble()));//4443

                    // Eighteen doubles are dropped between AUX_2_K_FACTOR and AUX_ORIFICE_01 here
                    // too: two in this loop, ten singly and six in the loop below.
                    for (int i = 0; i < 2; i++)
                    {
                        b.ReadDouble();  //4444 - 4445 
                    }

                    b.ReadDouble();//4446
                    b.ReadDouble();//4447
                    b.ReadDouble();//4448
                    b.ReadDouble();//4449
                    b.ReadDouble();//4450
                    b.ReadDouble();//4451
                    b.ReadDouble();//4452
                    b.ReadDouble();//4453
                    b.ReadDouble();//4454
                    b.ReadDouble();//4455


                    for (int i = 0; i < 6; i++)
                    {
                        b.ReadDouble(); //4458 - 4461
                    }

                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_01, b.ReadDouble()));//4462
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_02, b.ReadDouble()));//4463
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_03, b.ReadDouble()));//4464
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_04, b.ReadDouble()));//4465
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_05, b.ReadDouble()));//4466
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_06, b.ReadDouble()));//4467

                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_1, b.ReadDouble()));//4468
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_2, b.ReadDouble()));//4469
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_3, b.ReadDouble()));//4470
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_4, b.ReadDouble()));//4471
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_5, b.ReadDouble()));//4472
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_6, b.ReadDouble()));//4473

                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_1, b.ReadDouble()));//4474
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_2, b.ReadDouble()));//4475
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_3, b.ReadDouble()));//4476
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_4, b.ReadDouble()));//4477
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_5, b.ReadDouble()));//4478
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_6, b.ReadDouble()));//4479

                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_4MA, b.ReadDouble()));//4480
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_20MA, b.ReadDouble()));//4481
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_LO, b.ReadDouble()));//4482
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_HI, b.ReadDouble()));//4483
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_MAINTAINS, b.ReadDouble()));//4484

                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_4MA, b.ReadDouble()));//4485
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_20MA, b.ReadDouble()));//4486
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_LO, b.ReadDouble()));//4487
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_HI, b.ReadDouble()));//4488
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_MAINTAINS, b.ReadDouble()));//4489

                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_4MA, b.ReadDouble()));//4490
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_20MA, b.ReadDouble()));//4491
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_LO, b.ReadDouble()));//4492
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_HI, b.ReadDouble()));//4493
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_MAINTAINS, b.ReadDouble()));//4494

                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_4MA, b.ReadDouble()));//4495
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_20MA, b.ReadDouble()));//4496
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_LO, b.ReadDouble()));//4497
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_HI, b.ReadDouble()));//4498
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_MAINTAINS, b.ReadDouble()));//4499

                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_4MA, b.ReadDouble()));//4500
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_20MA, b.ReadDouble()));//4501
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_LO, b.ReadDouble()));//4502
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_HI, b.ReadDouble()));//4503
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_MAINTAINS, b.ReadDouble()));//4504

                    // This block drops 2805 doubles where the other drops 1805, giving a double
                    // area of 3000, or 24000 bytes. Added to the 2000 extra ints, the analog tags
                    // here start 16000 bytes later than in the other file type.
                    for (int i = 0; i < 2805; i++)
                    {
                        b.ReadDouble();  //4505 - 7309 
                    }
                    // The two 9-byte skips, the seven analog tags and the 34 skips after them
                    // match the other block. The 9-byte area first differs in the skip after the
                    // program variable tags.
                    for (int i = 0; i < 2; i++)
                    {
                        b.ReadBytes(9);  //7310 - 7311 
                    }

                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_TAG, convertToString(b, 9)));  //7312 
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_TAG, convertToString(b, 9)));  //7313 
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_TAG, convertToString(b, 9)));  //7314 
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_TAG, convertToString(b, 9)));  //7315 
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN4_TAG, convertToString(b, 9)));  //7316 
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN5_TAG, convertToString(b, 9)));  //7317 
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN6_TAG, convertToString(b, 9)));  //7318 

                    for (int i = 0; i < 34; i++)
                    {
                        b.ReadBytes(9);  //7319 - 7265
                    }

                    // The twenty-three program variable tags are read with width 9 in ascending
                    // order, as in the other block.
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_1, convertToString(b, 9)));//7275
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_2, convertToString(b, 9)));//7276
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_3, convertToString(b, 9)));//7277
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_4, convertToString(b, 9)));//7278
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_5, convertToString(b, 9)));//7279
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_6, convertToString(b, 9)));//7280
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_7, convertToString(b, 9)));//7281
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_8, convertToString(b, 9)));//7282
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_9, convertToString(b, 9)));//7283
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_10, convertToString(b, 9)));//7284
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_11, convertToString(b, 9)));//7285
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_12, convertToString(b, 9)));//7286
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_13, convertToString(b, 9)));//7287
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_14, convertToString(b, 9)));//7288
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_15, convertToString(b, 9)));//7289
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_16, convertToString(b, 9)));//7290
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_17, convertToString(b, 9)));//7291
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_18, convertToString(b, 9)));//7292
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_19, convertToString(b, 9)));//7293
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_20, convertToString(b, 9)));//7294
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_21, convertToString(b, 9)));//7295
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_22, convertToString(b, 9)));//7296
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_23, convertToString(b, 9)));//7297

                    // 234 nine-byte entries are skipped here against 34 in the other block, 200 ×
                    // 9 = 1800 extra bytes, giving 300 entries of this width.
                    for (int i = 0; i < 234; i++)
                    {
                        b.ReadBytes(9);  //7298 - 7531
                    }

                    // Three hundred 13-byte entries instead of one hundred, 200 × 13 = 2600 extra
                    // bytes.
                    for (int i = 0; i < 300; i++)
                    {
                        b.ReadBytes(13);  //7532 - 7831
                    }

                    // The same sixty-nine statements are registered, each with width 17, in the
                    // same order as the other block.
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_1, convertToString(b, 17))); //2.461
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_2, convertToString(b, 17))); //2.462
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_3, convertToString(b, 17))); //2.463
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_4, convertToString(b, 17))); //2.464
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_5, convertToString(b, 17))); //2.465
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_6, convertToString(b, 17))); //2.466
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_7, convertToString(b, 17))); //2.467
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_8, convertToString(b, 17))); //2.468
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_9, convertToString(b, 17))); //2.469
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_10, convertToString(b, 17))); //2.470

                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_11, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_12, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_13, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_14, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_15, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_16, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_17, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_18, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_19, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_20, convertToString(b, 17))); //2.471

                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_21, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_22, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_23, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_24, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_25, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_26, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_27, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_28, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_29, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_30, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_31, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_32, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_33, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_34, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_35, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_36, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_37, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_38, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_39, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_40, convertToString(b, 17))); //2.471

                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_41, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_42, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_43, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_44, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_45, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_46, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_47, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_48, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_49, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_50, convertToString(b, 17))); //2.471

                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_51, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_52, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_53, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_54, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_55, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_56, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_57, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_58, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_59, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_60, convertToString(b, 17))); //2.471

                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_61, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_62, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_63, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_64, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_65, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_66, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_67, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_68, convertToString(b, 17))); //2.471
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_69, convertToString(b, 17))); //2.471

                    // 531 skipped 17-byte entries bring the total to 600 of this width. That is
                    // 500 × 17 = 8500 bytes more than the other block.
                    for (int i = 0; i < 531; i++)
                    {
                        b.ReadBytes(17);  //7802 - 8332
                    }

                    // As in the other block, the first 21-byte entry is dropped before
                    // COMPANY_NAME and METER_LOCATION.
                    b.ReadBytes(21);//8333
                    _stream.Add(new StreamElement(RegisterNamesFC.COMPANY_NAME, convertToString(b, 21)));//8334
                    _stream.Add(new StreamElement(RegisterNamesFC.METER_LOCATION, convertToString(b, 21)));//8335

                    // 297 skipped entries give 300 of width 21, 200 × 21 = 4200 bytes more than
                    // the other block. For a complete file, the extra ints, doubles and skipped
                    // string entries add up to 8000 + 8000 + 1800 + 2600 + 8500 + 4200 = 33100
                    // bytes, so this branch reaches the closing section 33100 bytes further into
                    // the file than the other branch.
                    for (int i = 0; i < 297; i++)
                    {
                        b.ReadBytes(21);  //8336 - 9332
                    }



                }
                /*end 03 */

                /*04 */
                b.ReadInt32(); //9333
                // The closing section is read for every file, whichever branch ran or if none did.
                // It begins with one dropped int, then the second port's settings: type, parity,
                // baud rate, RTS delay, PBAUDRATE and nulls.
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_MODBUS_TYPE, b.ReadInt32())); //9334
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_PARITY, b.ReadInt32())); //9335
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_BAUDRATE, b.ReadInt32())); //9336
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_RTS_DELAY, b.ReadInt32())); //9337
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_PBAUDRATE, b.ReadInt32())); //9338
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_NULLS, b.ReadInt32())); //9339
                // One int is dropped, then PORT_RS232_485 is stored, then another int is dropped
                // before the main port's settings.
                b.ReadInt32();//9340
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_RS232_485, b.ReadInt32())); //9339
                b.ReadInt32();//9340
                // The main port's six settings use the same order as the second port's.
                // PORT_MAIN_RTS_TYPE then adds a seventh field, which the second port's run does
                // not have.
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_MODBUS_TYPE, b.ReadInt32())); //9341
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_PARITY, b.ReadInt32())); //9342
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_BAUDRATE, b.ReadInt32())); //9343
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_RTS_DELAY, b.ReadInt32())); //9344
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_PBAUDRATE, b.ReadInt32())); //9345
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_NULLS, b.ReadInt32())); //9346

                _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_RTS_TYPE, b.ReadInt32())); //9346
                // Two ints are dropped before the section switches to doubles.
                b.ReadInt32();//9347
                b.ReadInt32();//9348

                // Four doubles come first: DENSITY_DRY_AIR, RELATIV_DENSITY and the high and low
                // flow limits. Two ints follow for the flow and density equation types, so the
                // change from doubles to ints falls after FLOW_LO_LIMIT.
                _stream.Add(new StreamElement(RegisterNamesFC.DENSITY_DRY_AIR, b.ReadDouble())); //9349
                _stream.Add(new StreamElement(RegisterNamesFC.RELATIV_DENSITY, b.ReadDouble())); //9350
                _stream.Add(new StreamElement(RegisterNamesFC.FLOW_HI_LIMIT, b.ReadDouble())); //9351
                _stream.Add(new StreamElement(RegisterNamesFC.FLOW_LO_LIMIT, b.ReadDouble())); //9352
                _stream.Add(new StreamElement(RegisterNamesFC.FLOW_EQ_TYPE, b.ReadInt32())); //9359
                _stream.Add(new StreamElement(RegisterNamesFC.DENS_EQ_TYPE, b.ReadInt32())); //9360
                // METER_NAME is read with width 9, the same width as the tags, and it is the only
                // string in the closing section.
                _stream.Add(new StreamElement(RegisterNamesFC.METER_NAME, convertToString(b, 9))); //9361

                // One int is dropped after the name. Then eleven registered doubles, from
                // DP_CUTOFF to DNSTRM_TAP, are stored in file order.
                b.ReadInt32();//9362
                _stream.Add(new StreamElement(RegisterNamesFC.DP_CUTOFF, b.ReadDouble()));//9363
                _stream.Add(new StreamElement(RegisterNamesFC.ISENTROPIC_EXP, b.ReadDouble()));//9364
                _stream.Add(new StreamElement(RegisterNamesFC.ORIFICE_ID, b.ReadDouble())); //9365 in/cm
                _stream.Add(new StreamElement(RegisterNamesFC.ORIF_THERM, b.ReadDouble()));//9366
                _stream.Add(new StreamElement(RegisterNamesFC.PIPE_ID, b.ReadDouble())); //9367
                _stream.Add(new StreamElement(RegisterNamesFC.ORIF_REF_T, b.ReadDouble()));//9368
                _stream.Add(new StreamElement(RegisterNamesFC.PIPE_REF_T, b.ReadDouble()));//9369
                _stream.Add(new StreamElement(RegisterNamesFC.PIPE_THERM, b.ReadDouble()));//9370
                _stream.Add(new StreamElement(RegisterNamesFC.VISCOSITY, b.ReadDouble()));//9371
                _stream.Add(new StreamElement(RegisterNamesFC.UPSTRM_TAP, b.ReadDouble()));//9372
                _stream.Add(new StreamElement(RegisterNamesFC.DNSTRM_TAP, b.ReadDouble()));//9373
                // One double between DNSTRM_TAP and K_FACTOR is dropped. K_FACTOR and MTR_FACTOR
                // are stored, then seven more doubles are dropped before the threshold pairs.
                b.ReadDouble();//9374
                _stream.Add(new StreamElement(RegisterNamesFC.K_FACTOR, b.ReadDouble()));//9375
                _stream.Add(new StreamElement(RegisterNamesFC.MTR_FACTOR, b.ReadDouble()));//9376
                b.ReadDouble();//9377
                b.ReadDouble();//9378
                b.ReadDouble();//9379
                b.ReadDouble();//9380
                b.ReadDouble();//9381
                b.ReadDouble();//9382
                b.ReadDouble();//9383
                // The four threshold and linear factor pairs alternate, THRESHOLD1, LINEARFAC1,
                // THRESHOLD2 and so on, eight doubles in all. Reading them as two runs of four
                // would pair each register with another one's bytes.
                _stream.Add(new StreamElement(RegisterNamesFC.THRESHOLD1, b.ReadDouble()));//9384
                _stream.Add(new StreamElement(RegisterNamesFC.LINEARFAC1, b.ReadDouble()));//9385
                _stream.Add(new StreamElement(RegisterNamesFC.THRESHOLD2, b.ReadDouble()));//9386
                _stream.Add(new StreamElement(RegisterNamesFC.LINEARFAC2, b.ReadDouble()));//9387
                _stream.Add(new StreamElement(RegisterNamesFC.THRESHOLD3, b.ReadDouble()));//9388
                _stream.Add(new StreamElement(RegisterNamesFC.LINEARFAC3, b.ReadDouble()));//9389
                _stream.Add(new StreamElement(RegisterNamesFC.THRESHOLD4, b.ReadDouble()));//9390
                _stream.Add(new StreamElement(RegisterNamesFC.LINEARFAC4, b.ReadDouble()));//9391
                // Ints resume: a dropped int, FLOW_CUTOFF, another dropped int and Y_FACTOR. Each
                // takes 4 bytes and is stored as an int value.
                b.ReadInt32();//9392
                _stream.Add(new StreamElement(RegisterNamesFC.FLOW_CUTOFF, b.ReadInt32())); //9393
                b.ReadInt32();//9394
                _stream.Add(new StreamElement(RegisterNamesFC.Y_FACTOR, b.ReadInt32())); //9395
                // This is the only single-byte read in the method. It moves the position by
                // exactly 1, so every field after it starts one byte later than it would if this
                // slot were an int. Changing it to ReadInt32 would move the MOL values and
                // everything after them by three bytes.
                b.ReadByte();//9396
                b.ReadInt32();//9397
                // Twenty-one MOL values, 01 to 21, are read as consecutive doubles, 168 bytes in
                // all. They are stored as read, with no check that they add up to any total.
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_01, b.ReadDouble()));//9398
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_02, b.ReadDouble()));//9399
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_03, b.ReadDouble()));//9400
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_04, b.ReadDouble()));//9401
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_05, b.ReadDouble()));//9402
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_06, b.ReadDouble()));//9403
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_07, b.ReadDouble()));//9404
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_08, b.ReadDouble()));//9405
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_09, b.ReadDouble()));//9406
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_10, b.ReadDouble()));//9407
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_11, b.ReadDouble()));//9408
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_12, b.ReadDouble()));//9409
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_13, b.ReadDouble()));//9410
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_14, b.ReadDouble()));//9411
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_15, b.ReadDouble()));//9412
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_16, b.ReadDouble()));//9413
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_17, b.ReadDouble()));//9414
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_18, b.ReadDouble()));//9415
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_19, b.ReadDouble()));//9416
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_20, b.ReadDouble()));//9417
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_21, b.ReadDouble()));//9418
                // One double and five ints are dropped between MOL_21 and the override values, 8 +
                // 20 = 28 bytes.
                b.ReadDouble();//9419
                b.ReadInt32();//9420
                b.ReadInt32();//9421
                b.ReadInt32();//9422
                b.ReadInt32();//9423
                b.ReadInt32();//9424
                // The override temperature and pressure are stored, the two doubles after them are
                // dropped, then OVERRIDE_FPV is stored, then five doubles are dropped before
                // OVERRIDE_2_DP. The overrides are spread over eleven doubles, four of them
                // registered.
                _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_2_TEMPERATURE, b.ReadDouble())); //9425
                _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_2_PRESSURE, b.ReadDouble())); //9426
                b.ReadDouble();//9427
                b.ReadDouble();//9428
                _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_FPV, b.ReadDouble())); //9429
                b.ReadDouble();//9430
                b.ReadDouble();//9431
                b.ReadDouble();//9432
                b.ReadDouble();//9433
                b.ReadDouble();//9434
                _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_2_DP, b.ReadDouble())); //9435
                // After a dropped int, the flow loop settings come as two ints, used and acting,
                // then two doubles, set point and maximum. The pressure loop in the next four
                // reads repeats the same int, int, double, double pattern.
                b.ReadInt32();//9436
                _stream.Add(new StreamElement(RegisterNamesFC.PID_FLOW_LOOP_USED, b.ReadInt32())); //9437
                _stream.Add(new StreamElement(RegisterNamesFC.PID_FLOW_ACTING, b.ReadInt32())); //9438
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_FLOW_SET_POINT, b.ReadDouble())); //9439
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_FLOW_MAXIMUM, b.ReadDouble())); //9440
                // PID_PRESSURE_LOOP_USED and PID_PRESSURE_ACTING are ints and the set point and
                // maximum after them are doubles, in the same order as the flow loop fields just
                // read.
                _stream.Add(new StreamElement(RegisterNamesFC.PID_PRESSURE_LOOP_USED, b.ReadInt32())); //9441
                _stream.Add(new StreamElement(RegisterNamesFC.PID_PRESSURE_ACTING, b.ReadInt32())); //9442
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_PRESSURE_SET_POINT, b.ReadDouble())); //9443
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_PRESSURE_MAXIMUM, b.ReadDouble())); //9444

                // PID_SIGNAL and PID_FLOW_BASE are ints. PID_PRESSURE_BASE was read much earlier,
                // in whichever middle block ran, so a file that takes neither branch gets no
                // PID_PRESSURE_BASE element at all.
                _stream.Add(new StreamElement(RegisterNamesFC.PID_SIGNAL, b.ReadInt32())); //9445
                _stream.Add(new StreamElement(RegisterNamesFC.PID_FLOW_BASE, b.ReadInt32())); //9446
                // Seven PID doubles follow: pressure gain and reset, flow gain and reset, then
                // minimum, output and maximum.
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_PRESSURE_GAIN, b.ReadDouble())); //9447
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_PRESSURE_RESET, b.ReadDouble())); //9448
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_FLOW_GAIN, b.ReadDouble())); //9449
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_FLOW_RESET, b.ReadDouble())); //9450
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_MINIMUM, b.ReadDouble())); //9451
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_OUTPUT, b.ReadDouble())); //9452

                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_MAXIMUM, b.ReadDouble())); //9453
                // The rest of the section is read and dropped: an int, three doubles and two ints,
                // then the same three-double, two-int pattern, then three doubles and a final int.
                // These reads register nothing, but the method still returns false if the file
                // ends before they finish.
                b.ReadInt32();//9454
                b.ReadDouble();//9455
                b.ReadDouble();//9456
                b.ReadDouble();//9457
                b.ReadInt32();//9458
                b.ReadInt32();//9459

                b.ReadDouble();//9460
                b.ReadDouble();//9461
                b.ReadDouble();//9462
                b.ReadInt32();//9463
                b.ReadInt32();//9464
                b.ReadDouble();//9465
                b.ReadDouble();//9466
                b.ReadDouble();//9467
                // This is the last read. Nothing checks that the stream ends here, so any bytes
                // after it are ignored and a longer file still returns true.
                b.ReadInt32();//9468
                        /*end 04 */
            }
            catch (Exception ex)
            {
                // Only the message text is kept; the exception type and stack trace are dropped. A
                // caller can tell a non-seekable stream from a truncated file only by the wording
                // of the message.
                errorMessage = ex.Message;
                // Returning false leaves the elements appended before the failure in _stream.
                // Whether that partial list is used or discarded is up to the caller.
                return false;
            }

            // Reached only when every read on the chosen path has completed, including the dropped
            // fields at the end of the closing section.
            return true;
        }
    }
}
