using System;
using System.Text;

namespace CFXGenerator.V5
{
    /// <summary>
    /// CFX2 snapshot
    /// </summary>
    public class CFXV5Snapshot
    {
        /// <summary>
        /// Snapshot size
        /// </summary>
        private const int _snapshotSize = 646;

        /// <summary>
        /// Raw CFX2 snapshot data
        /// </summary>
        private byte[] _snapshotData;

        /// <summary>
        /// Initializes the data and sets the default mask.
        /// </summary>
        public CFXV5Snapshot()
        {
            // The snapshot is a fixed 646-byte block. Fields not set stay zero.
            _snapshotData = new byte[_snapshotSize];
            // Byte 139 defaults to 'Y'. No member setter writes to this byte.
            _snapshotData[139] = System.Convert.ToByte('Y');
        }

        /// <summary>
        /// Getter for the actual data
        /// </summary>
        public byte[] SnapshotData
        {
            get
            {
                return _snapshotData;
            }
        }

        /// <summary>
        /// Meter number
        /// </summary>
        public string meterNumber { set { addElement(value, 0, 17); } }

        /// <summary>
        /// Meter name
        /// </summary>
        public string meterName { set { addElement(value, 17, 49); } }

        /// <summary>
        /// Meter serial number
        /// </summary>
        public string meterSerialNumber { set { addElement(value, 66, 11); } }

        /// <summary>
        /// Delivery daate
        /// </summary>
        public string deliveryDate { set { addElement(value, 77, 11); } }

        /// <summary>
        /// Meter type
        /// </summary>
        public MeterTypeV5 meterType { set { addElement(CFXHelper.GetEnumCode(value), 88, 1); } }

        /// <summary>
        /// Data span
        /// </summary>
        public DataSpan hourlyRecordSpan { set { addElement(CFXHelper.GetEnumCode(value), 89, 1); } }

        /// <summary>
        /// Power source
        /// </summary>
        public PowerSources powerSource { set { addElement(CFXHelper.GetEnumCode(value), 90, 1); } }

        /// <summary>
        /// SenSr or simplex
        /// </summary>
        public FittingType fittingType { set { addElement(CFXHelper.GetEnumCode(value), 91, 1); } }

        /// <summary>
        /// Base pressure
        /// </summary>
        public float pressureBase { set { addElement(value, 92, 4); } }

        /// <summary>
        /// Base temperature
        /// </summary>
        public float temperatureBase { set { addElement(value, 96, 4); } }

        /// <summary>
        /// Base for calculation
        /// </summary>
        public BtuBase btuBase { set { addElement(CFXHelper.GetEnumCode(value), 100, 1); } }

        /// <summary>
        /// Live Input Flags
        /// </summary>
        public string liveInput { set { addElement(checkFlags(value, 4), 101, 4); } }

        /// <summary>
        /// Factor flags
        /// </summary>
        public string factors { set { addElement(checkFlags(value, 8), 105, 8); } }

        /// <summary>
        /// Pipe material
        /// </summary>
        public Material pipeMaterial { set { addElement(CFXHelper.GetEnumCode(value), 113, 1); } }

        /// <summary>
        /// Plate material
        /// </summary>
        public Material plateMaterial { set { addElement(CFXHelper.GetEnumCode(value), 114, 1); } }

        /// <summary>
        /// Latitude
        /// </summary>
        public float latitude { set { addElement(value, 115, 4); } }

        /// <summary>
        /// Altitude
        /// </summary>
        public float altitude { set { addElement(value, 119, 4); } }

        /// <summary>
        /// Physical properties calculation method
        /// </summary>
        public CalculationMethodV5 calculationMethod { set { addElement(CFXHelper.GetEnumCode(value), 123, 1); } }

        /// <summary>
        /// FPV Method
        /// </summary>
        public FpvMethod fpvMethod { set { addElement(CFXHelper.GetEnumCode(value), 132, 1); } }

        /// <summary>
        /// Default temperaure for hourly archive
        /// </summary>
        public float defaultTemperature { set { addElement(value, 140, 4); } }

        /// <summary>
        /// Contract hour
        /// </summary>
        public short contractHour { set { addElement(value, 144, 2); } }

        /// <summary>
        /// Contract day,
        /// </summary>
        public short contractDay { set { addElement(value, 146, 2); } }

        /// <summary>
        /// Pipe diameter
        /// </summary>
        public float pipeDiameter { set { addElement(value, 148, 4); } }

        /// <summary>
        /// Pipe reference temp
        /// </summary>
        public float pipeReferenceTemp { set { addElement(value, 152, 4); } }

        /// <summary>
        /// Tap type
        /// </summary>
        public MeterTaps meterTaps { set { addElement(CFXHelper.GetEnumCode(value), 156, 1); } }

        /// <summary>
        /// Static pressure tap
        /// </summary>
        public StaticPressureTap staticPressureTap { set { addElement(CFXHelper.GetEnumCode(value), 157, 1); } }

        /// <summary>
        /// Static pressure type
        /// </summary>
        public StaticPressureType staticPressureType { set { addElement(CFXHelper.GetEnumCode(value), 158, 1); } }

