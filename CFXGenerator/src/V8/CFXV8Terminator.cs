using System;

namespace CFXGenerator.V8
{
    /// <summary>
    /// CFX V8 Terminator
    /// </summary>
    public class CFXV8Terminator
    {
        /// <summary>
        /// Terminator's data size.
        /// </summary>
        private const int dataSize = 395;

        /// <summary>
        /// Raw data
        /// </summary>
        private byte[] data;

        /// <summary>
        /// Number of meter wvents
        /// </summary>
        private int meterEventCount = 0;

        /// <summary>
        /// Number of meter alarms
        /// </summary>
        private int meterAlarmCount = 0;

        /// <summary>
        /// Number of periodic history records
        /// </summary>
        private int periodicHistoryCount = 0;

        /// <summary>
        /// Start and end time are extensions of v5
        /// </summary>
        public int historyStartTime;

        /// <summary>
        /// Start and end time are extensions of v5
        /// </summary>
        public int historyEndTime;

        /// <summary>
        /// Extra 16 bytes - reserved.
        /// </summary>
        private string reserved;

        /// <summary>
        /// Gets CFX terminator data
        /// </summary>
        public byte[] Data { get { return data; } }

        /// <summary>
        /// Constructor for terminator
        /// </summary>
        public CFXV8Terminator()
        {
            // Setters write straight into fixed positions of this 395-byte block. Bytes that are
            // never set stay zero.
            data = new byte[dataSize];
            // Set here so that every terminator carries the verifier without any action from the
            // caller.
            Verifier = "FLOWCAL";
        }

        /// <summary>
        /// Verifier string. Should alwasy be set to "FLOWCAL"
        /// </summary>
        public string Verifier { set { CFXHelper.WriteData(data, value, 0, 8); } }

        /// <summary>
        /// Host ID / Device ID
        /// </summary>
        public string HostID { set { CFXHelper.WriteData(data, value, 8, 17); } }

        /// <summary>
        /// Host tag for this meter
        /// </summary>
        public string HostTagForThisMeter { set { CFXHelper.WriteData(data, value, 25, 17); } }

        /// <summary>
        /// Meter configuration
        /// </summary>
        public bool MeterConfigurationPresent { set { if (value) CFXHelper.WriteData(data, "Y", 42, 1); } }

        /// <summary>
        /// Meter Configuration
        /// </summary>
        public int MeterConfigurationStart { set { CFXHelper.WriteData(data, value, 43, 4); } }

        /// <summary>
        /// User Defnied Attributes present
        /// </summary>
        public bool UserDefinedAttributesPresent { set { if (value) CFXHelper.WriteData(data, "Y", 47, 1); else CFXHelper.WriteData(data, "N", 47, 1); } }

        /// <summary>
        /// Offset of user defined attributes
        /// </summary>
        public int UserDefinedAttributesStart { set { CFXHelper.WriteData(data, value, 48, 4); } }

        /// <summary>
        /// User defined characteristics present
        /// </summary>
        public bool UserDefinedCharacteristicsPresent { set { if (value) CFXHelper.WriteData(data, "Y", 53, 1); else CFXHelper.WriteData(data, "N", 53, 1); } }

        /// <summary>
        /// User defined characteristics start
        /// </summary>
        public int UserDefinedCharacteristicsStart { set { CFXHelper.WriteData(data, value, 54, 4); } }

        /// <summary>
        /// Number of meter event records
        /// </summary>
        public int MeterEventCount { get { return meterEventCount; } 
            // Each count keeps a private copy because a value written into the byte block cannot
            // be read back through the setter.
            set { 
                meterEventCount = value; 
                CFXHelper.WriteData(data, value, 58, 4); } }

        /// <summary>
        /// Meter event's offset
        /// </summary>
        public int MeterEventStart { set { CFXHelper.WriteData(data, value, 62, 4); } }

        /// <summary>
        /// Number of meter alarm records
        /// </summary>
        public int MeterAlarmCount { get { return meterAlarmCount; } set { meterAlarmCount = value; CFXHelper.WriteData(data, value, 66, 4); } }

        /// <summary>
        /// Meter alarm's offset
        /// </summary>
        public int MeterAlarmStart { set { CFXHelper.WriteData(data, value, 70, 4); } }

        /// <summary>
        /// Number of periodic history records
        /// </summary>
        public int PeriodicHistoryCount { get { return periodicHistoryCount; } set { periodicHistoryCount = value; CFXHelper.WriteData(data, value, 74, 4); } }

        /// <summary>
        /// Periodic history's offset
        /// </summary>
        public int PeriodicHistoryStart { set { CFXHelper.WriteData(data, value, 78, 4); } }

        /// <summary>
        /// Periodic history type. 1 for type 8 for type 12. Type 1 is for chart, type 12 is for formula. 
        /// </summary>
        public short PeriodicHistoryType { set { CFXHelper.WriteData(data, value, 82, 2); } }

        /// <summary>
        /// Actual history start
        /// </summary>
        public int HistoryStartTime { get { return historyStartTime; } set { historyStartTime = value; CFXHelper.WriteData(data, value, 84, 4); } }

        /// <summary>
        /// Actual history end
        /// </summary>
        public int HistoryEndTime { get { return historyEndTime; } set { historyEndTime = value; CFXHelper.WriteData(data, value, 88, 4); } }

