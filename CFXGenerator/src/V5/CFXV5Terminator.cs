using System;
using System.IO;
using System.Text;

namespace CFXGenerator.V5
{
    /// <summary>
    /// CFXV5 terminator.
    /// </summary>
    public class CFXV5Terminator
    {
        /// <summary>
        /// Event offset
        /// </summary>
        public int eventStart = 725;

        /// <summary>
        /// Verifier string
        /// </summary>
        public string verifier = "FLOW-CAL";

        /// <summary>
        /// Number of events
        /// </summary>
        public int eventCount = 0;

        /// <summary>
        /// Alarm offset
        /// </summary>
        public int alarmStart = 725;

        /// <summary>
        /// Number of alarts
        /// </summary>
        public int alarmCount = 0;

        /// <summary>
        /// History offset
        /// </summary>
        public int historyStart = 725;

        /// <summary>
        /// Number of history records
        /// </summary>
        public int historyCount = 0;

        /// <summary>
        /// Acutal start time of history data
        /// </summary>
        public int startTime = Int32.MaxValue;

        /// <summary>
        /// Acutal end time of history data
        /// </summary>
        public int endTime = 65536;

        /// <summary>
        /// Flag. Unused.
        /// </summary>
        public string flags = "        ";

        /// <summary>
        /// CFX time zone
        /// </summary>
        public short timeZone = 5;

        /// <summary>
        /// CFX base date
        /// </summary>
        public short baseDate = 0;

        /// <summary>
        /// History size
        /// </summary>
        public short historySize = 112;

        /// <summary>
        /// History type. Type is 1 for hourly, daily and monthlt records
        /// </summary>
        public short historyType = 1;

        /// <summary>
        /// CFX history mask
        /// </summary>
        public short historyMask = 0;

        /// <summary>
        /// CFX snapshot mask
        /// </summary>
        public short snapshotMask = 511;

        /// <summary>
        /// Unused stuff
        /// </summary>
        public int unused1 = -32000;

        /// <summary>
        /// Unused stuff
        /// </summary>
        public int unused2 = -32000;

        /// <summary>
        /// Writes Terminator to the end of the stream
        /// </summary>
        /// <param name="cfxFile">Output stream</param>
        public void WriteTerminator(ref Stream cfxFile)
        {
            // The fields are written in a fixed order with no padding. Numeric values use
            // BitConverter byte order.
            cfxFile.Write(Encoding.UTF8.GetBytes(verifier), 0, verifier.Length);
            cfxFile.Write(BitConverter.GetBytes(eventCount), 0, 4);
            cfxFile.Write(BitConverter.GetBytes(eventStart), 0, 4);
            cfxFile.Write(BitConverter.GetBytes(alarmCount), 0, 4);
            cfxFile.Write(BitConverter.GetBytes(alarmStart), 0, 4);
            cfxFile.Write(BitConverter.GetBytes(historyCount), 0, 4);
            cfxFile.Write(BitConverter.GetBytes(historyStart), 0, 4);
            cfxFile.Write(BitConverter.GetBytes(startTime), 0, 4);
            cfxFile.Write(BitConverter.GetBytes(endTime), 0, 4);
            cfxFile.Write(Encoding.UTF8.GetBytes(flags), 0, flags.Length);
            cfxFile.Write(BitConverter.GetBytes(timeZone), 0, 2);
            cfxFile.Write(BitConverter.GetBytes(baseDate), 0, 2);
            cfxFile.Write(BitConverter.GetBytes(historySize), 0, 2);
            cfxFile.Write(BitConverter.GetBytes(historyType), 0, 2);
            cfxFile.Write(BitConverter.GetBytes(historyMask), 0, 2);
            cfxFile.Write(BitConverter.GetBytes(snapshotMask), 0, 2);
            cfxFile.Write(BitConverter.GetBytes(unused1), 0, 4);
            cfxFile.Write(BitConverter.GetBytes(unused2), 0, 4);
        }
    }
}
