/*
 * Reads a binary chart configuration from the start of a stream and turns the fields it keeps into
 * StreamElement entries, each pairing a RegisterNamesFC name with an int, a double or a
 * convertToString result, appended to _stream in file order. The file is a packed run of fields
 * read with BinaryReader, so position alone ties a value to its register: every read, whether kept
 * or thrown away, moves the cursor for the next one. A shared header comes first, then one of two
 * layout blocks chosen by comparing _fileType with two constants, then a shared port, meter and
 * control section. Any exception turns into a false return with its message in errorMessage.
 */
using System;
using System.IO;

namespace Dynacom.ConfigurationFile
{
  partial class ConfFileConverter
  {
    
    /*------------------------------------------------------------------------*/
    // *** conversions ***
    // ecb
    private bool loadECHART(BinaryReader b)
    {
      // Since chart configuration file does not have all the variables in the model file
      // Read the equivalent variables to model file variables and initialize others to
      // zero (assumed, for now, in this code)
        try {
          // Rewinds to offset 0 wherever the caller left the stream, so every offset below counts
          // from the first byte. Setting Position needs a seekable base stream; on a non-seekable
          // one the setter throws, and the catch at the end reports it as a failed load.
          b.BaseStream.Position = 0;
          // The leading Int32 is read only to move past it. Nothing in this method branches on it.
          // The layout choice further down comes from _fileType, a field this method reads but
          // never assigns.
          b.ReadInt32();  // file version

          // From here on each kept field becomes one StreamElement, appended in read order.
          // ReadInt32 takes four bytes in little-endian order, so this first kept value starts at
          // offset 4, and the eight ints up to DISABLE_ALARMS fill offsets 4 to 35.
          _stream.Add(new StreamElement(RegisterNamesFC.US_OR_METRIC, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.FLOW_UNITS, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.PRESSURE_UNITS, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.DP_UNITS, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.DAY_START_HOUR, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.FLOWRATE_DISPLAY, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.FLOW_AVG_SECONDS, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.DISABLE_ALARMS, b.ReadInt32()));
          // The two discarded ints at offsets 36 and 40 must still be read. Dropping either read
          // would make ANALOG_OUT_ASSIGN, and every field after it, take its neighbour's bytes,
          // and no exception would point at the cause.
          b.ReadInt32();  // reserved for future use
          b.ReadInt32();  // SpareParm2;  reserved for future use
          // This is the last int of the header group, at offset 44. Twelve ints (48 bytes) have
          // now been consumed. Reads are packed with no alignment padding, so the first double
          // starts at offset 48, which is simply the sum of the sizes before it.
          _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_OUT_ASSIGN, b.ReadInt32()));
          // Each ReadDouble takes eight bytes. The offsets are BASE_TEMPERATURE at 48,
          // BASE_PRESSURE at 56 and ATMOSPHER_PF at 64, then two discarded doubles at 72 and 80,
          // which put ANALOG_OUT_MA4 at 88.
          _stream.Add(new StreamElement(RegisterNamesFC.BASE_TEMPERATURE, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.BASE_PRESSURE, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.ATMOSPHER_PF, b.ReadDouble()));
          b.ReadDouble();   // RESERVED_01;  reserved for future use
          b.ReadDouble();   // SpareParm1;  reserved for future use
          _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_OUT_MA4, b.ReadDouble()));
          // Three discarded doubles at 96, 104 and 112 put ANALOG_OUT_MA20 at 120. The three
          // discarded after it fill 128 to 151, so the two pulse values land at 152 and 160.
          b.ReadDouble();   // RESERVED_02;  reserved for future use
          b.ReadDouble();   // RESERVED_03;  reserved for future use
          b.ReadDouble();   // RESERVED_04;  reserved for future use
          _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_OUT_MA20, b.ReadDouble()));
          b.ReadDouble();   // SpCal_OutMa0;  reserved for future use
          b.ReadDouble();   // SpCal_OutMa20;  reserved for future use
          b.ReadDouble();   // RESERVED_05;  reserved for future use
          _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PULSE_1, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PULSE_2, b.ReadDouble()));
          // This last discarded double of the group sits at offset 168, so the double group ends
          // at byte 176, where the first text tag is read.
          b.ReadDouble();   // RESERVED_06;  reserved for future use
          // Text fields go through convertToString with a width. Whatever position that call
          // leaves becomes the start of the next field, so the widths given here must match the
          // file. If each of these four calls consumes its 9 bytes, STATUS_ASSIGN is read at
          // offset 212.
          _stream.Add(new StreamElement(RegisterNamesFC.ANALOG_OUT_TAG, this.convertToString(b, 9)));
          _stream.Add(new StreamElement(RegisterNamesFC.MV_DP_TAG, this.convertToString(b, 9)));
          _stream.Add(new StreamElement(RegisterNamesFC.MV_PF_TAG, this.convertToString(b, 9)));
          _stream.Add(new StreamElement(RegisterNamesFC.MV_TF_TAG, this.convertToString(b, 9)));
          // Int32 reads resume directly after the tags, with no realignment between text and
          // numbers. If a tag read consumed a different number of bytes, these three assignment
          // ints would be assembled from the wrong bytes.
          _stream.Add(new StreamElement(RegisterNamesFC.STATUS_ASSIGN, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.SWITCH1_ASSIGN, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.SWITCH2_ASSIGN, b.ReadInt32()));

          // The loop body runs once, for ii equal to 0, so it discards exactly one Int32, the same
          // as a single ReadInt32. Raising the bound would change how many reserved ints sit
          // between SWITCH2_ASSIGN and PULSE_WIDTH.
          for (int ii = 0; ii < 1; ii++)
            b.ReadInt32();  // reserved spare variables;  reserved for future use
          // PULSE_WIDTH, six display assignments and four display maxima follow one another with
          // no reserved gaps. That makes eleven consecutive kept ints, 44 bytes.
          _stream.Add(new StreamElement(RegisterNamesFC.PULSE_WIDTH, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_01, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_02, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_03, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_04, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_05, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_ASSIGNMENT_06, b.ReadInt32()));
          // The four display maximum values are read as Int32 like their neighbours, not as
          // doubles, so each takes four bytes, and the stored element holds an int.
          _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_MAX_VALUE_DP, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_MAX_VALUE_PF, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_MAX_VALUE_TF, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_MAX_VALUE_FL, b.ReadInt32()));
          // Forty two-byte Modbus shift slots follow. Whatever the 2BYTES in the name suggests,
          // each is stored in the file as a full four-byte Int32, so the run takes 160 bytes.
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
          // The numbering runs from 1 to 40 with each name used once. If two Adds were swapped,
          // values would attach to the wrong slot numbers without any exception, because only the
          // order of reads decides which value each name gets.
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

          // Ninety four-byte shift slots, also one Int32 each, take 360 bytes. They start
          // immediately after MODBUS_SHIFT_2BYTES_40.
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
          // Slots 41 to 90 continue the same run. The count of ninety comes only from the number
          // of Add calls here, and the floating-point group begins after all ninety have been
          // read.
          _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_40, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_41, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_42, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_43, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_4BYTES_44, b.ReadInt32()));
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

          // One hundred floating-point shift slots follow. They too are read as Int32 values
          // rather than floats, because what is stored is a four-byte integer setting for each
          // slot, 400 bytes in total.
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
          // The three shift runs together consume 40 + 90 + 100 = 230 ints, or 920 bytes, between
          // the display settings and the screen selections.
          _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_FLOATING_POINT_49, b.ReadInt32()));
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

          // Twelve text-screen selections numbered 00 to 11 come next. Their numbering starts at
          // zero, unlike the graphic selections after them, but each is just one Int32 read in
          // turn.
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

          // Six graphic-screen selections numbered 01 to 06 follow the text selections without a
          // gap, making eighteen screen ints in all.
          _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_01, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_02, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_03, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_04, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_05, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.GRAPHIC_SCREEN_SELECTIONS_06, b.ReadInt32()));

          // Three spare ints are consumed before AUX_MTR_K_FACTOR, so that double is read from its
          // own eight bytes rather than from spare space.
          b.ReadInt32();    // fSpareInt4
          b.ReadInt32();    // fSpareInt5
          b.ReadInt32();    // fSpareInt6
          _stream.Add(new StreamElement(RegisterNamesFC.AUX_MTR_K_FACTOR, b.ReadDouble()));
          // MODBUS_SHIFT_UPDATE_F3 is the last field that every file shares before the layout
          // split. After it the reader is at the start of a layout block or, when _fileType
          // matches neither constant, already at the port section.
          _stream.Add(new StreamElement(RegisterNamesFC.MODBUS_SHIFT_UPDATE_F3, b.ReadInt32()));

          // This selects the first of two layout blocks. Both blocks keep the same registers in
          // the same order and differ only in how many reserved slots and table entries surround
          // them, so reading with the wrong block throws every later field out of step. When
          // _fileType equals neither constant, both blocks are skipped and no error is raised.
          if (_fileType == 0xAAAAAAAAu)
          {
            // Thirty boolean statements are read as text of width 12. If each call consumes its
            // width, the group takes 360 bytes before the reserved ints.
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_1, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_2, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_3, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_4, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_5, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_6, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_7, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_8, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_9, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_10, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_11, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_12, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_13, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_14, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_15, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_16, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_17, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_18, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_19, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_20, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_21, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_22, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_23, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_24, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_25, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_26, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_27, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_28, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_29, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_30, this.convertToString(b, 12)));
            // One hundred Int32 values are discarded before UNIT_ID: five named dummies, a loop of
            // 5, one more, a loop of 9, twelve named dummies and a loop of 68. That is
            // 5+5+1+9+12+68 = 100 ints, or 400 bytes.
            b.ReadInt32();    // dummy01;
            b.ReadInt32();    // dummy02;
            b.ReadInt32();    // dummy03;
            b.ReadInt32();    // dummy04;
            b.ReadInt32();    // dummy05;
            // This loop and the others like it only move the reader forward. Each result is thrown
            // away, and the counter is not used inside the body.
            for (int ii = 0; ii < 5; ii++)
              b.ReadInt32();  // dummy usto

            b.ReadInt32();    // dummy11;
            for (int ii = 0; ii < 9; ii++)
              b.ReadInt32();  // dummy01;
            b.ReadInt32();    // dummy21;
            b.ReadInt32();    // dummy22;
            b.ReadInt32();    // dummy23;
            b.ReadInt32();    // dummy24;
            b.ReadInt32();    // dummy25;
            b.ReadInt32();    // dummy26;
            b.ReadInt32();    // dummy27;
            b.ReadInt32();    // dummy28;
            b.ReadInt32();    // dummy29;
            b.ReadInt32();    // dummy30;
            b.ReadInt32();    // dummy31;
            b.ReadInt32();    // dummy32;
            // The 68 completes the 100 reserved ints. Keeping this sum at 100 is what puts UNIT_ID
            // at the right position in this block.
            for (int ii = 0; ii < 68; ii++)
              b.ReadInt32();  // reserved spare variables;

            // UNIT_ID through SENDING_SEQUENCE are eight consecutive kept ints. The four dummy
            // parameters after them are read and dropped.
            _stream.Add(new StreamElement(RegisterNamesFC.UNIT_ID, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_CONTRAST, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_DELAY, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.USE_SLOW_PULSE, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.SLOW_PULSE_CUTOFF, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.GAS_OR_LIQUID, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.FLOATING_POINT_BYTES, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.SENDING_SEQUENCE, b.ReadInt32()));
            b.ReadInt32();    // Dummy Parm 03
            b.ReadInt32();    // Dummy Parm 21
            b.ReadInt32();    // Dummy Parm 22
            b.ReadInt32();    // Dummy Parm 23

            // The assignment group holds four kept ints, one discarded int, then PF_ASSIGN and
            // three more kept ints. Because of that discarded int, PF_ASSIGN is the sixth int of
            // the group, not the fifth.
            _stream.Add(new StreamElement(RegisterNamesFC.DP_ASSIGN, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.TF_ASSIGN, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.SPARE1_ASSIGN, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.SPARE2_ASSIGN, b.ReadInt32()));
            b.ReadInt32();    // Dummy ParmAssign5
            _stream.Add(new StreamElement(RegisterNamesFC.PF_ASSIGN, b.ReadInt32()));
            // These size and pipe-material registers are appended here and again after
            // BLUETOOTH_ENBL further down, so this block adds two elements under each of those
            // names, taken from two different file positions.
            _stream.Add(new StreamElement(RegisterNamesFC.ACCELABAR_SIZE, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.ACCELABAR_PIPE_MATERIAL, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.RTD_OR_ANALOG_IN, b.ReadInt32()));

            // Six flow dummies are consumed so that AGA7_FREQ_IO lands on the seventh int after
            // RTD_OR_ANALOG_IN.
            b.ReadInt32();    // Dummy ParmFlow02
            b.ReadInt32();    // Dummy ParmFlow03
            b.ReadInt32();    // Dummy ParmFlow04
            b.ReadInt32();    // Dummy ParmFlow05
            b.ReadInt32();    // Dummy ParmFlow06
            b.ReadInt32();    // Dummy ParmFlow07
            _stream.Add(new StreamElement(RegisterNamesFC.AGA7_FREQ_IO, b.ReadInt32()));
            // for .econfig file version 4010 on, fSetupScreenDisplayChoice1 = NotUsed and fSetupScreenDisplayChoice2 = NotUsed must be placed BEFORE DisplayFormat!
            _stream.Add(new StreamElement(RegisterNamesFC.NOT_USED, b.ReadInt32()));
            // This is a second NOT_USED element. Both slots keep their file values in _stream
            // rather than being dropped with a bare read, and DISPLAY_UNITS follows directly after
            // them.
            _stream.Add(new StreamElement(RegisterNamesFC.NOT_USED, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_UNITS, b.ReadInt32()));
            // The bounce register is followed by one discarded int, then the three calibration
            // indices in DP, PF, TF order.
            _stream.Add(new StreamElement(RegisterNamesFC.AGA7_BOUNCE, b.ReadInt32()));
            b.ReadInt32();    // Dummy Parm 16
            _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_DP_CALIBRATION_INDEX, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_PF_CALIBRATION_INDEX, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_TF_CALIBRATION_INDEX, b.ReadInt32()));
            // The forward and back month/day pairs and DAYLIGHT_ENABLE are five consecutive ints.
            // Their values pass through as read, with no range check on month or day.
            _stream.Add(new StreamElement(RegisterNamesFC.FWD_MONTH, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.FWD_DAY, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.BACK_MONTH, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.BACK_DAY, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DAYLIGHT_ENABLE, b.ReadInt32()));

            // For .econfig file version 4010 on, fActivateEvents must be moved FORWARD to come AFTER MVAR_SetTf and BEFORE DB_Var01
            _stream.Add(new StreamElement(RegisterNamesFC.ENRON_EVENT_MODE, b.ReadInt32()));

            // Ten DB_VAR ints come next, then DB_NUM_VARIABLES and DB_OLD_NEW_WAY. The count
            // register is stored as read and does not decide how many DB_VAR values are read; that
            // is always ten.
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_01, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_02, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_03, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_04, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_05, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_06, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_07, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_08, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_09, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_10, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_NUM_VARIABLES, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_OLD_NEW_WAY, b.ReadInt32()));

            // After BLUETOOTH_ENBL the size and pipe-material names are appended again from these
            // two positions. _stream then holds each of them twice, first from the assignment
            // group and then from here, in that order.
            _stream.Add(new StreamElement(RegisterNamesFC.BLUETOOTH_ENBL, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.ACCELABAR_SIZE, b.ReadInt32()));  // SFC-30000 fPipeDiameterSize
            _stream.Add(new StreamElement(RegisterNamesFC.ACCELABAR_PIPE_MATERIAL, b.ReadInt32()));  // SFC-30000 fPipeDiameterMaterial

            // 843 reserved ints fill the rest of the integer area. The 57 ints read from UNIT_ID
            // through the second pipe-material value plus these 843 make 900. With the 100 dummies
            // before UNIT_ID, the area totals 1000 ints, or 4000 bytes.
            for (int ii = 0; ii < 843; ii++)
              b.ReadInt32();  // reserved for future use

                              // Read F-Factor Table
            for (int ii = 0; ii < 1000; ii++)
              b.ReadInt32();

            // Area Conversion Constants (used for determining corrected area velocity)
            for (int ii = 0; ii < 100; ii++)
              b.ReadDouble();

            // Specific Inputs
            _stream.Add(new StreamElement(RegisterNamesFC.HEAT_VALUE, b.ReadDouble()));
            // Fifteen doubles are kept, from HEAT_VALUE to the last M1_ value. Before them come a
            // 1000-int table and 100 area-constant doubles, 4000 + 800 bytes, which are read only
            // to be skipped.
            _stream.Add(new StreamElement(RegisterNamesFC.DP_P_RATIO, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.MASS_OF_AIR, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.A_CONSTANT, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.B_CONSTANT, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.E_CONSTANT, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.F_CONSTANT, b.ReadDouble()));
            // The constants and densities are stored as raw doubles. No unit conversion happens
            // here, so their units are whatever the file holds.
            _stream.Add(new StreamElement(RegisterNamesFC.SLOTTED_FPV, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.FLOWING_DENSITY, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.BASE_DENSITY, b.ReadDouble()));
            // Five M1_ doubles close the kept inputs, making fifteen with the ten before them.
            _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_MANOM, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_LOCAT, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_FRA, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_K, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.M1_ANNUBAR_THERM, b.ReadDouble()));

            // 9/16/2010 SFC-30000 SpareParms -> fVConeBeta, fVConeFlowCoeff
            b.ReadDouble();
            // Three spare doubles and then twenty-four override doubles are consumed without being
            // kept. All 27 reads must stay, because the auxiliary orifice values start right after
            // them.
            b.ReadDouble();
            b.ReadDouble();

            // there are 24 PI override paramters added
            b.ReadDouble();
            // The 24 discarded override reads are written one per statement rather than as a loop.
            // Either form consumes 192 bytes; only the count matters.
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            // 6/22/2012 SFC-046  Remove PIOverrides

            // 10/4/2012 SFC-049  Add Auxiliary Orifices
            _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_01, b.ReadDouble()));
            // Six auxiliary orifice doubles come first, then six threshold and six linear doubles,
            // eighteen kept doubles in all.
            _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_02, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_03, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_04, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_05, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_06, b.ReadDouble()));

            // 12/21/2012 vcone thresholds and linearization factors
            _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_1, b.ReadDouble()));
            // All six thresholds are stored before any linear factor, not interleaved with their
            // factors. Threshold N and linear factor N are therefore six doubles, 48 bytes, apart
            // in the file.
            _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_2, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_3, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_4, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_5, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_THRESHOLD_6, b.ReadDouble()));

            // The linear factors form a second run of six, numbered to match the thresholds above.
            _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_1, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_2, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_3, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_4, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_5, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.V_CONE_LINEAR_6, b.ReadDouble()));

            // 1840 reserved doubles complete the double area. The 15 kept inputs, 3 spares, 24
            // overrides and 18 orifice, threshold and linear values make 60; adding 1840 gives
            // 1900. With the 100 area constants, the area holds 2000 doubles, or 16000 bytes.
            for (int ii = 0; ii < 1840; ii++)
              b.ReadDouble();  // reserved for future use

            // Fixed 9-byte string slots follow, and each array ReadBytes returns is discarded.
            // Near the end of the stream ReadBytes can return fewer bytes without throwing, so a
            // short file is not reported at this call.
            for (int ii = 0; ii < 2; ii++)
              b.ReadBytes(9);  // reserved for future use
            // Four named 9-byte strings are skipped, not kept. With 2 slots before them and 37
            // after, 43 slots come before the first program variable tag.
            b.ReadBytes(9);  // StringAGACDPTap
            b.ReadBytes(9);  // StringAGACSPTap
            b.ReadBytes(9);  // StringSPT2
            b.ReadBytes(9);  // StringAnalogOutPut
            for (int ii = 0; ii < 37; ii++)
              b.ReadBytes(9);  // reserved for future use

            // Twenty-three program variable tags of width 9 are kept. Counting each call as one
            // 9-byte slot, 43 skipped + 23 kept + 34 skipped = 100 slots in this block.
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_1, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_2, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_3, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_4, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_5, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_6, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_7, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_8, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_9, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_10, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_11, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_12, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_13, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_14, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_15, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_16, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_17, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_18, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_19, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_20, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_21, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_22, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_23, this.convertToString(b, 9)));
            // The 34 unused tag slots bring the total to 100. The 13-byte group starts only after
            // them.
            for (int ii = 0; ii < 34; ii++)
              b.ReadBytes(9);  // 9 character Tags not used - reserved for future use

            // One hundred 13-byte statement slots are consumed and dropped, 1300 bytes, before the
            // 17-byte statements.
            for (int ii = 0; ii < 100; ii++)
              b.ReadBytes(13);  // 13 character Statements previously used - reserved for future use

            // Sixty-nine statements of width 17 are kept. With the 31 unused slots after them, the
            // 17-byte area has 100 slots.
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_1, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_2, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_3, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_4, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_5, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_6, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_7, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_8, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_9, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_10, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_11, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_12, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_13, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_14, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_15, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_16, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_17, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_18, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_19, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_20, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_21, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_22, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_23, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_24, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_25, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_26, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_27, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_28, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_29, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_30, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_31, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_32, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_33, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_34, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_35, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_36, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_37, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_38, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_39, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_40, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_41, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_42, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_43, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_44, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_45, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_46, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_47, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_48, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_49, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_50, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_51, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_52, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_53, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_54, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_55, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_56, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_57, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_58, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_59, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_60, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_61, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_62, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_63, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_64, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_65, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_66, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_67, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_68, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_69, this.convertToString(b, 17)));
            // These are the 31 unused slots. If each of the 69 kept calls consumes 17 bytes, the
            // area is 100 × 17 = 1700 bytes.
            for (int ii = 0; ii < 31; ii++)
              b.ReadBytes(17);  // 17 character Statements not used - reserved for future use

            // One 21-byte slot before COMPANY_NAME is dropped. COMPANY_NAME is therefore the
            // second slot of the 21-byte area and METER_LOCATION the third.
            b.ReadBytes(21);
            _stream.Add(new StreamElement(RegisterNamesFC.COMPANY_NAME, this.convertToString(b, 21)));
            _stream.Add(new StreamElement(RegisterNamesFC.METER_LOCATION, this.convertToString(b, 21)));
            // 97 more 21-byte slots close the area at 100 slots, 2100 bytes. After them the reader
            // is at the shared port section.
            for (int ii = 0; ii < 97; ii++)
              b.ReadBytes(21);  // reserved for future use
          }


          // This selects the second layout block. Both tests compare the same field with different
          // constants, so at most one block runs. The kept registers and their order match the
          // first block; only the reserved areas and tables are larger, so kept values here sit
          // further into the file.
          if (_fileType == 0xAAAAAAA1u)
          {
            // Thirty 12-width boolean statements, as in the first block, come before the reserved
            // ints.
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_1, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_2, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_3, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_4, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_5, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_6, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_7, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_8, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_9, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_10, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_11, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_12, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_13, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_14, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_15, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_16, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_17, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_18, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_19, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_20, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_21, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_22, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_23, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_24, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_25, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_26, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_27, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_28, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_29, this.convertToString(b, 12)));
            _stream.Add(new StreamElement(RegisterNamesFC.BOOLEAN_STATEMENT_30, this.convertToString(b, 12)));
            // This is the same 100-int discard as in the first block: the named dummies and the
            // loops of 5, 9 and 68 add up to 100, or 400 bytes.
            b.ReadInt32();    // dummy01  // CFG 743
            b.ReadInt32();    // dummy02  // CFG 209
            b.ReadInt32();    // dummy03  // CFG 710
            b.ReadInt32();    // dummy04  // CFG 705
            b.ReadInt32();    // dummy05  // CFG 701
            for (int ii = 0; ii < 5; ii++)
              b.ReadInt32();  // dummy reserved ii 700-694

            b.ReadInt32();    // dummy11  // CFG 683
            for (int ii = 0; ii < 9; ii++)
              b.ReadInt32();  // dummy reserved 1 - 664 - 684 - 685-693
            b.ReadInt32();    // dummy21  // CFG 663
            b.ReadInt32();    // dummy22  // CFG 662
            b.ReadInt32();    // dummy23  // CFG 661
            b.ReadInt32();    // dummy24
            b.ReadInt32();    // dummy25
            b.ReadInt32();    // dummy26
            b.ReadInt32();    // dummy27
            b.ReadInt32();    // dummy28
            b.ReadInt32();    // dummy29
            b.ReadInt32();    // dummy30
            b.ReadInt32();    // dummy31
            b.ReadInt32();    // dummy32
            for (int ii = 0; ii < 68; ii++)
              b.ReadInt32();  // dummy reserved 3 - 0 - 64 - 599-662

            // UNIT_ID through the second pipe-material value are the same 57 ints, in the same
            // order, as in the first block. UNIT_ID therefore sits at the same offset from the
            // block start in both layouts.
            _stream.Add(new StreamElement(RegisterNamesFC.UNIT_ID, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_CONTRAST, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_DELAY, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.USE_SLOW_PULSE, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.SLOW_PULSE_CUTOFF, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.GAS_OR_LIQUID, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.FLOATING_POINT_BYTES, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.SENDING_SEQUENCE, b.ReadInt32()));
            b.ReadInt32();    // Dummy Parm 03
            b.ReadInt32();    // Dummy Parm 21
            b.ReadInt32();    // Dummy Parm 22
            b.ReadInt32();    // Dummy Parm 23

            _stream.Add(new StreamElement(RegisterNamesFC.DP_ASSIGN, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.TF_ASSIGN, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.SPARE1_ASSIGN, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.SPARE2_ASSIGN, b.ReadInt32()));
            b.ReadInt32();    // Dummy ParmAssign5
            _stream.Add(new StreamElement(RegisterNamesFC.PF_ASSIGN, b.ReadInt32()));
            // As in the first block, the size and pipe-material registers are added here and again
            // after BLUETOOTH_ENBL.
            _stream.Add(new StreamElement(RegisterNamesFC.ACCELABAR_SIZE, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.ACCELABAR_PIPE_MATERIAL, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.RTD_OR_ANALOG_IN, b.ReadInt32()));

            b.ReadInt32();    // Dummy ParmFlow02
            b.ReadInt32();    // Dummy ParmFlow03
            b.ReadInt32();    // Dummy ParmFlow04
            b.ReadInt32();    // Dummy ParmFlow05
            b.ReadInt32();    // Dummy ParmFlow06
            b.ReadInt32();    // Dummy ParmFlow07
            _stream.Add(new StreamElement(RegisterNamesFC.AGA7_FREQ_IO, b.ReadInt32()));
            // for .econfig file version 4010 on, fSetupScreenDisplayChoice1 = NotUsed and fSetupScreenDisplayChoice2 = NotUsed must be placed BEFORE DisplayFormat!
            _stream.Add(new StreamElement(RegisterNamesFC.NOT_USED, b.ReadInt32()));
            // A second NOT_USED element is appended here, as in the first block.
            _stream.Add(new StreamElement(RegisterNamesFC.NOT_USED, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DISPLAY_UNITS, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.AGA7_BOUNCE, b.ReadInt32()));
            b.ReadInt32();    // Dummy Parm 16
            _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_DP_CALIBRATION_INDEX, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_PF_CALIBRATION_INDEX, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.MULTIVARIABLE_TF_CALIBRATION_INDEX, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.FWD_MONTH, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.FWD_DAY, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.BACK_MONTH, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.BACK_DAY, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DAYLIGHT_ENABLE, b.ReadInt32()));

            // For .econfig file version 4010 on, fActivateEvents must be moved FORWARD to come AFTER MVAR_SetTf and BEFORE DB_Var01
            _stream.Add(new StreamElement(RegisterNamesFC.ENRON_EVENT_MODE, b.ReadInt32()));

            // Ten DB_VAR ints are read, then the count and the old/new selector, as in the first
            // block.
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_01, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_02, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_03, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_04, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_05, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_06, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_07, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_08, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_09, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_VAR_10, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_NUM_VARIABLES, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.DB_OLD_NEW_WAY, b.ReadInt32()));

            _stream.Add(new StreamElement(RegisterNamesFC.BLUETOOTH_ENBL, b.ReadInt32()));
            _stream.Add(new StreamElement(RegisterNamesFC.ACCELABAR_SIZE, b.ReadInt32()));  // SFC-30000 fPipeDiameterSize
            _stream.Add(new StreamElement(RegisterNamesFC.ACCELABAR_PIPE_MATERIAL, b.ReadInt32()));  // SFC-30000 fPipeDiameterMaterial

            // There are 1843 reserved ints here, against 843 in the first block. 57 + 1843 = 1900,
            // and with the 100 dummies the area holds 2000 ints, or 8000 bytes.
            for (int ii = 0; ii < 1843; ii++)
              b.ReadInt32();  // reserved for future use

                              // Read F-Factor Table
            for (int ii = 0; ii < 2000; ii++)
              b.ReadInt32();

            // Area Conversion Constants (used for determining corrected area velocity)
            for (int ii = 0; ii < 100; ii++)
              b.ReadDouble();

            // Specific Inputs
            _stream.Add(new StreamElement(RegisterNamesFC.HEAT_VALUE, b.ReadDouble()));
            // The skipped table before HEAT_VALUE is 2000 ints here instead of 1000, while the
            // area constants stay at 100 doubles. With the larger int area as well, HEAT_VALUE
            // sits 2000 ints, or 8000 bytes, further from UNIT_ID than in the first block.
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

            // 9/16/2010 SFC-30000 SpareParms -> fVConeBeta, fVConeFlowCoeff
            b.ReadDouble();
            // The same 3 spare and 24 override doubles as in the first block are skipped, 27
            // doubles, 216 bytes.
            b.ReadDouble();
            b.ReadDouble();

            // there are 24 PI override paramters added
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            b.ReadDouble();
            // 6/22/2012 SFC-046  Remove PIOverrides

            // 10/4/2012 SFC-049  Add Auxiliary Orifices
            _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_01, b.ReadDouble()));
            // The six auxiliary orifices, six thresholds and six linear factors follow in the same
            // order as in the first block.
            _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_02, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_03, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_04, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_05, b.ReadDouble()));
            _stream.Add(new StreamElement(RegisterNamesFC.AUX_ORIFICE_06, b.ReadDouble()));

            // 12/21/2012 vcone thresholds and linearization factors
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

            // There are 2840 reserved doubles here. 60 + 2840 = 2900, and with the 100 area
            // constants the double area is 3000 doubles, or 24000 bytes, against 2000 doubles in
            // the first block.
            for (int ii = 0; ii < 2840; ii++)
              b.ReadDouble();  // reserved for future use

            // The 9-byte string area begins with the same 43 skipped slots (2 + 4 named + 37) as
            // in the first block.
            for (int ii = 0; ii < 2; ii++)
              b.ReadBytes(9);  // reserved for future use

            b.ReadBytes(9);  // StringAGACDPTap
            b.ReadBytes(9);  // StringAGACSPTap
            b.ReadBytes(9);  // StringSPT2
            b.ReadBytes(9);  // StringAnalogOutPut
            for (int ii = 0; ii < 37; ii++)
              b.ReadBytes(9);  // reserved for future use

            // The same 23 program variable tags of width 9 are kept here.
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_1, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_2, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_3, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_4, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_5, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_6, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_7, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_8, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_9, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_10, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_11, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_12, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_13, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_14, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_15, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_16, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_17, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_18, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_19, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_20, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_21, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_22, this.convertToString(b, 9)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_TAG_23, this.convertToString(b, 9)));
            // There are 234 unused tag slots here instead of 34, giving 43 + 23 + 234 = 300 slots
            // in this block.
            for (int ii = 0; ii < 234; ii++)
              b.ReadBytes(9);  // 9 character Tags not used - reserved for future use

            // 300 dropped 13-byte statement slots, 3900 bytes, replace the first block's 100.
            for (int ii = 0; ii < 300; ii++)
              b.ReadBytes(13);  // 13 character Statements previously used - reserved for future use

            // The same 69 statements of width 17 are kept here.
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_1, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_2, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_3, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_4, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_5, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_6, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_7, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_8, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_9, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_10, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_11, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_12, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_13, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_14, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_15, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_16, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_17, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_18, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_19, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_20, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_21, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_22, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_23, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_24, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_25, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_26, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_27, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_28, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_29, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_30, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_31, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_32, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_33, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_34, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_35, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_36, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_37, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_38, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_39, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_40, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_41, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_42, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_43, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_44, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_45, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_46, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_47, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_48, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_49, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_50, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_51, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_52, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_53, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_54, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_55, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_56, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_57, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_58, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_59, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_60, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_61, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_62, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_63, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_64, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_65, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_66, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_67, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_68, this.convertToString(b, 17)));
            _stream.Add(new StreamElement(RegisterNamesFC.PROGRAM_VARIABLE_STATEMENT_69, this.convertToString(b, 17)));
            // There are 531 unused slots here. 69 + 531 = 600 slots of 17 bytes, 10200 bytes if
            // each kept call consumes its width.
            for (int ii = 0; ii < 531; ii++)
              b.ReadBytes(17);  // 17 character Statements not used - reserved for future use

            // As in the first block, one 21-byte slot is dropped before COMPANY_NAME.
            b.ReadBytes(21);
            _stream.Add(new StreamElement(RegisterNamesFC.COMPANY_NAME, this.convertToString(b, 21)));
            _stream.Add(new StreamElement(RegisterNamesFC.METER_LOCATION, this.convertToString(b, 21)));
            // 297 more slots make 300 in the 21-byte area, 6300 bytes. After them both blocks
            // reach the shared tail with the same kept registers appended.
            for (int ii = 0; ii < 297; ii++)
              b.ReadBytes(21);  // reserved for future use
          }


          // The shared tail is read for every _fileType, including values that matched neither
          // block. It starts with a discarded int, six second-port settings, another discarded
          // int, the RS-232/485 selector, then the main port's discarded int and its settings.
          b.ReadInt32();    // stWedgeWedgeMeter[0].portMainHw.uiSlaveAddr
          // The second-port values are kept in this order: type, parity, baud rate, RTS delay,
          // PBAUDRATE and NULLS.
          _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_MODBUS_TYPE, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_PARITY, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_BAUDRATE, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_RTS_DELAY, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_PBAUDRATE, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.PORT_SECOND_NULLS, b.ReadInt32()));
          b.ReadInt32();    // stWedgeWedgeMeter[0].subMainHw.eNumDevices
          // PORT_RS232_485 sits between the two port groups, after one discarded int.
          _stream.Add(new StreamElement(RegisterNamesFC.PORT_RS232_485, b.ReadInt32()));
          b.ReadInt32();    // stWedgeWedgeMeter[0].portMainHw.uiSlaveAddr
          _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_MODBUS_TYPE, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_PARITY, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_BAUDRATE, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_RTS_DELAY, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_PBAUDRATE, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_NULLS, b.ReadInt32()));
          // PORT_MAIN_RTS_TYPE has no second-port counterpart, so the main group is one int
          // longer. The two ints after it are discarded before the density doubles.
          _stream.Add(new StreamElement(RegisterNamesFC.PORT_MAIN_RTS_TYPE, b.ReadInt32()));
          b.ReadInt32();    // stWedgeWedgeMeter[0].unitIDm
          b.ReadInt32();    // stWedgeWedgeMeter[1].unitIDm
          // Four doubles come next: dry-air density, relative density, and the high and low flow
          // limits. Two ints follow for the flow and density equation types.
          _stream.Add(new StreamElement(RegisterNamesFC.DENSITY_DRY_AIR, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.RELATIV_DENSITY, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.FLOW_HI_LIMIT, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.FLOW_LO_LIMIT, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.FLOW_EQ_TYPE, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.DENS_EQ_TYPE, b.ReadInt32()));
          // METER_NAME is width-9 text between the equation types and a discarded int. Where this
          // call leaves the position decides where DP_CUTOFF and everything after it are read
          // from.
          _stream.Add(new StreamElement(RegisterNamesFC.METER_NAME, this.convertToString(b, 9)));
          b.ReadInt32();    // stWedgeWedgeMeter[0].sealFlags
          // Eleven kept doubles run from DP_CUTOFF through DNSTRM_TAP. They are stored exactly as
          // read, with no check between related values such as orifice and pipe sizes.
          _stream.Add(new StreamElement(RegisterNamesFC.DP_CUTOFF, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.ISENTROPIC_EXP, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.ORIFICE_ID, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.ORIF_THERM, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.PIPE_ID, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.ORIF_REF_T, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.PIPE_REF_T, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.PIPE_THERM, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.VISCOSITY, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.UPSTRM_TAP, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.DNSTRM_TAP, b.ReadDouble()));
          // One discarded double separates the tap values from K_FACTOR and MTR_FACTOR. After
          // those two, seven more doubles are discarded.
          b.ReadDouble();    // stWedgeWedgeMeter[0].operLevel
          _stream.Add(new StreamElement(RegisterNamesFC.K_FACTOR, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.MTR_FACTOR, b.ReadDouble()));
          // These seven discarded doubles take 56 bytes, and THRESHOLD1 starts right after them.
          b.ReadDouble();    // stWedgeWedgeMeter[0].flowCutOff1
          b.ReadDouble();    // stWedgeWedgeMeter[0].stdWaterFluid
          b.ReadDouble();    // stWedgeWedgeMeter[0].numExponent
          b.ReadDouble();    // stWedgeWedgeMeter[0].calCutDpCal
          b.ReadDouble();    // stWedgeWedgeMeter[0].calCutDpCalVal
          b.ReadDouble();    // stWedgeWedgeMeter[0].apiLiqGrav
          b.ReadDouble();    // stWedgeWedgeMeter[0].apiLiqGravVal
          // Four threshold and linear factor pairs are interleaved, each threshold followed by its
          // factor. This differs from the grouped six-and-six layout in the blocks above.
          _stream.Add(new StreamElement(RegisterNamesFC.THRESHOLD1, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.LINEARFAC1, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.THRESHOLD2, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.LINEARFAC2, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.THRESHOLD3, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.LINEARFAC3, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.THRESHOLD4, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.LINEARFAC4, b.ReadDouble()));
          // Status and count ints are dropped around FLOW_CUTOFF. FLOW_CUTOFF and Y_FACTOR are
          // read as Int32 values, four bytes each, even though DP_CUTOFF above is a double.
          b.ReadInt32();    // stWedgeWedgeMeter[0].lockStatus
          _stream.Add(new StreamElement(RegisterNamesFC.FLOW_CUTOFF, b.ReadInt32()));
          b.ReadInt32();    // stWedgeWedgeMeter[0].badConfigCount
          _stream.Add(new StreamElement(RegisterNamesFC.Y_FACTOR, b.ReadInt32()));
          // This is the only single-byte read in the method; it moves the position by one byte.
          // Changing its size would shift the MOL values and every field after them.
          b.ReadByte();    // stWedgeWedgeMeter[0].specificHumidity
          // A discarded int follows the single byte, and the 21 MOL doubles start right after it.
          b.ReadInt32();    // stWedgeWedgeMeter[0].flashStatus
          // Twenty-one MOL doubles, MOL_01 to MOL_21 in order, take 168 bytes. Each is kept as a
          // separate register; they are not summed or normalised here.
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
          // One double and five ints are discarded between MOL_21 and the overrides, 28 bytes.
          b.ReadDouble();    // stWedgeWedgeMeter[0].dpCalVal
          b.ReadInt32();    // stWedgeWedgeMeter[0].pressureSelect
          b.ReadInt32();    // stWedgeWedgeMeter[0].flowNoChg
          b.ReadInt32();    // stWedgeWedgeMeter[0].flowZero
          b.ReadInt32();    // stWedgeWedgeMeter[0].altFlowFormula
          b.ReadInt32();    // stWedgeWedgeMeter[0].altInchLb
          // Temperature and pressure overrides are kept, the third PF override is dropped, then
          // the water factor and FPV overrides are kept. The kept and dropped reads have to stay
          // interleaved exactly like this.
          _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_2_TEMPERATURE, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_2_PRESSURE, b.ReadDouble()));
          b.ReadDouble();    // stWedgeWedgeMeter[0].OverridePF3
          _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_3_WATER_FACTOR, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.OVERRIDE_FPV, b.ReadDouble()));
          // Six extra doubles and a device-type int are skipped, 52 bytes, before the PID
          // settings.
          b.ReadDouble();    // stWedgeWedgeMeter[0].extraByte1
          b.ReadDouble();    // stWedgeWedgeMeter[0].extraByte2
          b.ReadDouble();    // stWedgeWedgeMeter[0].extraByte3
          b.ReadDouble();    // stWedgeWedgeMeter[0].extraByte4
          b.ReadDouble();    // stWedgeWedgeMeter[0].extraByte5
          b.ReadDouble();    // stWedgeWedgeMeter[0].extraByte6
          b.ReadInt32();    // stWedgeWedgeMeter[0].deviceType
          // The flow loop reads two ints, used and acting, then two doubles, set point and
          // maximum.
          _stream.Add(new StreamElement(RegisterNamesFC.PID_FLOW_LOOP_USED, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.PID_FLOW_ACTING, b.ReadInt32()));   // SFC-47 PID control with derivative time constant
          _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_FLOW_SET_POINT, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_FLOW_MAXIMUM, b.ReadDouble()));
          // The pressure loop has the same int-int-double-double shape as the flow loop above it.
          _stream.Add(new StreamElement(RegisterNamesFC.PID_PRESSURE_LOOP_USED, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.PID_PRESSURE_ACTING, b.ReadInt32()));   // SFC-47 PID control with derivative time constant
          _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_PRESSURE_SET_POINT, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_PRESSURE_MAXIMUM, b.ReadDouble()));
          // Two shared ints, signal and flow base, are followed by seven doubles: pressure gain
          // and reset, flow gain and reset, then minimum, output and maximum.
          _stream.Add(new StreamElement(RegisterNamesFC.PID_SIGNAL, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.PID_FLOW_BASE, b.ReadInt32()));
          _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_PRESSURE_GAIN, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_PRESSURE_RESET, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_FLOW_GAIN, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_FLOW_RESET, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_MINIMUM, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_OUTPUT, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.CFG_7_PID_MAXIMUM, b.ReadDouble()));
          // One discarded int comes before the three multivariable ranges.
          b.ReadInt32();    // stWedgeWedgeMeter[0].fBackupType
          // DP and TF each take five fields: low, high and maintenance doubles, a kept int, then a
          // discarded override-range int. The order is DP, TF, PF, unlike the DP, PF, TF order of
          // the calibration indices earlier.
          _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_DP_LO, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_DP_HI, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_DP_MAINT, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.MV_DP_FC, b.ReadInt32()));
          b.ReadInt32();    // stWedgeWedgeMeter[0].OverrideDPRng
          _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_TF_LO, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_TF_HI, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_TF_MAINT, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.MV_TF_FC, b.ReadInt32()));
          b.ReadInt32();    // stWedgeWedgeMeter[0].OverrideTFRng
          _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_PF_LO, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_PF_HI, b.ReadDouble()));
          _stream.Add(new StreamElement(RegisterNamesFC.MULTIVAR_PF_MAINT, b.ReadDouble()));
          // This is the last kept value. PF has no trailing discarded int read here, and any bytes
          // after this point are left unread without affecting the result.
          _stream.Add(new StreamElement(RegisterNamesFC.MV_PF_FC, b.ReadInt32()));
        }
        catch (Exception e)
        {
          // Exceptions from any read, from the seek or from convertToString end up here; a
          // ReadInt32 or ReadDouble past the end throws EndOfStreamException. Only the message is
          // kept in errorMessage. Elements already appended stay in _stream, so a false return can
          // leave a partial set behind.
          errorMessage = e.Message;
          // false tells the caller the load failed. errorMessage holds the only detail of why.
          return false;
        }
        // true only means every read on the chosen path finished. It does not check that the
        // stream ended here, nor that _fileType matched either layout constant.
        return true;
    }

    /*------------------------------------------------------------------------*/
  }
}