        /// <summary>
        /// Number of daily history data file records.
        /// </summary>
        /// <remarks>
        /// This does not apply to Gas 6 converter
        /// </remarks>
        public int DailyHistoryCount { set { CFXHelper.WriteData(data, value, 92, 4); } }

        /// <summary>
        /// Daily history's offset
        /// </summary>
        /// <remarks>
        /// This does not apply to Gas 6 converter
        /// </remarks>
        public int DailyHistoryStart { set { CFXHelper.WriteData(data, value, 96, 4); } }

        /// <summary>
        /// Number of ultrasonic history data file records.
        /// </summary>
        /// <remarks>
        /// This does not apply to Gas 6 converter
        /// </remarks>
        public int UltrasonicHistoryCount { set { CFXHelper.WriteData(data, value, 100, 4); } }

        /// <summary>
        /// Ultrasonic history's offset
        /// </summary>
        /// <remarks>
        /// This does not apply to Gas 6 converter
        /// </remarks>
        public int UltrasonicHistoryStart { set { CFXHelper.WriteData(data, value, 104, 4); } }

        /// <summary>
        /// Number of liquid product definitions.
        /// </summary>
        /// <remarks>
        /// This does not apply to Gas 6 converter
        /// </remarks>
        public int LiquidProductCount { set { CFXHelper.WriteData(data, value, 108, 4); } }

        /// <summary>
        /// Liquid product definition's offset
        /// </summary>
        /// <remarks>
        /// This does not apply to Gas 6 converter
        /// </remarks>
        public int LiquidProductStart { set { CFXHelper.WriteData(data, value, 112, 4); } }

        /// <summary>
        /// Number of liquid batch reports
        /// </summary>
        /// <remarks>
        /// This does not apply to Gas 6 converter
        /// </remarks>
        public int BatchReportCount { set { CFXHelper.WriteData(data, value, 116, 4); } }

        /// <summary>
        /// Batch report's offset
        /// </summary>
        /// <remarks>
        /// This does not apply to Gas 6 converter
        /// </remarks>
        public int BatchReportStart { set { CFXHelper.WriteData(data, value, 120, 4); } }

        /// <summary>
        /// Number of liquid custom data file records
        /// </summary>
        /// <remarks>
        /// This does not apply to Gas 6 converter
        /// </remarks>
        public int BatchCustomDataCount { set { CFXHelper.WriteData(data, value, 124, 4); } }

        /// <summary>
        /// Custom data's offset
        /// </summary>
        /// <remarks>
        /// This does not apply to Gas 6 converter
        /// </remarks>
        public int BatchCustomDataStart { set { CFXHelper.WriteData(data, value, 128, 4); } }

        /// <summary>
        /// Number of alternate history data file records
        /// </summary>
        /// <remarks>
        /// This does not apply to Gas 6 converter
        /// </remarks>
        public int AlternateHistoryCount { set { CFXHelper.WriteData(data, value, 132, 4); } }

        /// <summary>
        /// Alternate history's offset
        /// </summary>
        /// <remarks>
        /// This does not apply to Gas 6 converter
        /// </remarks>
        public int AlternateHistoryStart { set { CFXHelper.WriteData(data, value, 136, 4); } }

        /// <summary>
        /// Are percentages for periodic history liquid volume computed?
        /// </summary>
        public bool PeriodicHistoryLiquidVolumePercent { set { if (value) CFXHelper.WriteData(data, "Y", 189, 1); else CFXHelper.WriteData(data, "N", 189, 1); } }
        
        /// <summary>
        /// Are percentages for periodic history liquid mass computed?
        /// </summary>
        public bool PeriodicHistoryLiquidMassPercent { set { if (value) CFXHelper.WriteData(data, "Y", 190, 1); else CFXHelper.WriteData(data, "N", 190, 1); } }
        
        /// <summary>
        /// Are percentages for alternate history liquid volume computed?
        /// </summary>
        public bool AlternateHistoryLiquidVolumePercent { set { if (value) CFXHelper.WriteData(data, "Y", 191, 1); else CFXHelper.WriteData(data, "N", 191, 1); } }
        
        /// <summary>
        /// Are percentages for alternate history liquid mass computed?
        /// </summary>
        public bool AlternateHistoryLiquidMassPercent { set { if (value) CFXHelper.WriteData(data, "Y", 192, 1); else CFXHelper.WriteData(data, "N", 192, 1); } }
        
        /// <summary>
        /// Are percentages for liquid batch report volume computed?
        /// </summary>
        public bool BatchReportLiquidVolumePercent { set { if (value) CFXHelper.WriteData(data, "Y", 193, 1); else CFXHelper.WriteData(data, "N", 193, 1); } }
        
        /// <summary>
        /// Are percentages for liquid batch report mass computed?
        /// </summary>
        public bool BatchReportLiquidMassPercent { set { if (value) CFXHelper.WriteData(data, "Y", 194, 1); else CFXHelper.WriteData(data, "N", 194, 1); } }

        /// <summary>
        /// Liquid batch report contain string fields
        /// </summary>
        public bool BatchReportStringFields { set { if (value) CFXHelper.WriteData(data, "Y", 195, 1); else CFXHelper.WriteData(data, "N", 195, 1); } }
    }
}
