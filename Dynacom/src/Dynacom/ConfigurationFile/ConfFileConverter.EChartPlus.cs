/*
 * Parses a binary configuration image into the shared _stream list, reading every value by
 * position alone from a BinaryReader. Nothing in the data names a field, so the order and width of
 * each ReadInt32, ReadDouble, ReadBytes and convertToString call is the whole layout.
 * loadECHART_PLUS rewinds to byte 0 and reads a fixed header. It then reads one of two
 * variable-size blocks, chosen by the _fileType field, and finally a fixed tail. Kept values
 * become StreamElement entries, each paired with a RegisterNamesFC name and appended in file
 * order. Other values are read and dropped only to move the position. Any exception ends the
 * parse, puts its message in errorMessage and makes the method return false.
 */
using System;
using System.IO;
using System.Windows;

namespace Dynacom.ConfigurationFile
{
    internal partial class ConfFileConverter
    {
        /// <summary>
        /// Fills _stream from b and reports the outcome as a bool instead of throwing. It returns
        /// true once every read through MV_PF_FC has completed, and false after the first exception
        /// of any kind. It does not clear _stream first, so entries from an earlier call stay in
        /// front of the new ones. On failure, the entries added before the throwing read stay as
        /// well. The middle of the parse depends on _fileType, which this method only reads, so
        /// that field has to hold the intended value before the call.
        /// </summary>
        private bool loadECHART_PLUS(BinaryReader b)
        {
            // A single try block covers the rewind, every primitive read, every convertToString
            // call and every _stream.Add. They share one failure path: whatever throws first skips
            // all remaining reads, and the catch turns the exception into a false result.
            try
            {
                // Setting Position rewinds the underlying stream, so parsing starts at byte 0
                // wherever earlier reads left it. All header offsets quoted in these comments
                // count from that point. The stream must support seeking; on a stream that does
                // not, setting Position throws NotSupportedException, which the catch turns into a
                // false result.
                b.BaseStream.Position = 0;

                // Bytes 0 to 3 are read as an Int32 and discarded, only so that the next read
                // starts at offset 4. Removing this call would move every later field four bytes
                // earlier. Each register name would then get its neighbour's bytes, and no error
                // would be raised.
                b.ReadInt32();
                // BinaryReader reads Int32 values as four little-endian bytes, starting here with
                // US_OR_METRIC at offset 4 and FLOW_UNITS at 8. Each _stream.Add pairs a
                // RegisterNamesFC name with the value just read. Swapping two of these lines
                // therefore swaps which name gets which bytes, and nothing downstream of this
                // method can detect it.
                _stream.Add(new StreamElement(RegisterNamesFC.US_OR_METRIC, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.FLOW_UNITS, b.ReadInt32()));
                // PRESSURE_UNITS sits at offset 12 and DP_UNITS at 16. Both are stored exactly as
                // read with no range check, so any Int32 the file holds is passed on unchanged.
                _stream.Add(new StreamElement(RegisterNamesFC.PRESSURE_UNITS, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.DP_UNITS, b.ReadInt32()));
                // DAY_START_HOUR is read from offset 20 and, like every header value, is not
                // validated here. A value such as 25 or -1 is appended as it is and left to
                // whatever consumes _stream.
                _stream.Add(new StreamElement(RegisterNamesFC.DAY_START_HOUR, b.ReadInt32()));
                // FLOWRATE_DISPLAY is at offset 24 and FLOW_AVG_SECONDS at 28, both plain Int32
                // values that keep the run of named integers unbroken.
                _stream.Add(new StreamElement(RegisterNamesFC.FLOWRATE_DISPLAY, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.FLOW_AVG_SECONDS, b.ReadInt32()));
                // DISABLE_ALARMS at offset 32 is the last of eight named integers occupying bytes
                // 4 through 35. The bytes after it are not named.
                _stream.Add(new StreamElement(RegisterNamesFC.DISABLE_ALARMS, b.ReadInt32()));
                // Offsets 36 and 40 hold two Int32 values that are read and discarded so that
                // ANALOG_OUT_ASSIGN lands at 44. Replacing these two reads with one would misplace
                // every later field by four bytes.
                b.ReadInt32();
                b.ReadInt32();
                // ANALOG_OUT_ASSIGN at offset 44 ends the integer prefix at byte 48. From here the
                // header switches to eight-byte doubles, so each skipped slot below advances by
                // eight, not four.
                _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_OUT_ASSIGN, b.ReadInt32()));
                // ReadDouble takes eight bytes as an IEEE 754 double, so BASE_TEMPERATURE occupies
                // 48 to 55, BASE_PRESSURE 56 to 63 and ATMOSPHER_PF 64 to 71. The bits are used as
                // they are, so a NaN or infinity stored in the file reaches _stream unchanged.
                _stream.Add(new StreamElement(RegisterNamesFC.BASE_TEMPERATURE, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.BASE_PRESSURE, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.ATMOSPHER_PF, b.ReadDouble()));
                // Two doubles at 72 and 80 are read and discarded, which places ANALOG_OUT_MA4 at
                // offset 88.
                b.ReadDouble();
                b.ReadDouble();
                // ANALOG_OUT_MA4 is read from 88 to 95. It and ANALOG_OUT_MA20 are the only two
                // kept values in this stretch of eight doubles.
                _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_OUT_MA4, b.ReadDouble()));
                // Three discarded doubles cover 96 to 119, so ANALOG_OUT_MA20 is read at 120. The
                // distance from MA4 to MA20 is therefore exactly 32 bytes, four double slots.
                b.ReadDouble();
                b.ReadDouble();
                b.ReadDouble();
                _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_OUT_MA20, b.ReadDouble()));
                // Another three discarded doubles span 128 to 151 and bring the position to
                // CFG_7_PULSE_1.
                b.ReadDouble();
                b.ReadDouble();
                b.ReadDouble();
                // CFG_7_PULSE_1 at 152 and CFG_7_PULSE_2 at 160 are the last named doubles of the
                // header.
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PULSE_1, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PULSE_2, b.ReadDouble()));
                // One more discarded double covers 168 to 175, which leaves the stream at byte
                // 176, where the four tag strings begin.
                b.ReadDouble();
                // The four tags use convertToString with width 9, the same width as the
                // ReadBytes(9) skips that sit between tag reads in the conditional blocks. The
                // layout stays aligned only if convertToString moves the reader forward by exactly
                // the width it is given. On that condition, ANALOG_OUT_TAG occupies 176 to 184,
                // MV_DP_TAG 185 to 193, MV_PF_TAG 194 to 202 and MV_TF_TAG 203 to 211.
                _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_OUT_TAG, convertToString(b, 9)));
                _stream.Add(new StreamElement(RegisterNamesFC.MV_DP_TAG, convertToString(b, 9)));
                // The tag order here is DP, PF, TF. The multivariable range groups at the end of
                // the tail are stored DP, TF, PF. Each list follows its own position in the file,
                // so neither can be reordered to match the other.
                _stream.Add(new StreamElement(RegisterNamesFC.MV_PF_TAG, convertToString(b, 9)));
                _stream.Add(new StreamElement(RegisterNamesFC.MV_TF_TAG, convertToString(b, 9)));
                // With four 9-byte tags behind it, STATUS_ASSIGN is read at offset 212, followed
                // by SWITCH1_ASSIGN at 216 and SWITCH2_ASSIGN at 220. The tags total 36 bytes, a
                // multiple of four, so these integers keep the same four-byte alignment as the
                // ones before the doubles.
                _stream.Add(new StreamElement(RegisterNamesFC.STATUS_ASSIGN, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.SWITCH1_ASSIGN, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.SWITCH2_ASSIGN, b.ReadInt32()));
                // The loop body runs exactly once, since i takes only the value 0, and discards
                // the Int32 at offset 224. It has the same effect as a single ReadInt32 call.
                // Skipping more values would mean raising the bound, not adding reads to the body.
                for (int i = 0; i < 1; i++)
                {
                    b.ReadInt32();
                }
                // PULSE_WIDTH is read at offset 228. It is the last integer before the display
                // settings.
                _stream.Add(new StreamElement(RegisterNamesFC.PULSE_WIDTH, b.ReadInt32()));
                // Six display assignments, numbered 01 to 06 in stream order, follow at 232
                // through 255, four bytes each.
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_01, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_02, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_03, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_04, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_05, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_06, b.ReadInt32()));
                // Four DISPLAY_MAX_VALUE integers, for DP, PF, TF and FL, fill 256 through 271.
                // They are read as Int32 values, whereas the flow limits in the tail are doubles.
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_MAX_VALUE_DP, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_MAX_VALUE_PF, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_MAX_VALUE_TF, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_MAX_VALUE_FL, b.ReadInt32()));
                // Forty MODBUS_SHIFT_2BYTES entries, numbered 1 to 40, occupy 272 through 431 at
                // four bytes each (40 × 4 = 160). Every one is read with ReadInt32 despite the
                // 2BYTES in the name, so the file holds each as a full four-byte integer.
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_1, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_2, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_3, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_4, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_5, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_6, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_7, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_8, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_9, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_10, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_11, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_12, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_13, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_14, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_15, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_16, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_17, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_18, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_19, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_20, b.ReadInt32()));
                // Entries 21 to 40 continue the same gap-free run; entry n sits at 272 + 4 × (n −
                // 1), so entry 21 is at 352 and entry 40 at 428. Adding or removing any line in
                // this run moves the 4BYTES and FLOATING_POINT groups that follow.
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_21, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_22, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_23, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_24, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_25, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_26, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_27, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_28, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_29, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_30, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_31, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_32, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_33, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_34, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_35, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_36, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_37, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_38, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_39, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_2BYTES_40, b.ReadInt32()));
                // Ninety MODBUS_SHIFT_4BYTES integers follow from 432 through 791 (90 × 4 = 360
                // bytes). Like the previous group they are consecutive Int32 values with no
                // discarded slots between them.
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_1, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_2, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_3, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_4, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_5, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_6, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_7, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_8, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_9, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_10, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_11, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_12, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_13, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_14, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_15, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_16, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_17, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_18, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_19, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_20, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_21, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_22, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_23, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_24, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_25, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_26, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_27, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_28, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_29, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_30, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_31, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_32, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_33, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_34, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_35, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_36, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_37, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_38, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_39, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_40, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_41, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_42, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_43, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_44, b.ReadInt32()));
                // The 4BYTES run has no gaps: entry n sits at 432 + 4 × (n − 1). So entry 45 is at
                // 608 and entry 90 at 788, the last four bytes before the floating-point group.
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_45, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_46, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_47, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_48, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_49, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_50, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_51, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_52, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_53, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_54, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_55, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_56, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_57, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_58, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_59, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_60, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_61, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_62, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_63, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_64, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_65, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_66, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_67, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_68, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_69, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_70, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_71, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_72, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_73, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_74, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_75, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_76, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_77, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_78, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_79, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_80, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_81, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_82, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_83, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_84, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_85, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_86, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_87, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_88, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_89, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_90, b.ReadInt32()));
                // One hundred MODBUS_SHIFT_FLOATING_POINT values occupy 792 through 1191. Despite
                // the name, each is read with ReadInt32, so the file holds four-byte integers
                // here, not eight-byte doubles. Switching these to ReadDouble would double the
                // group's length and shift everything after it.
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_1, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_2, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_3, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_4, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_5, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_6, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_7, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_8, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_9, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_10, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_11, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_12, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_13, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_14, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_15, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_16, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_17, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_18, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_19, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_20, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_21, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_22, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_23, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_24, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_25, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_26, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_27, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_28, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_29, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_30, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_31, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_32, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_33, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_34, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_35, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_36, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_37, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_38, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_39, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_40, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_41, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_42, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_43, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_44, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_45, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_46, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_47, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_48, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_49, b.ReadInt32()));
                // Entry n of the floating-point group is at 792 + 4 × (n − 1), so entry 50 is at
                // 988 and entry 100 at 1188.
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_50, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_51, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_52, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_53, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_54, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_55, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_56, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_57, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_58, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_59, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_60, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_61, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_62, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_63, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_64, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_65, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_66, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_67, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_68, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_69, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_70, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_71, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_72, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_73, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_74, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_75, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_76, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_77, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_78, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_79, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_80, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_81, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_82, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_83, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_84, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_85, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_86, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_87, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_88, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_89, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_90, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_91, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_92, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_93, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_94, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_95, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_96, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_97, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_98, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_99, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_100, b.ReadInt32()));
                // Twelve TEXT_SCREEN_SELECTIONS integers, numbered 00 to 11, span 1192 through
                // 1239. The numbering starts at 00 here but at 01 for the graphic group below, so
                // a loop over both needs different starting indexes.
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_00, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_01, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_02, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_03, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_04, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_05, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_06, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_07, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_08, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_09, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_10, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.TEXT_SCREEN_SELECTIONS_11, b.ReadInt32()));
                // Six GRAPHIC_SCREEN_SELECTIONS integers cover 1240 through 1263.
                _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_01, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_02, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_03, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_04, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_05, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_06, b.ReadInt32()));
                // Three Int32 values at 1264, 1268 and 1272 are discarded, bringing the position
                // to 1276.
                b.ReadInt32();
                b.ReadInt32();
                b.ReadInt32();
                // AUX_MTR_K_FACTOR is a double at 1276 to 1283. It is the only double between the
                // header tag strings and the conditional block.
                _stream.Add(new StreamElement(RegisterNamesFC.AUX_MTR_K_FACTOR, b.ReadDouble()));
                // MODBUS_SHIFT_UPDATE_F3 at 1284 is the last field read for every file before the
                // branch. When the four header tags each consume nine bytes, the shared header
                // ends at byte 1288.
                _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_UPDATE_F3, b.ReadInt32()));
                // _fileType selects which of two block layouts follows. The two checks are
                // separate if statements, not if/else, but they compare against different
                // constants, so at most one block runs. If _fileType equals neither, both are
                // skipped and the tail is read straight from offset 1288. No error is raised for
                // the unrecognised value; the fields inside the blocks are then missing from
                // _stream.
                if (_fileType == 2863311530)
                {
                    // Thirty BOOLEAN_STATEMENT strings are read with width 12. If each call
                    // consumes its width, they take 30 × 12 = 360 bytes, so the block's integer
                    // area begins 360 bytes after the branch point.
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_1, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_2, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_3, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_4, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_5, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_6, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_7, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_8, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_9, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_10, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_11, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_12, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_13, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_14, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_15, convertToString(b, 12)));
                    // Statements 16 to 30 continue the same 12-byte stride. Statement n starts 12
                    // × (n − 1) bytes after statement 1, so statement 16 is 180 bytes in and
                    // statement 30 is 348 bytes in.
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_16, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_17, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_18, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_19, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_20, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_21, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_22, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_23, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_24, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_25, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_26, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_27, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_28, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_29, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_30, convertToString(b, 12)));
                    // An unnamed run of integers is discarded before UNIT_ID. It is written as
                    // five single reads, a loop of 5, one read, a loop of 9, twelve single reads
                    // and a loop of 68: 5 + 5 + 1 + 9 + 12 + 68 = 100 values, 400 bytes. Only the
                    // total matters to the position, so regrouping these reads changes nothing
                    // while changing the count shifts the rest of the block.
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    // This loop of five discarded Int32 values brings the skipped count to 10 of
                    // the 100.
                    for (int i = 0; i < 5; i++)
                    {
                        b.ReadInt32();
                    }
                    // One single discarded read makes 11 of the 100.
                    b.ReadInt32();
                    // Nine more discarded integers; after this loop 5 + 5 + 1 + 9 = 20 of the 100
                    // have been consumed.
                    for (int i = 0; i < 9; i++)
                    {
                        b.ReadInt32();
                    }
                    // Twelve single discarded reads bring the skipped count to 32.
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    // The final 68 discarded integers complete the 100-value skip (32 + 68 = 100),
                    // so UNIT_ID is read 400 bytes after the last boolean statement.
                    for (int i = 0; i < 68; i++)
                    {
                        b.ReadInt32();
                    }
                    // Seventy-eight named integers are read from here through
                    // ACCELABAR_PIPE_MATERIAL, 312 bytes in all. The same 78 names in the same
                    // order appear in the other block, so the two layouts agree on this part and
                    // differ only in the skip counts around it.
                    _stream.Add(new StreamElement(RegisterNamesFC.UNIT_ID, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_CONTRAST, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_DELAY, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.USE_SLOW_PULSE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.SLOW_PULSE_CUTOFF, b.ReadInt32()));
                    // GAS_OR_LIQUID, FLOATING_POINT_BYTES and SENDING_SEQUENCE are added as raw
                    // integers. Nothing in this method acts on them; for example,
                    // FLOATING_POINT_BYTES does not change how any later double is read.
                    _stream.Add(new StreamElement(RegisterNamesFC.GAS_OR_LIQUID, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.FLOATING_POINT_BYTES, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.SENDING_SEQUENCE, b.ReadInt32()));
                    // Four fail codes follow, for ANALOG_IN1, ANALOG_IN2, ANALOG_IN3 and
                    // ANALOG_RTD in that order, each a plain Int32.
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_FAIL_CODE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_FAIL_CODE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_FAIL_CODE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_FAIL_CODE, b.ReadInt32()));
                    // Assignment fields are interleaved with other settings. PID_PRESSURE_BASE
                    // sits between SPARE2_ASSIGN and PF_ASSIGN, so the sequence cannot be sorted
                    // or grouped by name without pairing bytes with the wrong register.
                    _stream.Add(new StreamElement(RegisterNamesFC.DP_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.TF_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE1_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE2_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PID_PRESSURE_BASE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PF_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE3_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE4_ASSIGN, b.ReadInt32()));
                    // RTD_OR_ANALOG_IN precedes the three ANALOG_IN mode integers.
                    _stream.Add(new StreamElement(RegisterNamesFC.RTD_OR_ANALOG_IN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_MODE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_MODE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_MODE, b.ReadInt32()));
                    // STATUS2_ASSIGN to STATUS4_ASSIGN live here, far from STATUS_ASSIGN in the
                    // header, so status assignments are spread across two parts of the file.
                    _stream.Add(new StreamElement(RegisterNamesFC.STATUS2_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.STATUS3_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.STATUS4_ASSIGN, b.ReadInt32()));
                    // Three frequency input settings, AGA7_FREQ_IO, AUX1_FREQ_IO and AUX2_FREQ_IO,
                    // are followed by DISPLAY_UNITS and AGA7_BOUNCE.
                    _stream.Add(new StreamElement(RegisterNamesFC.AGA7_FREQ_IO, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX1_FREQ_IO, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX2_FREQ_IO, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_UNITS, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AGA7_BOUNCE, b.ReadInt32()));
                    // Nine calibration index integers follow: six saved indexes, for
                    // ANALOG_INPUT_1 to 3, RTD, ETF and AO, then three multivariable ones for DP,
                    // PF and TF.
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_INPUT_1_SAVED_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_INPUT_2_SAVED_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_INPUT_3_SAVED_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RTD_SAVED_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ETF_SAVED_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AO_SAVED_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_DP_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_PF_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_TF_CALIBRATION_INDEX, b.ReadInt32()));
                    // BSW_ASSIGN and PROGRAM_VARIABLE_STATEMENT_NUMBER are kept as integers. The
                    // statement number does not limit how many program variable statements are
                    // read further down, since those counts are fixed in the code.
                    _stream.Add(new StreamElement(RegisterNamesFC.BSW_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_NUMBER, b.ReadInt32()));
                    // FWD_MONTH, FWD_DAY, BACK_MONTH and BACK_DAY are stored as plain integers
                    // with no calendar check here, so a month of 13 or a day of 0 passes through
                    // unchanged.
                    _stream.Add(new StreamElement(RegisterNamesFC.FWD_MONTH, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.FWD_DAY, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.BACK_MONTH, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.BACK_DAY, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.DAYLIGHT_ENABLE, b.ReadInt32()));
                    // PID_FLOW_INPUT is followed by the plunger settings, which mix PLUNGER_2,
                    // PLUNGER_4 and PLUNGER_5 names in file order rather than grouping them by
                    // number.
                    _stream.Add(new StreamElement(RegisterNamesFC.PID_FLOW_INPUT, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_2_SENSOR_ENBL, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_2_AUTO_TIME_ENBL, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_2_CONTRL_ENBL, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_ON_CYCLE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_DELAY_CYCLE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_OFF_CYCLE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_SHUTDN_CYCLE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_AUTO_ON, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_AUTO_OFF, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_2_SYNC_ENBL, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_SYNC_TIME, b.ReadInt32()));
                    // CUSTOM_NUMBER_OF_VARIABLES does not control how many CUSTOM_VARIABLE entries
                    // are read. Four are read whenever this block runs, whatever its value.
                    _stream.Add(new StreamElement(RegisterNamesFC.CUSTOM_NUMBER_OF_VARIABLES, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CUSTOM_STORAGE_MODE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CUSTOM_VARIABLE_1, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CUSTOM_VARIABLE_2, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CUSTOM_VARIABLE_3, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CUSTOM_VARIABLE_4, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CUSTOM_INTERVAL, b.ReadInt32()));
                    // BLUETOOTH_ENBL sits between CUSTOM_INTERVAL and the later plunger fields,
                    // another sign that position, not name, defines each value here.
                    _stream.Add(new StreamElement(RegisterNamesFC.BLUETOOTH_ENBL, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_2_EARLY_PROTECT, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_5_ARRIV_ALLOW, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_5_MIN_TRAVEL, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_DELAY_START, b.ReadInt32()));
                    // The last six named integers, ISO_TAP_TYPE through ACCELABAR_PIPE_MATERIAL,
                    // complete the 78. The next read begins a large discarded area.
                    _stream.Add(new StreamElement(RegisterNamesFC.ISO_TAP_TYPE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ISO_PLATE_AGE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CHOKE_DOWNSTREAM, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CHOKE_K2, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ACCELABAR_SIZE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ACCELABAR_PIPE_MATERIAL, b.ReadInt32()));
                    // 822 integers are discarded so that the first integer area reaches 100
                    // skipped + 78 named + 822 skipped = 1000 values, 4000 bytes.
                    for (int i = 0; i < 822; i++)
                    {
                        b.ReadInt32();
                    }
                    // A further 1000 integers are discarded, bringing this block's integer area to
                    // 2000 values, 8000 bytes. The other block uses 1822 and 2000 here, for 4000
                    // values.
                    for (int i = 0; i < 1000; i++)
                    {
                        b.ReadInt32();
                    }
                    // One hundred doubles, 800 bytes, are discarded before HEAT_VALUE. Both blocks
                    // use the same count here.
                    for (int i = 0; i < 100; i++)
                    {
                        b.ReadDouble();
                    }
                    // Ninety-five named doubles run from HEAT_VALUE through RHM80_S03, 760 bytes.
                    // The list is the same in both blocks.
                    _stream.Add(new StreamElement(RegisterNamesFC.HEAT_VALUE, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.DP_P_RATIO, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.MASS_OF_AIR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.A_CONSTANT, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.B_CONSTANT, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.E_CONSTANT, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.F_CONSTANT, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.SLOTTED_FPV, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.FLOWING_DENSITY, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.BASE_DENSITY, b.ReadDouble()));
                    // Five M1_ANNUBAR doubles follow the density values, in the order MANOM,
                    // LOCAT, FRA, K, THERM.
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_MANOM, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_LOCAT, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_FRA, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_K, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_THERM, b.ReadDouble()));
                    // ANALOG_IN1, IN2 and IN3 each store five doubles in the same order: 4MA,
                    // 20MA, LO, HI, MAINTAINS. Input n's 4MA value therefore lies 40 × (n − 1)
                    // bytes after ANALOG_IN1_4MA.
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_4MA, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_20MA, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_LO, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_HI, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_MAINTAINS, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_4MA, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_20MA, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_LO, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_HI, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_MAINTAINS, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_4MA, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_20MA, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_LO, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_HI, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_MAINTAINS, b.ReadDouble()));
                    // ANALOG_RTD has only LO, HI and MAINTAINS, three doubles instead of five, so
                    // the RTD group is 24 bytes long rather than 40.
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_LO, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_HI, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_MAINTAINS, b.ReadDouble()));
                    // AUX_2_K_FACTOR is a double, unlike AUX_MTR_K_FACTOR only in where it sits;
                    // the header one precedes the block and this one lies inside it.
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_2_K_FACTOR, b.ReadDouble()));
                    // Calibration values come in FACTOR-then-OFFSET pairs for AO, DP, PF, TF, AI1,
                    // AI2, AI3, RTD and ETF: nine pairs, 18 doubles, 144 bytes.
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AO_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AO_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_DP_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_DP_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_PF_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_PF_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_TF_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_TF_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AI1_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AI1_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AI2_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AI2_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AI3_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AI3_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_RTD_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_RTD_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_ETF_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_ETF_OFFSET, b.ReadDouble()));
                    // Six AUX_ORIFICE doubles, 01 to 06, take 48 bytes.
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_01, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_02, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_03, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_04, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_05, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_06, b.ReadDouble()));
                    // The V_CONE values are stored as six thresholds followed by six linear
                    // values. The THRESHOLD and LINEARFAC values in the tail instead alternate
                    // pair by pair. Each group has to keep its own ordering.
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_1, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_2, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_3, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_4, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_5, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_6, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_1, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_2, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_3, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_4, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_5, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_6, b.ReadDouble()));
                    // STEAM_QUALITY, ISO_ORIF_EDGE, ISO_ROUGHNESS and the two OVERRIDE_2_ISO
                    // values follow as five consecutive doubles.
                    _stream.Add(new StreamElement(RegisterNamesFC.STEAM_QUALITY, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ISO_ORIF_EDGE, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ISO_ROUGHNESS, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_2_ISO_KW, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_2_ISO_KR, b.ReadDouble()));
                    // Twenty RHM80 coefficients follow: ten Z values, then ten S values. Each set
                    // uses the index order 0, 10, 01, 11, 20, 02, 21, 12, 30, 03. That order is
                    // not numeric, so it must be copied exactly when editing.
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z0, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z10, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z01, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z11, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z20, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z02, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z21, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z12, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z30, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z03, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S0, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S10, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S01, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S11, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S20, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S02, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S21, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S12, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S30, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S03, b.ReadDouble()));
                    // 1805 doubles are discarded, so this block's double area totals 100 + 95 +
                    // 1805 = 2000 values, 16000 bytes. The other block skips 2805 here, for 3000.
                    for (int i = 0; i < 1805; i++)
                    {
                        b.ReadDouble();
                    }
                    // Two 9-byte slots are discarded with ReadBytes. At the end of the stream,
                    // ReadBytes returns fewer bytes instead of throwing, so a file that ends here
                    // fails only when a later ReadInt32 or ReadDouble throws EndOfStreamException.
                    for (int i = 0; i < 2; i++)
                    {
                        b.ReadBytes(9);
                    }
                    // Four input tags, for ANALOG_IN1 to IN3 and ANALOG_RTD, are read with width
                    // 9, in the same order as the fail codes and ranges above.
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_TAG, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_TAG, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_TAG, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_TAG, convertToString(b, 9)));
                    // Thirty-seven 9-byte slots are discarded, 333 bytes, between the input tags
                    // and the program variable tags.
                    for (int i = 0; i < 37; i++)
                    {
                        b.ReadBytes(9);
                    }
                    // Twenty-three PROGRAM_VARIABLE_TAG strings are read, 207 bytes if each call
                    // consumes 9.
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_1, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_2, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_3, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_4, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_5, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_6, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_7, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_8, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_9, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_10, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_11, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_12, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_13, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_14, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_15, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_16, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_17, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_18, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_19, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_20, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_21, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_22, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_23, convertToString(b, 9)));
                    // 34 discarded slots complete the tag area: 2 + 4 + 37 + 23 + 34 = 100 slots
                    // of 9 bytes, 900 bytes. In the other block the last skip is 234, for 300
                    // slots.
                    for (int i = 0; i < 34; i++)
                    {
                        b.ReadBytes(9);
                    }
                    // One hundred 13-byte slots, 1300 bytes, are read with ReadBytes and dropped.
                    // No value is kept from this area.
                    for (int i = 0; i < 100; i++)
                    {
                        b.ReadBytes(13);
                    }
                    // Sixty-nine PROGRAM_VARIABLE_STATEMENT strings, numbered 1 to 69, are read
                    // with width 17, 1173 bytes if each consumes its width.
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_1, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_2, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_3, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_4, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_5, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_6, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_7, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_8, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_9, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_10, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_11, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_12, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_13, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_14, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_15, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_16, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_17, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_18, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_19, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_20, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_21, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_22, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_23, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_24, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_25, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_26, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_27, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_28, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_29, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_30, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_31, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_32, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_33, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_34, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_35, convertToString(b, 17)));
                    // Statements 36 to 69 continue the same 17-byte stride; statement n begins 17
                    // × (n − 1) bytes after statement 1, so statement 69 begins 1156 bytes in.
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_36, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_37, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_38, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_39, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_40, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_41, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_42, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_43, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_44, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_45, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_46, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_47, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_48, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_49, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_50, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_51, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_52, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_53, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_54, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_55, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_56, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_57, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_58, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_59, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_60, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_61, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_62, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_63, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_64, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_65, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_66, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_67, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_68, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_69, convertToString(b, 17)));
                    // A loop that runs once discards one 17-byte slot between statement 69 and
                    // statement 1B. Each bank in this area therefore spans 70 slots, with the
                    // seventieth read and dropped.
                    for (int i = 0; i < 1; i++)
                    {
                        b.ReadBytes(17);
                    }
                    // Only 30 B statements are read in this block, against 69 in the other one.
                    // That gives 69 + 1 + 30 = 100 slots of 17 bytes, 1700 bytes.
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_1B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_2B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_3B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_4B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_5B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_6B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_7B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_8B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_9B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_10B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_11B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_12B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_13B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_14B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_15B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_16B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_17B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_18B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_19B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_20B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_21B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_22B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_23B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_24B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_25B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_26B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_27B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_28B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_29B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_30B, convertToString(b, 17)));
                    // One 21-byte slot is discarded before COMPANY_NAME, the same single skip the
                    // other block makes.
                    b.ReadBytes(21);
                    // COMPANY_NAME and METER_LOCATION use width 21, the widest string reads in the
                    // method.
                    _stream.Add(new StreamElement(RegisterNamesFC.COMPANY_NAME, convertToString(b, 21)));
                    _stream.Add(new StreamElement(RegisterNamesFC.METER_LOCATION, convertToString(b, 21)));
                    // 97 discarded 21-byte slots finish the block: 1 + 2 + 97 = 100 slots, 2100
                    // bytes. When every convertToString call consumes its width, the whole block
                    // is 360 + 8000 + 16000 + 900 + 1300 + 1700 + 2100 = 30360 bytes.
                    for (int i = 0; i < 97; i++)
                    {
                        b.ReadBytes(21);
                    }
                }
                // The second layout has the same field sequence up to the statements, but larger
                // discarded areas and more statement banks. Both ifs start from the same position,
                // so only the matching one may move it.
                if (_fileType == 2863311521)
                {
                    // The same thirty 12-byte boolean statements as the first block, 360 bytes.
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_1, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_2, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_3, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_4, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_5, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_6, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_7, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_8, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_9, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_10, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_11, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_12, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_13, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_14, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_15, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_16, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_17, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_18, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_19, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_20, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_21, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_22, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_23, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_24, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_25, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_26, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_27, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_28, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_29, convertToString(b, 12)));
                    _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_30, convertToString(b, 12)));
                    // The same 100-integer skip as in the first block (5 + 5 + 1 + 9 + 12 + 68),
                    // so UNIT_ID again lies 400 bytes after the booleans.
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    // These grouped loops of 5, 9 and 68 match the first block value for value; a
                    // change to one skip count here without the same change there makes the two
                    // layouts read UNIT_ID from different relative places.
                    for (int i = 0; i < 5; i++)
                    {
                        b.ReadInt32();
                    }
                    b.ReadInt32();
                    for (int i = 0; i < 9; i++)
                    {
                        b.ReadInt32();
                    }
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    b.ReadInt32();
                    for (int i = 0; i < 68; i++)
                    {
                        b.ReadInt32();
                    }
                    // The same 78 named integers in the same order. A change to this list in one
                    // block has to be made in the other too, or the two layouts drift apart.
                    _stream.Add(new StreamElement(RegisterNamesFC.UNIT_ID, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_CONTRAST, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_DELAY, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.USE_SLOW_PULSE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.SLOW_PULSE_CUTOFF, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.GAS_OR_LIQUID, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.FLOATING_POINT_BYTES, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.SENDING_SEQUENCE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_FAIL_CODE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_FAIL_CODE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_FAIL_CODE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_FAIL_CODE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.DP_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.TF_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE1_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE2_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PID_PRESSURE_BASE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PF_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE3_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.SPARE4_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RTD_OR_ANALOG_IN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_MODE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_MODE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_MODE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.STATUS2_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.STATUS3_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.STATUS4_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AGA7_FREQ_IO, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX1_FREQ_IO, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX2_FREQ_IO, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_UNITS, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AGA7_BOUNCE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_INPUT_1_SAVED_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_INPUT_2_SAVED_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_INPUT_3_SAVED_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RTD_SAVED_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ETF_SAVED_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AO_SAVED_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_DP_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_PF_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_TF_CALIBRATION_INDEX, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.BSW_ASSIGN, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_NUMBER, b.ReadInt32()));
                    // The calendar fields are again stored unchecked, exactly as in the first
                    // block.
                    _stream.Add(new StreamElement(RegisterNamesFC.FWD_MONTH, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.FWD_DAY, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.BACK_MONTH, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.BACK_DAY, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.DAYLIGHT_ENABLE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PID_FLOW_INPUT, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_2_SENSOR_ENBL, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_2_AUTO_TIME_ENBL, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_2_CONTRL_ENBL, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_ON_CYCLE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_DELAY_CYCLE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_OFF_CYCLE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_SHUTDN_CYCLE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_AUTO_ON, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_AUTO_OFF, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_2_SYNC_ENBL, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_SYNC_TIME, b.ReadInt32()));
                    // As in the first block, four CUSTOM_VARIABLE values are read whatever
                    // CUSTOM_NUMBER_OF_VARIABLES holds.
                    _stream.Add(new StreamElement(RegisterNamesFC.CUSTOM_NUMBER_OF_VARIABLES, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CUSTOM_STORAGE_MODE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CUSTOM_VARIABLE_1, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CUSTOM_VARIABLE_2, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CUSTOM_VARIABLE_3, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CUSTOM_VARIABLE_4, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CUSTOM_INTERVAL, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.BLUETOOTH_ENBL, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_2_EARLY_PROTECT, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_5_ARRIV_ALLOW, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_5_MIN_TRAVEL, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.PLUNGER_4_DELAY_START, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ISO_TAP_TYPE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ISO_PLATE_AGE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CHOKE_DOWNSTREAM, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CHOKE_K2, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ACCELABAR_SIZE, b.ReadInt32()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ACCELABAR_PIPE_MATERIAL, b.ReadInt32()));
                    // 1822 discarded integers make this block's first integer area 100 + 78 + 1822
                    // = 2000 values, twice the first block's 1000.
                    for (int i = 0; i < 1822; i++)
                    {
                        b.ReadInt32();
                    }
                    // 2000 more discarded integers bring the integer area to 4000 values, 16000
                    // bytes.
                    for (int i = 0; i < 2000; i++)
                    {
                        b.ReadInt32();
                    }
                    // The same 100 discarded doubles as in the first block, 800 bytes.
                    for (int i = 0; i < 100; i++)
                    {
                        b.ReadDouble();
                    }
                    // The same 95 named doubles as in the first block, from HEAT_VALUE through
                    // RHM80_S03, 760 bytes.
                    _stream.Add(new StreamElement(RegisterNamesFC.HEAT_VALUE, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.DP_P_RATIO, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.MASS_OF_AIR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.A_CONSTANT, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.B_CONSTANT, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.E_CONSTANT, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.F_CONSTANT, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.SLOTTED_FPV, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.FLOWING_DENSITY, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.BASE_DENSITY, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_MANOM, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_LOCAT, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_FRA, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_K, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_THERM, b.ReadDouble()));
                    // The analog input groups keep the five-double stride of 40 bytes per input
                    // and the three-double RTD group, as in the first block.
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_4MA, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_20MA, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_LO, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_HI, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_MAINTAINS, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_4MA, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_20MA, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_LO, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_HI, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_MAINTAINS, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_4MA, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_20MA, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_LO, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_HI, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_MAINTAINS, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_LO, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_HI, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_MAINTAINS, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_2_K_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AO_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AO_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_DP_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_DP_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_PF_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_PF_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_TF_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_TF_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AI1_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AI1_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AI2_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AI2_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AI3_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_AI3_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_RTD_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_RTD_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_ETF_FACTOR, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.CALIBRATION_ETF_OFFSET, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_01, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_02, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_03, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_04, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_05, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_06, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_1, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_2, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_3, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_4, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_5, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_6, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_1, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_2, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_3, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_4, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_5, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_6, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.STEAM_QUALITY, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ISO_ORIF_EDGE, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.ISO_ROUGHNESS, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_2_ISO_KW, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_2_ISO_KR, b.ReadDouble()));
                    // The RHM80 Z and S values use the same non-numeric index order as in the
                    // first block.
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z0, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z10, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z01, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z11, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z20, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z02, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z21, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z12, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z30, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_Z03, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S0, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S10, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S01, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S11, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S20, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S02, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S21, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S12, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S30, b.ReadDouble()));
                    _stream.Add(new StreamElement(RegisterNamesFC.RHM80_S03, b.ReadDouble()));
                    // 2805 discarded doubles give 100 + 95 + 2805 = 3000 doubles, 24000 bytes,
                    // against 2000 in the first block.
                    for (int i = 0; i < 2805; i++)
                    {
                        b.ReadDouble();
                    }
                    // Two discarded 9-byte slots, as in the first block, before the four input
                    // tags.
                    for (int i = 0; i < 2; i++)
                    {
                        b.ReadBytes(9);
                    }
                    // The four input tags at width 9, in the same place relative to the tag area
                    // as in the first block.
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN1_TAG, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN2_TAG, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_IN3_TAG, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_RTD_TAG, convertToString(b, 9)));
                    // Thirty-seven discarded 9-byte slots, unchanged from the first block.
                    for (int i = 0; i < 37; i++)
                    {
                        b.ReadBytes(9);
                    }
                    // The same 23 program variable tags at width 9.
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_1, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_2, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_3, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_4, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_5, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_6, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_7, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_8, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_9, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_10, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_11, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_12, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_13, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_14, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_15, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_16, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_17, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_18, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_19, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_20, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_21, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_22, convertToString(b, 9)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_23, convertToString(b, 9)));
                    // 234 discarded slots: 2 + 4 + 37 + 23 + 234 = 300 slots of 9 bytes, 2700
                    // bytes.
                    for (int i = 0; i < 234; i++)
                    {
                        b.ReadBytes(9);
                    }
                    // 300 discarded 13-byte slots, 3900 bytes, three times the first block's area.
                    for (int i = 0; i < 300; i++)
                    {
                        b.ReadBytes(13);
                    }
                    // The first 69-statement bank, read at width 17 like the first block's.
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_1, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_2, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_3, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_4, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_5, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_6, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_7, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_8, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_9, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_10, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_11, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_12, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_13, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_14, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_15, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_16, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_17, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_18, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_19, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_20, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_21, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_22, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_23, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_24, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_25, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_26, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_27, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_28, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_29, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_30, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_31, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_32, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_33, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_34, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_35, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_36, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_37, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_38, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_39, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_40, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_41, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_42, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_43, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_44, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_45, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_46, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_47, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_48, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_49, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_50, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_51, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_52, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_53, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_54, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_55, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_56, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_57, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_58, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_59, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_60, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_61, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_62, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_63, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_64, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_65, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_66, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_67, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_68, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_69, convertToString(b, 17)));
                    // One 17-byte slot discarded between banks, as before.
                    for (int i = 0; i < 1; i++)
                    {
                        b.ReadBytes(17);
                    }
                    // All 69 B statements are read here, where the first block reads only 30.
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_1B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_2B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_3B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_4B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_5B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_6B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_7B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_8B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_9B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_10B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_11B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_12B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_13B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_14B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_15B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_16B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_17B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_18B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_19B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_20B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_21B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_22B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_23B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_24B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_25B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_26B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_27B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_28B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_29B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_30B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_31B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_32B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_33B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_34B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_35B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_36B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_37B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_38B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_39B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_40B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_41B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_42B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_43B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_44B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_45B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_46B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_47B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_48B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_49B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_50B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_51B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_52B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_53B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_54B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_55B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_56B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_57B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_58B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_59B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_60B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_61B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_62B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_63B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_64B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_65B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_66B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_67B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_68B, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_69B, convertToString(b, 17)));
                    // A discarded separator slot between the B and C banks.
                    for (int i = 0; i < 1; i++)
                    {
                        b.ReadBytes(17);
                    }
                    // The C, D and E banks exist only in this layout. Each holds 69 statements and
                    // is preceded by one discarded slot.
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_1C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_2C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_3C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_4C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_5C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_6C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_7C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_8C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_9C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_10C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_11C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_12C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_13C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_14C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_15C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_16C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_17C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_18C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_19C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_20C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_21C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_22C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_23C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_24C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_25C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_26C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_27C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_28C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_29C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_30C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_31C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_32C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_33C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_34C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_35C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_36C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_37C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_38C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_39C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_40C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_41C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_42C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_43C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_44C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_45C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_46C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_47C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_48C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_49C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_50C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_51C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_52C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_53C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_54C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_55C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_56C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_57C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_58C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_59C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_60C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_61C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_62C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_63C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_64C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_65C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_66C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_67C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_68C, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_69C, convertToString(b, 17)));
                    // A discarded separator slot between the C and D banks.
                    for (int i = 0; i < 1; i++)
                    {
                        b.ReadBytes(17);
                    }
                    // The D bank, 69 statements at width 17.
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_1D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_2D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_3D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_4D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_5D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_6D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_7D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_8D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_9D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_10D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_11D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_12D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_13D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_14D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_15D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_16D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_17D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_18D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_19D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_20D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_21D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_22D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_23D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_24D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_25D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_26D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_27D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_28D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_29D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_30D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_31D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_32D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_33D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_34D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_35D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_36D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_37D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_38D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_39D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_40D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_41D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_42D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_43D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_44D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_45D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_46D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_47D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_48D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_49D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_50D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_51D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_52D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_53D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_54D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_55D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_56D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_57D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_58D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_59D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_60D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_61D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_62D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_63D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_64D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_65D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_66D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_67D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_68D, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_69D, convertToString(b, 17)));
                    // A discarded separator slot between the D and E banks.
                    for (int i = 0; i < 1; i++)
                    {
                        b.ReadBytes(17);
                    }
                    // The E bank, the last of five 69-statement banks.
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_1E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_2E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_3E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_4E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_5E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_6E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_7E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_8E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_9E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_10E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_11E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_12E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_13E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_14E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_15E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_16E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_17E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_18E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_19E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_20E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_21E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_22E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_23E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_24E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_25E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_26E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_27E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_28E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_29E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_30E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_31E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_32E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_33E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_34E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_35E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_36E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_37E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_38E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_39E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_40E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_41E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_42E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_43E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_44E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_45E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_46E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_47E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_48E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_49E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_50E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_51E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_52E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_53E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_54E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_55E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_56E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_57E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_58E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_59E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_60E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_61E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_62E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_63E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_64E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_65E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_66E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_67E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_68E, convertToString(b, 17)));
                    _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_69E, convertToString(b, 17)));
                    // 251 discarded 17-byte slots complete the statement area: 5 banks × 69 + 4
                    // separators + 251 = 600 slots, 10200 bytes.
                    for (int i = 0; i < 251; i++)
                    {
                        b.ReadBytes(17);
                    }
                    // One 21-byte slot discarded before COMPANY_NAME, as in the first block.
                    b.ReadBytes(21);
                    // COMPANY_NAME and METER_LOCATION at width 21, the same place relative to the
                    // 21-byte area as in the first block.
                    _stream.Add(new StreamElement(RegisterNamesFC.COMPANY_NAME, convertToString(b, 21)));
                    _stream.Add(new StreamElement(RegisterNamesFC.METER_LOCATION, convertToString(b, 21)));
                    // 297 discarded slots: 1 + 2 + 297 = 300 slots of 21 bytes, 6300 bytes. When
                    // each string read consumes its width, this block totals 360 + 16000 + 24000 +
                    // 2700 + 3900 + 10200 + 6300 = 63460 bytes.
                    for (int i = 0; i < 297; i++)
                    {
                        b.ReadBytes(21);
                    }
                }
                // The tail is read for every file, whether a layout matched or not, so its offsets
                // are given relative to its start. That start is 1288 + 30360 = 31648 for the
                // first layout, 1288 + 63460 = 64748 for the second and 1288 for neither. The
                // first Int32 of the tail is discarded.
                b.ReadInt32();
                // Six settings for the second port, at relative offsets 4 through 27.
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_MODBUS_TYPE, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_PARITY, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_BAUDRATE, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_RTS_DELAY, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_PBAUDRATE, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_NULLS, b.ReadInt32()));
                // A discarded integer at relative 28.
                b.ReadInt32();
                // PORT_RS232_485 is at relative 32, followed by another discarded integer at 36.
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_RS232_485, b.ReadInt32()));
                b.ReadInt32();
                // Seven main-port settings occupy 40 through 67. That is one more than the second
                // port has, because PORT_MAIN_RTS_TYPE has no second-port counterpart here.
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_MODBUS_TYPE, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_PARITY, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_BAUDRATE, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_RTS_DELAY, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_PBAUDRATE, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_NULLS, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_RTS_TYPE, b.ReadInt32()));
                // Two discarded integers at 68 and 72; the doubles that follow start at 76.
                b.ReadInt32();
                b.ReadInt32();
                // DENSITY_DRY_AIR is at 76, RELATIV_DENSITY at 84, FLOW_HI_LIMIT at 92 and
                // FLOW_LO_LIMIT at 100, all doubles. The limits are read as stored; nothing here
                // checks that the high limit exceeds the low one.
                _stream.Add(new StreamElement(RegisterNamesFC.DENSITY_DRY_AIR, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.RELATIV_DENSITY, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.FLOW_HI_LIMIT, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.FLOW_LO_LIMIT, b.ReadDouble()));
                // FLOW_EQ_TYPE and DENS_EQ_TYPE, at 108 and 112, are integers read between runs of
                // doubles.
                _stream.Add(new StreamElement(RegisterNamesFC.FLOW_EQ_TYPE, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.DENS_EQ_TYPE, b.ReadInt32()));
                // METER_NAME is a 9-byte string at 116. Because 9 is not a multiple of four, every
                // value from here up to the single ReadByte further down starts at an odd offset,
                // beginning with the discarded Int32 at 125.
                _stream.Add(new StreamElement(RegisterNamesFC.METER_NAME, convertToString(b, 9)));
                b.ReadInt32();
                // Eleven doubles run from DP_CUTOFF at 129 through DNSTRM_TAP at 209.
                _stream.Add(new StreamElement(RegisterNamesFC.DP_CUTOFF, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.ISENTROPIC_EXP, b.ReadDouble()));
                // ORIFICE_ID is at 145 and PIPE_ID at 161, with ORIF_THERM between them. The
                // orifice and pipe values are interleaved, not grouped by part.
                _stream.Add(new StreamElement(RegisterNamesFC.ORIFICE_ID, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.ORIF_THERM, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.PIPE_ID, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.ORIF_REF_T, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.PIPE_REF_T, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.PIPE_THERM, b.ReadDouble()));
                // VISCOSITY at 193 is followed by UPSTRM_TAP at 201 and DNSTRM_TAP at 209.
                _stream.Add(new StreamElement(RegisterNamesFC.VISCOSITY, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.UPSTRM_TAP, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.DNSTRM_TAP, b.ReadDouble()));
                // The double at 217 is discarded, so K_FACTOR is at 225 and MTR_FACTOR at 233.
                b.ReadDouble();
                _stream.Add(new StreamElement(RegisterNamesFC.K_FACTOR, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MTR_FACTOR, b.ReadDouble()));
                // Seven discarded doubles cover 241 to 296.
                b.ReadDouble();
                b.ReadDouble();
                b.ReadDouble();
                b.ReadDouble();
                b.ReadDouble();
                b.ReadDouble();
                b.ReadDouble();
                // Four THRESHOLD/LINEARFAC pairs alternate from 297 to 360. Each threshold is
                // followed directly by its factor, unlike the V_CONE lists in the blocks.
                _stream.Add(new StreamElement(RegisterNamesFC.THRESHOLD1, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.LINEARFAC1, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.THRESHOLD2, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.LINEARFAC2, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.THRESHOLD3, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.LINEARFAC3, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.THRESHOLD4, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.LINEARFAC4, b.ReadDouble()));
                // Integers alternate between discarded and kept: 361 discarded, FLOW_CUTOFF at
                // 365, 369 discarded, Y_FACTOR at 373. FLOW_CUTOFF is an integer here, while
                // DP_CUTOFF above is a double.
                b.ReadInt32();
                _stream.Add(new StreamElement(RegisterNamesFC.FLOW_CUTOFF, b.ReadInt32()));
                b.ReadInt32();
                // Y_FACTOR is read with ReadInt32, so the file holds it as a four-byte integer,
                // not a double.
                _stream.Add(new StreamElement(RegisterNamesFC.Y_FACTOR, b.ReadInt32()));
                // A single byte at 377 is discarded. It is the only one-byte read in the method
                // and brings offsets back to even: the discarded Int32 that follows is at 378 and
                // MOL_01 at 382. Dropping this read would shift the rest of the tail by one byte
                // and garble every double after it.
                b.ReadByte();
                b.ReadInt32();
                // Twenty-one MOL doubles, 168 bytes, run from 382 through 549. MOL_n is at 382 + 8
                // × (n − 1), so MOL_21 starts at 542.
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_01, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_02, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_03, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_04, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_05, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_06, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_07, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_08, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_09, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_10, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_11, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_12, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_13, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_14, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_15, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_16, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_17, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_18, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_19, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_20, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MOL_21, b.ReadDouble()));
                // One discarded double at 550, then five discarded integers at 558 through 577.
                b.ReadDouble();
                b.ReadInt32();
                b.ReadInt32();
                b.ReadInt32();
                b.ReadInt32();
                b.ReadInt32();
                // OVERRIDE_2_TEMPERATURE is at 578 and OVERRIDE_2_PRESSURE at 586; the double at
                // 594 is discarded.
                _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_2_TEMPERATURE, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_2_PRESSURE, b.ReadDouble()));
                b.ReadDouble();
                // OVERRIDE_3_WATER_FACTOR is at 602 and OVERRIDE_FPV at 610.
                _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_3_WATER_FACTOR, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_FPV, b.ReadDouble()));
                // Four discarded doubles cover 618 to 649.
                b.ReadDouble();
                b.ReadDouble();
                b.ReadDouble();
                b.ReadDouble();
                // OVERRIDE_2_BSW is at 650, followed by a discarded double at 658 and a discarded
                // integer at 666.
                _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_2_BSW, b.ReadDouble()));
                b.ReadDouble();
                b.ReadInt32();
                // The flow loop stores two integers and then two doubles, at 670, 674, 678 and
                // 686. The pressure loop repeats the same int, int, double, double pattern from
                // 694, so both loops share one 24-byte shape.
                _stream.Add(new StreamElement(RegisterNamesFC.PID_FLOW_LOOP_USED, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.PID_FLOW_ACTING, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_FLOW_SET_POINT, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_FLOW_MAXIMUM, b.ReadDouble()));
                // The pressure loop's two integers are at 694 and 698, and its set point and
                // maximum at 702 and 710.
                _stream.Add(new StreamElement(RegisterNamesFC.PID_PRESSURE_LOOP_USED, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.PID_PRESSURE_ACTING, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_PRESSURE_SET_POINT, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_PRESSURE_MAXIMUM, b.ReadDouble()));
                // PID_SIGNAL is at 718 and PID_FLOW_BASE at 722, both integers. PID_PRESSURE_BASE
                // was read earlier, inside the conditional block, so a file matching neither
                // layout gets no PID_PRESSURE_BASE entry at all.
                _stream.Add(new StreamElement(RegisterNamesFC.PID_SIGNAL, b.ReadInt32()));
                _stream.Add(new StreamElement(RegisterNamesFC.PID_FLOW_BASE, b.ReadInt32()));
                // Seven PID doubles run from 726 through 781: pressure gain and reset, flow gain
                // and reset, then minimum, output and maximum.
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_PRESSURE_GAIN, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_PRESSURE_RESET, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_FLOW_GAIN, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_FLOW_RESET, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_MINIMUM, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_OUTPUT, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_MAXIMUM, b.ReadDouble()));
                // A discarded integer at 782 comes before the first multivariable group.
                b.ReadInt32();
                // Each multivariable group is three doubles and one integer, then a discarded
                // integer, 32 bytes in all. DP starts at 786, TF at 818 and PF at 850.
                _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_DP_LO, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_DP_HI, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_DP_MAINT, b.ReadDouble()));
                // MV_DP_FC at 810 closes the DP group; the integer at 814 is discarded.
                _stream.Add(new StreamElement(RegisterNamesFC.MV_DP_FC, b.ReadInt32()));
                b.ReadInt32();
                _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_TF_LO, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_TF_HI, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_TF_MAINT, b.ReadDouble()));
                // MV_TF_FC at 842 closes the TF group, followed by a discarded integer at 846.
                _stream.Add(new StreamElement(RegisterNamesFC.MV_TF_FC, b.ReadInt32()));
                b.ReadInt32();
                _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_PF_LO, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_PF_HI, b.ReadDouble()));
                _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_PF_MAINT, b.ReadDouble()));
                // MV_PF_FC at 874 is the last read and ends the tail at relative 878. Bytes past
                // it are never read, so a longer file still succeeds and its extra content is
                // ignored. With 9-byte strings, the whole file is 32526 bytes for the first
                // layout, 65626 for the second and 2166 for neither.
                _stream.Add(new StreamElement(RegisterNamesFC.MV_PF_FC, b.ReadInt32()));


            }
            catch (Exception ex)
            {
                // Only the exception's Message is kept; its type and the stream position at
                // failure are not recorded. This method sets errorMessage only on failure and
                // never clears it on success.
                errorMessage = ex.Message;

                // Returning false leaves in _stream every entry added before the failing read. A
                // caller that keeps using _stream after a false result sees a partial list.
                return false;
            }
            // Reached only when every read succeeded. The final position is not compared with the
            // stream length, so success says nothing about trailing bytes.
            return true;
        }
    }
}
