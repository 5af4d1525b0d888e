using System.IO;
using System.Text;
using System;

namespace CFXGenerator
{
    /// <summary>
    /// CFX alarms. Shared between V5 and V8.
    /// </summary>
    public class CFXAlarm
    {
        /// <summary>
        /// Only a stream in used. 
        /// </summary>
        private MemoryStream _alarmStream;

        /// <summary>
        /// Initializes the class
        /// </summary>
        public CFXAlarm()
        {
            // Alarms build up in memory in the order they are added.
            _alarmStream = new MemoryStream();
        }

        /// <summary>
        /// Gets the alarms as a byte array.
        /// </summary>
        public byte[] GetAlarmStream { get { _alarmStream.Close(); return _alarmStream.ToArray(); } }

        /// <summary>
        /// Add a numeric alarm
        /// </summary>
        /// <param name="when">when did the even happened?</param>
        /// <param name="alarm">Alarm ID</param>
        /// <param name="state">Active/Inactive</param>
        /// <param name="value">Value</param>
        public void AddNumericAlarm(int when, short alarm, short state, float value)
        {
            // Date/Time (DWORD)
            _alarmStream.Write(BitConverter.GetBytes(when), 0, 4);
            // Alarm ID (WORD)
            _alarmStream.Write(BitConverter.GetBytes(alarm), 0, 2);
            // state (WORD)
            _alarmStream.Write(BitConverter.GetBytes(state), 0, 2);
            // value (FLOAT)
            _alarmStream.Write(BitConverter.GetBytes(value), 0, 4);
        }

        /// <summary>
        /// Add a string alarm
        /// </summary>
        /// <param name="when">when did the even happened?</param>
        /// <param name="value">Value</param>
        /// <returns>length of the written alarm string</returns>
        public int AddStringAlarm(int when, string value)
        {
            string tempValue = string.Empty;
            // The text is capped at 63 characters. Its length is stored in the status word, and
            // the record is 8 bytes plus the text.
            if (value.Length > 63)
                tempValue = value.Substring(0, 63);
            else
                tempValue = value;
            // Date/Time (DWORD)
            _alarmStream.Write(BitConverter.GetBytes(when), 0, 4);
            // Alarm ID (WORD)
            _alarmStream.Write(BitConverter.GetBytes(99), 0, 2);
            // Status Flags (WORD)
            _alarmStream.Write(BitConverter.GetBytes(Convert.ToInt16(tempValue.Length)), 0, 2);
            // AlarmString 
            _alarmStream.Write(Encoding.UTF8.GetBytes(tempValue), 0, tempValue.Length);
            // Callers add this value to their offsets, so it must match the number of text bytes
            // written.
            return tempValue.Length;
        }
    }
}