        /// <summary>
        /// k factor
        /// </summary>
        public float kFactor { set { addElement(value, 159, 4); } }

        /// <summary>
        /// meter factor
        /// </summary>
        public float meterFactor { set { addElement(value, 163, 4); } }

        /// <summary>
        /// DP calibration range high
        /// </summary>
        public float dpCalRangeHi { set { addElement(value, 167, 4); } }

        /// <summary>
        /// Low flow cutoff
        /// </summary>
        public float lowFlowCutOff { set { addElement(value, 171, 4); } }

        /// <summary>
        /// DP translation range high
        /// </summary>
        public float dpTransRangeHI { set { addElement(value, 175, 4); } }

        /// <summary>
        /// SP Calibration high
        /// </summary>
        public float spCalibHi { set { addElement(value, 179, 4); } }

        /// <summary>
        /// SP Calibration low
        /// </summary>
        public float spCalibLo { set { addElement(value, 183, 4); } }

        /// <summary>
        /// SP Translation high
        /// </summary>
        public float spTransRangeHI { set { addElement(value, 187, 4); } }

        /// <summary>
        /// TF calibration high
        /// </summary>
        public float tfCalibRangeHi { set { addElement(value, 191, 4); } }

        /// <summary>
        /// TF calibration low
        /// </summary>
        public float tfCalibRangeLo { set { addElement(value, 195, 4); } }

        /// <summary>
        /// TF Translation high
        /// </summary>
        public float tfTransRangeHI { set { addElement(value, 199, 4); } }

        /// <summary>
        /// TF Translation low
        /// </summary>
        public float tfTransRangeLo { set { addElement(value, 203, 4); } }

        /// <summary>
        /// DP low alarm
        /// </summary>
        public float dpLowAlarm { set { addElement(value, 207, 4); } }

        /// <summary>
        /// DP backflow alarm
        /// </summary>
        public float dpBackFlowAlarm { set { addElement(value, 211, 4); } }

        /// <summary>
        /// DP high alarm
        /// </summary>
        public float dpHighAlarm { set { addElement(value, 215, 4); } }

        /// <summary>
        /// SP low alarm
        /// </summary>
        public float spLowAlarm { set { addElement(value, 219, 4); } }

        /// <summary>
        /// SP high alarm
        /// </summary>
        public float spHighAlarm { set { addElement(value, 223, 4); } }

        /// <summary>
        /// TF low alarm
        /// </summary>
        public float tfLowAlarm { set { addElement(value, 227, 4); } }

        /// <summary>
        /// TF high alarm
        /// </summary>
        public float tfHighAlarm { set { addElement(value, 231, 4); } }

        /// <summary>
        /// Fixed factor
        /// </summary>
        public float fixedFactor { set { addElement(value, 235, 4); } }

        /// <summary>
        /// Atmospheric pressure
        /// </summary>
        public float atmosPress { set { addElement(value, 239, 4); } }

        /// <summary>
        /// Free text field
        /// </summary>
        public string userField { set { addElement(value, 243, 100); } }

        /// <summary>
        /// Meter access date/time
        /// </summary>
        public int meterAccessDateTime { set { addElement(value, 343, 4); } }

        /// <summary>
        /// Ratio of the specific heats
        /// </summary>
        public float ratioSpecHeats { set { addElement(value, 347, 4); } }

        /// <summary>
        /// Cold star data/time
        /// </summary>
        public int coldStartDateTime { set { addElement(value, 351, 4); } }

        /// <summary>
        /// Warm start date/time
        /// </summary>
        public int warmStartDateTime { set { addElement(value, 355, 4); } }

        /// <summary>
        /// Sample date
        /// </summary>
        public int sampleDate { set { addElement(value, 359, 4); } }

        /// <summary>
        /// Sample type
        /// </summary>
        public SampleType sampleType { set { addElement(CFXHelper.GetEnumCode(value), 363, 1); } }

        /// <summary>
        /// Sample heating value
        /// </summary>
        public float heatingValue { set { addElement(value, 364, 4); } }

        /// <summary>
        /// Sample SG
        /// </summary>
        public float SG { set { addElement(value, 368, 4); } }

        /// <summary>
        /// Sample viscosity
        /// </summary>
        public float viscosity { set { addElement(value, 372, 4); } }

        /// <summary>
        /// Sample CO2
        /// </summary>
        public float CO2 { set { addElement(value, 376, 4); } }

        /// <summary>
        /// Sample N2
        /// </summary>
        public float N2 { set { addElement(value, 380, 4); } }

        /// <summary>
        /// Sample C1
        /// </summary>
        public float C1 { set { addElement(value, 384, 4); } }

        /// <summary>
        /// Sample C2
        /// </summary>
        public float C2 { set { addElement(value, 388, 4); } }

        /// <summary>
        /// Sample C3
        /// </summary>
        public float C3 { set { addElement(value, 392, 4); } }

        /// <summary>
        /// Sample C4
        /// </summary>
        public float C4 { set { addElement(value, 396, 4); } }

