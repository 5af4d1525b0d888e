/*
 * Shared conversion helpers that produce enum codes, shifted seconds-since-1970 time stamps, and
 * fixed-width byte writes into record buffers.
 */
using System;
using System.Text;
using System.Globalization;

namespace CFXGenerator
{
  public static class CFXHelper
  {
    static double _timeZoneDelay = -25200.0;

    /// <summary>
    /// A DataResolution value comes back as its boxed integer. Any other enum returns the last
    /// character of its member name as a string, for example "B" for a name ending in B.
    /// </summary>
    public static object GetEnumCode(Enum cfxEnum)
    {
      if (cfxEnum is DataResolution)
      {
        return (int) ((DataResolution) cfxEnum);
      }
      else
      {
        string codeString = cfxEnum.ToString();
        return codeString.Substring(codeString.Length - 1, 1);
      }
    }

    public static int ConvertToCFXDate(DateTime date)
    {
      DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0);
      // Subtracts the negative _timeZoneDelay, so a DateTime equal to unixEpoch gives 0 - (-25200)
      // = 25200.
      return (int)((date - unixEpoch).TotalSeconds - _timeZoneDelay);
    }

    public static int ConvertToCFXDate(string date, string time)
    {
      DateTime unixEpoch;
      try
      {
        unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0);
        // Parsed with en-US rules whatever the machine culture. Any exception, such as one from a
        // bad format, returns 0.
        DateTime result = System.Convert.ToDateTime(date + " " + time, System.Globalization.CultureInfo.GetCultureInfo("en-US"));
        return (int)((result - unixEpoch).TotalSeconds - _timeZoneDelay);
      }
      catch (Exception)
      {
        return 0;
      }
    }

    public static void WriteData(byte[] data, object value, int offset, int length)
    {
      byte[] dataToBeWritten = null;
      
      // Only string, float, short and int are encoded. Null or any other type leaves the target
      // bytes as they were.
      if (value is string)
      {
        dataToBeWritten = UTF8Encoding.UTF8.GetBytes((string) value);
      }
      else if (value is float)
      {
        dataToBeWritten = BitConverter.GetBytes((float)value);
      }
      else if (value is short)
      {
        dataToBeWritten = BitConverter.GetBytes((short)value);
      }
      else if (value is int)
      {
        dataToBeWritten = BitConverter.GetBytes((int)value);
      }

      if (dataToBeWritten != null)
      {
        // Example: "AB" with length 11 writes 2 bytes and then 9 zeros. Callers must keep offset +
        // length within data.
        if (dataToBeWritten.Length < length)//data length is shorter, pad the array with empty values 
        {
          for (int index = 0; index < dataToBeWritten.Length; index++)
          {
            data[offset + index] = dataToBeWritten[index];
          }

          for (int index = 0; index < (length - dataToBeWritten.Length); index++)
          {
              data[offset + dataToBeWritten.Length + index] = (byte) 0;
          }
        }
        else //data will be chopped to match length
        {
          for (int index = 0; index < length; index++)
          {
            data[offset + index] = dataToBeWritten[index];
          }
        }
      }
    }
  }
}
