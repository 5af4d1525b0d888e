/*
 * Appends each history record to the inherited stream as fixed-width binary: fifteen 4-byte
 * fields, eight 4-byte user values and two 10-byte strings, which makes 112 bytes per record.
 */
using System;
using System.Text;

namespace CFXGenerator.V5
{
  public class CFXV5History : CFXHistory
  {
    public CFXV5History()
      : base()
    {
    }

    public void AddHistory(CFXV5HistoryType1 history1)
    {
      // The order of these writes is the record layout, so reordering them changes the file
      // format.
      this.historyStream.Write(BitConverter.GetBytes(history1.when), 0, 4);
      this.historyStream.Write(BitConverter.GetBytes(history1.flowTime), 0, 4);
      this.historyStream.Write(BitConverter.GetBytes(history1.avgDiffOrPuls), 0, 4);
      this.historyStream.Write(BitConverter.GetBytes(history1.avgPressure), 0, 4);
      this.historyStream.Write(BitConverter.GetBytes(history1.avgTemperature), 0, 4);
      this.historyStream.Write(BitConverter.GetBytes(history1.avgExtension), 0, 4);
      this.historyStream.Write(BitConverter.GetBytes(history1.baseEnergy), 0, 4);
      this.historyStream.Write(BitConverter.GetBytes(history1.totalVolume), 0, 4);
      this.historyStream.Write(BitConverter.GetBytes(history1.totalEnergy), 0, 4);
      this.historyStream.Write(BitConverter.GetBytes(history1.cumulativeVolume), 0, 4);
      this.historyStream.Write(BitConverter.GetBytes(history1.avgFpv), 0, 4);
      this.historyStream.Write(BitConverter.GetBytes(history1.indexReadingBegin), 0, 4);
      this.historyStream.Write(BitConverter.GetBytes(history1.indexReadingEnd), 0, 4);
      this.historyStream.Write(BitConverter.GetBytes(history1.frequency), 0, 4);
      this.historyStream.Write(BitConverter.GetBytes(history1.cumulativePulses), 0, 4);

      // userField must hold at least 8 values and userField2 at least 2 strings; each string is
      // written as 10 UTF-8 bytes, zero-padded or cut at a character boundary.
      for (int index = 0; index < 8; index++)
      {
        this.historyStream.Write(BitConverter.GetBytes(history1.userField[index]), 0, 4);
      }

      this.historyStream.Write(ToFixedUtf8(history1.userField2[0], 10), 0, 10);
      this.historyStream.Write(ToFixedUtf8(history1.userField2[1], 10), 0, 10);
    }

    /// <summary>
    /// Encodes text as UTF-8 into a zero-filled buffer of the given length. The text must not be
    /// null, because Encoding.GetBytes throws on null.
    /// </summary>
    private static byte[] ToFixedUtf8(string text, int length)
    {
      byte[] result = new byte[length];
      byte[] bytes = Encoding.UTF8.GetBytes(text);
      int count = Math.Min(bytes.Length, length);
      // Steps back over UTF-8 continuation bytes (10xxxxxx) so the cut never splits a character.
      // Example: nine 'a' followed by 'é' is 11 bytes. Count starts at 10, byte 10 is a
      // continuation byte, so 9 bytes are kept and the last byte stays zero.
      while (count > 0 && count < bytes.Length && (bytes[count] & 0xC0) == 0x80)
      {
        count--;
      }
      Array.Copy(bytes, result, count);
      return result;
    }
  }
}