        /// <summary>
        /// Sample nC4
        /// </summary>
        public float nC4 { set { addElement(value, 400, 4); } }

        /// <summary>
        /// Sample C5
        /// </summary>
        public float C5 { set { addElement(value, 404, 4); } }

        /// <summary>
        /// Sample nC5
        /// </summary>
        public float nC5 { set { addElement(value, 408, 4); } }

        /// <summary>
        /// Sample neoC5
        /// </summary>
        public float neoC5 { set { addElement(value, 412, 4); } }

        /// <summary>
        /// Sample C6
        /// </summary>
        public float C6 { set { addElement(value, 416, 4); } }

        /// <summary>
        /// Sample C7
        /// </summary>
        public float C7 { set { addElement(value, 420, 4); } }

        /// <summary>
        /// Sample C8
        /// </summary>
        public float C8 { set { addElement(value, 424, 4); } }

        /// <summary>
        /// Sample C9
        /// </summary>
        public float C9 { set { addElement(value, 428, 4); } }

        /// <summary>
        /// Sample C10
        /// </summary>
        public float C10 { set { addElement(value, 432, 4); } }

        /// <summary>     
        /// Sample 02     
        /// </summary> 
        public float O2 { set { addElement(value, 436, 4); } }

        /// <summary>     
        /// Sample H2O    
        /// </summary> 
        public float H2O { set { addElement(value, 440, 4); } }

        /// <summary>     
        /// Sample H2S    
        /// </summary> 
        public float H2S { set { addElement(value, 444, 4); } }

        /// <summary>     
        /// Sample He     
        /// </summary> 
        public float He { set { addElement(value, 448, 4); } }

        /// <summary>     
        /// Sample H2     
        /// </summary> 
        public float H2 { set { addElement(value, 452, 4); } }

        /// <summary>     
        /// Sample CO     
        /// </summary> 
        public float CO { set { addElement(value, 456, 4); } }

        /// <summary>     
        /// Sample Ar     
        /// </summary> 
        public float Ar { set { addElement(value, 460, 4); } }

        /// <summary>     
        /// Flow computer accumulated meter total     
        /// </summary>     
        public float accumulateVolume { set { addElement(value, 464, 4); } }

        /// <summary>     
        /// V5 V5.5 extension byte used     
        /// </summary>     
        public short extensionUsed { set { addElement(value, 468, 2); } }

        /// <summary>          
        /// Chart rotation in rmp      
        /// </summary>
        public int rotation { set { addElement(value, 498, 4); } }

        /// <summary>          
        /// Chart or EFM indicator      
        /// </summary>  
        public ChartOrEFMIndicator chartOrEFMIndicator { set { addElement(CFXHelper.GetEnumCode(value), 502, 1); } }

        /// <summary>          
        /// Units used      
        /// </summary>  
        public string unitsUsed { set { addElement(value, 518, 128); } }

        /// <summary>
        /// Adds the data
        /// </summary>
        /// <param name="data">Data</param>
        /// <param name="offset">Offset in the snapshot</param>
        /// <param name="length">I/O length</param>
        private void addElement(object data, int offset, int length)
        {
            byte[] tempData = null;
            if (data is string)
            {
                tempData = Encoding.UTF8.GetBytes((string)data);
            }
            else if (data is float)
            {
                tempData = BitConverter.GetBytes((float)data);
            }
            else if (data is short)
            {
                tempData = BitConverter.GetBytes((short)data);
            }
            else if (data is int)
            {
                tempData = BitConverter.GetBytes((int)data);
            }
            if (tempData != null)
            {
                // A shorter value is copied and then zero-filled up to the field length. A longer
                // value is cut at the length, so a full-length string has no null terminator.
                if (tempData.Length < length)
                {
                    for (int i = 0; i < tempData.Length; i++)
                        _snapshotData[offset + i] = tempData[i];
                    for (int j = 0; j < length - tempData.Length; j++)
                        _snapshotData[offset + tempData.Length + j] = 0;
                }
                else
                {
                    for (int i = 0; i < length; i++)
                        _snapshotData[offset + i] = tempData[i];
                }
            }
        }

        /// <summary>
        /// Checks the supplied flag against the V5 rules
        /// </summary>
        /// <param name="flag">Flag mask</param>
        /// <param name="length">Access length</param>
        /// <returns>Flag mask compliant with V5 rules</returns>
        private string checkFlags(string flag, int length)
        {
            string ret = "";
            int actualLength = 0;
            // Only the first `length` characters are examined. Any character other than Y or N
            // becomes 'N', the result is upper-cased, and it is padded with 'N'. For example, "yx"
            // with length 4 gives "YNNN".
            if (flag.Length <= length)
                actualLength = flag.Length;
            else
                actualLength = length;

            for (int i = 0; i < actualLength; i++)
                if (flag[i] != 'N' && flag[i] != 'Y' && flag[i] != 'n' && flag[i] != 'y')
                    ret += 'N';
                else
                    ret += flag[i];
            return ret.ToUpper().PadRight(length, 'N');
        }
    }
}
