/*
 * Builds a 1024-byte V8 meter configuration record in memory. Every public property is write-only:
 * its setter passes the buffer, the value, a start offset and a width to CFXHelper.WriteData, so
 * the bytes are the only state. Enum values go through CFXHelper.GetEnumCode first, and DateTime
 * values go through CFXHelper.ConvertToCFXDate. Flags are written as the one-character text "Y",
 * or "N" for the Live group. The constructor allocates the buffer and presets the numeric slots;
 * callers then set what they know, in any order, and read the result from Data.
 */
using System;

namespace CFXGenerator.V8
{
    public class CFXV8MeterConfiguration
    {
        /// <summary>
        /// Record length. The highest slot written here ends at offset 625, so bytes 626 through
        /// 1023 are never touched and stay zero.
        /// </summary>
        private const int dataSize = 1024;

        /// <summary>
        /// The single store for every field. Setters write straight into it, and nothing else holds
        /// a copy that could fall out of step.
        /// </summary>
        private byte[] data;

        /// <summary>
        /// Writes -32000 into every float, short and int slot, plus the DataResolution and date
        /// slots, so an unset number ends up as -32000 rather than zero. Enum codes, text and flags
        /// are not preset and keep the array's zero bytes until assigned.
        /// </summary>
        public CFXV8MeterConfiguration()
        {
            // Must come before the assignments below, because each of them is a setter that writes
            // into this array.
            this.data = new byte[dataSize];

            // Presets the 4-byte DataResolution slot at 102 directly, since that property only
            // takes an enum value. A later DataResolution assignment replaces this.
            CFXHelper.WriteData(this.data, -32000, 102, 4);
            this.GasPressureBase = -32000f;
            this.GasTemperatureBase = -32000f;
            this.AtmosphericPressure = -32000f;
            this.Altitude = -32000f;
            this.Latitude = -32000f;
            // ProductIndex is a short, so this preset fills the 2-byte slot at 128, unlike the
            // 4-byte float presets around it.
            this.ProductIndex = -32000;
            this.DensityMeterFactor = -32000f;

            this.FullWellStreamFactor = -32000f;
            this.FixedFactor = -32000f;
            this.DefaultTemperature = -32000f;

            this.DialsOrDigits = -32000;
            this.MeterFactor = -32000f;

            this.KFactor = -32000f;
            this.PipeLength = -32000f;

            this.FlowingPressureEffect = -32000f;
            this.CalibrationPressure = -32000f;

            this.PipeDiameter = -32000f;
            this.PipeRefTemp = -32000f;

            this.PlateConeDiameter = -32000f;
            this.PlateConeRefTemp = -32000f;

            this.LowFlowCutoffSetPoint = -32000f;
            this.BackflowAlarmSetPoint = -32000f;
            this.DPLowAlarmSetPoint = -32000f;
            this.DPHighAlarmSetPoint = -32000f;
            this.DPCalibratedRangeLow = -32000f;
            this.DPCalibratedRangeHigh = -32000f;
            this.DPTransducerRangeLow = -32000f;
            this.DPTransducerRangeHigh = -32000f;

            this.SPLowAlarmSetPoint = -32000f;
            this.SPHighAlarmSetPoint = -32000f;
            this.SPCalibratedRangeLow = -32000f;
            this.SPCalibratedRangeHigh = -32000f;
            this.SPTransducerRangeLow = -32000f;
            this.SPTransducerRangeHigh = -32000f;

            this.TmpLowAlarmSetPoint = -32000f;
            this.TmpHighAlarmSetPoint = -32000f;
            this.TmpCalibratedRangeLow = -32000f;
            this.TmpCalibratedRangeHigh = -32000f;
            this.TmpTransducerRangeLow = -32000f;
            this.TmpTransducerRangeHigh = -32000f;

            // ContractHour and ContractDay are shorts, filling the adjacent 2-byte slots at 410
            // and 412.
            this.ContractHour = -32000;
            this.ContractDay = -32000;
            // The three DateTime slots at 414, 418 and 422 get the raw int -32000. The DateTime
            // setters are bypassed, because those would run ConvertToCFXDate on an actual date.
            CFXHelper.WriteData(this.data, -32000, 414, 4);
            CFXHelper.WriteData(this.data, -32000, 418, 4);
            CFXHelper.WriteData(this.data, -32000, 422, 4);

            // Rotation is an int property and fills 4 bytes at 428.
            this.Rotation = -32000;

            // The SampleDate slot at 454 gets the same raw preset, again bypassing its DateTime
            // setter.
            CFXHelper.WriteData(this.data, -32000, 454, 4);
            this.HeatingValue = -32000f;
            this.GasRelativeDensity = -32000f;
            this.Viscosity = -32000f;
            this.RatioOfSpecificHeats = -32000f;
            this.CO2 = -32000f;
            this.N2 = -32000f;
            this.C1 = -32000f;
            this.C2 = -32000f;
            this.C3 = -32000f;
            this.iC4 = -32000f;
            this.nC4 = -32000f;
            this.iC5 = -32000f;
            this.nC5 = -32000f;
            this.neoC5 = -32000f;
            this.C6 = -32000f;
            this.C7 = -32000f;
            this.C8 = -32000f;
            this.C9 = -32000f;
            this.C10 = -32000f;
            this.O2 = -32000f;
            this.H2O = -32000f;
            this.H2S = -32000f;
            this.He = -32000f;
            this.H2 = -32000f;
            this.CO = -32000f;
            this.Ar = -32000f;
            this.C2H4 = -32000f;
            this.C3H6 = -32000f;
            this.WaterContent = -32000f;
            this.HydrogenSulfideContent = -32000f;
        }

        /// <summary>
        /// Returns the buffer itself, not a copy. Setter calls made after a caller takes it still
        /// change those bytes, and writes through the returned array change this record.
        /// </summary>
        public byte[] Data
        {
            get { return this.data; }
        }

        /// <summary>
        /// Text slot of 17 bytes from offset 0. No setter here writes bytes 17 through 50, so they
        /// stay zero.
        /// </summary>
        public string MeterNumber
        {
            set { CFXHelper.WriteData(this.data, value, 0, 17); }
        }

        /// <summary>
        /// Forty-nine bytes from 51, ending right before the one-byte MeterType code at 100.
        /// </summary>
        public string MeterName
        {
            set { CFXHelper.WriteData(this.data, value, 51, 49); }
        }

        public MeterTypeV8 MeterType
        {
            // Enum setters store the GetEnumCode result in a single byte. DataResolution below is
            // the one enum slot that is four bytes wide.
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 100, 1); }
        }

        public CalculationMethodV8 CalculationMethod
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 101, 1); }
        }

        /// <summary>
        /// Covers bytes 102 to 105, the slot the constructor presets with -32000, so assigning this
        /// replaces the preset.
        /// </summary>
        public DataResolution DataResolution
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 102, 4); }
        }

        public DataSpan DataSpan
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 106, 1); }
        }

        public StaticPressureType StaticPressureType
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 107, 1); }
        }

        /// <summary>
        /// Five 4-byte floats run back to back from 108 to 127, ending right before ProductIndex at
        /// 128.
        /// </summary>
        public float GasPressureBase
        {
            set { CFXHelper.WriteData(this.data, value, 108, 4); }
        }

        public float GasTemperatureBase
        {
            set { CFXHelper.WriteData(this.data, value, 112, 4); }
        }

        public float AtmosphericPressure
        {
            set { CFXHelper.WriteData(this.data, value, 116, 4); }
        }

        public float Altitude
        {
            set { CFXHelper.WriteData(this.data, value, 120, 4); }
        }

        public float Latitude
        {
            set { CFXHelper.WriteData(this.data, value, 124, 4); }
        }

        /// <summary>
        /// Two bytes at 128. Offsets 130 to 137 are skipped before DensityMeterFactor at 138.
        /// </summary>
        public short ProductIndex
        {
            set { CFXHelper.WriteData(this.data, value, 128, 2); }
        }

        public float DensityMeterFactor
        {
            set { CFXHelper.WriteData(this.data, value, 138, 4); }
        }

        /// <summary>
        /// One-byte code at 142. Byte 143 is not written by any setter.
        /// </summary>
        public FpvMethod FpvMethod
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 142, 1); }
        }

        /// <summary>
        /// Flags of this form write "Y" only for true. False writes nothing, so the byte keeps its
        /// earlier content: zero on a new instance, or "Y" if true was set before.
        /// </summary>
        public bool FactorFwvInUse
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 144, 1); }
        }

        public bool FactorFwsInUse
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 145, 1); }
        }

        public float FullWellStreamFactor
        {
            set { CFXHelper.WriteData(this.data, value, 146, 4); }
        }

        public float FixedFactor
        {
            set { CFXHelper.WriteData(this.data, value, 150, 4); }
        }

        /// <summary>
        /// The BtuBase type serves two separate one-byte codes, at 154 and 155; setting one leaves
        /// the other unchanged.
        /// </summary>
        public BtuBase EFMRelativeDensitySaturationCondition
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 154, 1); }
        }

        public BtuBase EFMHeatingValueSaturationCondition
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 155, 1); }
        }

        /// <summary>
        /// Same DataSpan type as the code at 106, but stored in its own byte at 156.
        /// </summary>
        public DataSpan AlternateDataSpan
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 156, 1); }
        }

        /// <summary>
        /// Flag at 157, directly before the DefaultTemperature float, which spans 158 to 161.
        /// </summary>
        public bool HasDefaultTemperature
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 157, 1); }
        }

        public float DefaultTemperature
        {
            set { CFXHelper.WriteData(this.data, value, 158, 4); }
        }

        /// <summary>
        /// Two bytes at 182, after the unwritten gap from 162 to 181.
        /// </summary>
        public short DialsOrDigits
        {
            set { CFXHelper.WriteData(this.data, value, 182, 2); }
        }

        public bool PressureCompensated
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 184, 1); }
        }

        public bool TemperatureCompensated
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 185, 1); }
        }

        /// <summary>
        /// Code at 187. Byte 186, between TemperatureCompensated and this code, is left alone.
        /// </summary>
        public MeterFactorUsage MeterFactorUsage
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 187, 1); }
        }

        public float MeterFactor
        {
            set { CFXHelper.WriteData(this.data, value, 188, 4); }
        }

        public float KFactor
        {
            set { CFXHelper.WriteData(this.data, value, 192, 4); }
        }

        public float PipeLength
        {
            set { CFXHelper.WriteData(this.data, value, 196, 4); }
        }

        /// <summary>
        /// One byte at 200, right after PipeLength (196 to 199) and before the
        /// FlowingPressureEnabled flag at 201.
        /// </summary>
        public MFKFCurveType MFKFCurveType
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 200, 1); }
        }

        public bool FlowingPressureEnabled
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 201, 1); }
        }

        public float FlowingPressureEffect
        {
            set { CFXHelper.WriteData(this.data, value, 202, 4); }
        }

        /// <summary>
        /// Ends at 209. The next written slot is PipeDiameter at 230, so 210 to 229 stay zero.
        /// </summary>
        public float CalibrationPressure
        {
            set { CFXHelper.WriteData(this.data, value, 206, 4); }
        }

        public float PipeDiameter
        {
            set { CFXHelper.WriteData(this.data, value, 230, 4); }
        }

        public float PipeRefTemp
        {
            set { CFXHelper.WriteData(this.data, value, 234, 4); }
        }

        /// <summary>
        /// Material code at 238. Byte 239 is skipped before PlateConeDiameter at 240.
        /// </summary>
        public Material PipeMaterial
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 238, 1); }
        }

        public float PlateConeDiameter
        {
            set { CFXHelper.WriteData(this.data, value, 240, 4); }
        }

        public float PlateConeRefTemp
        {
            set { CFXHelper.WriteData(this.data, value, 244, 4); }
        }

        public Material PlateConeMaterial
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 248, 1); }
        }

        public MeterTaps MeterTaps
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 249, 1); }
        }

        public StaticPressureTap StaticPressureTap
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 250, 1); }
        }

        /// <summary>
        /// Takes the StaticPressureTap type, like the code at 250, but writes its own byte at 251.
        /// </summary>
        public StaticPressureTap StaticPressureAverage
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 251, 1); }
        }

        public ExtensionDefinition ExtensionDefinition
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 252, 1); }
        }

        public ExpansionFactorMethod ExpansionFactorMethod
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 253, 1); }
        }

        /// <summary>
        /// First of seven consecutive "Y"-only flags at 275 to 281, which follow the same true-only
        /// rule as the flags above.
        /// </summary>
        public bool FactorFaInAGA_3
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 275, 1); }
        }

        public bool FactorFbInAGA_3
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 276, 1); }
        }

        public bool FactorFgInAGA_3
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 277, 1); }
        }

        public bool FactorFpvInAGA_3
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 278, 1); }
        }

        public bool FactorFrInAGA_3
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 279, 1); }
        }

        public bool FactorFtInAGA_3
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 280, 1); }
        }

        public bool FactorYInAGA_3
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 281, 1); }
        }

        /// <summary>
        /// Starts a run of twenty 4-byte floats from 282 to 361. The run is the low-flow cutoff and
        /// the backflow alarm, then six values each for DP, SP and temperature: low and high alarm,
        /// calibrated low and high, transducer low and high. Offsets step by 4, so
        /// SPLowAlarmSetPoint is 282 + 8×4 = 314.
        /// </summary>
        public float LowFlowCutoffSetPoint
        {
            set { CFXHelper.WriteData(this.data, value, 282, 4); }
        }

        public float BackflowAlarmSetPoint
        {
            set { CFXHelper.WriteData(this.data, value, 286, 4); }
        }

        public float DPLowAlarmSetPoint
        {
            set { CFXHelper.WriteData(this.data, value, 290, 4); }
        }

        public float DPHighAlarmSetPoint
        {
            set { CFXHelper.WriteData(this.data, value, 294, 4); }
        }

        public float DPCalibratedRangeLow
        {
            set { CFXHelper.WriteData(this.data, value, 298, 4); }
        }

        public float DPCalibratedRangeHigh
        {
            set { CFXHelper.WriteData(this.data, value, 302, 4); }
        }

        public float DPTransducerRangeLow
        {
            set { CFXHelper.WriteData(this.data, value, 306, 4); }
        }

        public float DPTransducerRangeHigh
        {
            set { CFXHelper.WriteData(this.data, value, 310, 4); }
        }

        public float SPLowAlarmSetPoint
        {
            set { CFXHelper.WriteData(this.data, value, 314, 4); }
        }

        public float SPHighAlarmSetPoint
        {
            set { CFXHelper.WriteData(this.data, value, 318, 4); }
        }

        public float SPCalibratedRangeLow
        {
            set { CFXHelper.WriteData(this.data, value, 322, 4); }
        }

        public float SPCalibratedRangeHigh
        {
            set { CFXHelper.WriteData(this.data, value, 326, 4); }
        }

        public float SPTransducerRangeLow
        {
            set { CFXHelper.WriteData(this.data, value, 330, 4); }
        }

        public float SPTransducerRangeHigh
        {
            set { CFXHelper.WriteData(this.data, value, 334, 4); }
        }

        public float TmpLowAlarmSetPoint
        {
            set { CFXHelper.WriteData(this.data, value, 338, 4); }
        }

        public float TmpHighAlarmSetPoint
        {
            set { CFXHelper.WriteData(this.data, value, 342, 4); }
        }

        public float TmpCalibratedRangeLow
        {
            set { CFXHelper.WriteData(this.data, value, 346, 4); }
        }

        public float TmpCalibratedRangeHigh
        {
            set { CFXHelper.WriteData(this.data, value, 350, 4); }
        }

        public float TmpTransducerRangeLow
        {
            set { CFXHelper.WriteData(this.data, value, 354, 4); }
        }

        public float TmpTransducerRangeHigh
        {
            set { CFXHelper.WriteData(this.data, value, 358, 4); }
        }

        /// <summary>
        /// Seventeen bytes at 365. The text slots 365–381, 382–392 and 393–403 sit back to back, so
        /// each width must stay in step with the next slot's offset.
        /// </summary>
        public string FlowComputerID
        {
            set
            {
                CFXHelper.WriteData(this.data, value, 365, 17);
            }
        }

        public string MeterSerialNumber
        {
            set
            {
                CFXHelper.WriteData(this.data, value, 382, 11);
            }
        }

        /// <summary>
        /// Unlike the DateTime properties, this date is taken as text and written as 11 bytes, with
        /// no ConvertToCFXDate step.
        /// </summary>
        public string FirstDeliveryDate
        {
            set
            {
                CFXHelper.WriteData(this.data, value, 393, 11);
            }
        }

        public PowerSources PowerSources
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 404, 1); }
        }

        /// <summary>
        /// The four Live flags at 405 to 408 write "N" on false, unlike the other flags. Every
        /// assignment therefore sets the byte, and false replaces an earlier "Y".
        /// </summary>
        public bool LiveAnalysis
        {
            set
            {
                if (value)
                    CFXHelper.WriteData(this.data, "Y", 405, 1);
                else
                    CFXHelper.WriteData(this.data, "N", 405, 1);
            }
        }

        public bool LiveHeatingValue
        {
            set
            {
                if (value)
                    CFXHelper.WriteData(this.data, "Y", 406, 1);
                else
                    CFXHelper.WriteData(this.data, "N", 406, 1);
            }
        }

        public bool LiveGravity
        {
            set
            {
                if (value)
                    CFXHelper.WriteData(this.data, "Y", 407, 1);
                else
                    CFXHelper.WriteData(this.data, "N", 407, 1);
            }
        }

        public bool LiveTemperature
        {
            set
            {
                if (value)
                    CFXHelper.WriteData(this.data, "Y", 408, 1);
                else
                    CFXHelper.WriteData(this.data, "N", 408, 1);
            }
        }

        /// <summary>
        /// One-byte code at 409, closing the run of single bytes from 404 before the 2-byte
        /// ContractHour.
        /// </summary>
        public FittingType FittingType
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 409, 1);}
        }

        /// <summary>
        /// Two bytes at 410, followed by ContractDay at 412.
        /// </summary>
        public short ContractHour
        {
            set { CFXHelper.WriteData(this.data, value, 410, 2); }
        }

        public short ContractDay
        {
            set { CFXHelper.WriteData(this.data, value, 412, 2); }
        }

        /// <summary>
        /// Dates pass through ConvertToCFXDate and fill 4 bytes. MeterAccessDate, ColdStartDate and
        /// WarmStartDate cover 414 to 425 and replace the constructor's -32000 presets.
        /// </summary>
        public DateTime MeterAccessDate
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.ConvertToCFXDate(value), 414, 4); }
        }
        public DateTime ColdStartDate
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.ConvertToCFXDate(value), 418, 4); }
        }

        public DateTime WarmStartDate
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.ConvertToCFXDate(value), 422, 4); }
        }

        /// <summary>
        /// Flags at 426 and 427 follow the "Y"-only rule, with Rotation starting right after at
        /// 428.
        /// </summary>
        public bool HasRTD
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 426, 1); }
        }
        
        public bool UseRTD
        {
            set { if (value) CFXHelper.WriteData(this.data, "Y", 427, 1); }
        }

        public int Rotation
        {
            set { CFXHelper.WriteData(this.data, value, 428, 4); }
        }

        /// <summary>
        /// One-byte code at 432. Bytes 433 to 453 are not written before SampleDate at 454.
        /// </summary>
        public ChartOrEFMIndicator ChartOrEFMIndicator
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 432, 1); }
        }

        public DateTime SampleDate
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.ConvertToCFXDate(value), 454, 4); }
        }

        /// <summary>
        /// Code at 458. Byte 459 is skipped before the float run that starts at 460.
        /// </summary>
        public SampleType SampleType
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 458, 1); }
        }

        /// <summary>
        /// Starts thirty consecutive 4-byte floats from 460 to 579: four gas properties, then the
        /// components, then two content values. For example, C1 is 460 + 6×4 = 484, and
        /// HydrogenSulfideContent is 460 + 29×4 = 576.
        /// </summary>
        public float HeatingValue
        {
            set { CFXHelper.WriteData(this.data, value, 460, 4); }
        }

        public float GasRelativeDensity
        {
            set { CFXHelper.WriteData(this.data, value, 464, 4); }
        }

        public float Viscosity
        {
            set { CFXHelper.WriteData(this.data, value, 468, 4); }
        }

        public float RatioOfSpecificHeats
        {
            set { CFXHelper.WriteData(this.data, value, 472, 4); }
        }

        public float CO2
        {
            set { CFXHelper.WriteData(this.data, value, 476, 4); }
        }

        public float N2
        {
            set { CFXHelper.WriteData(this.data, value, 480, 4); }
        }

        public float C1
        {
            set { CFXHelper.WriteData(this.data, value, 484, 4); }
        }

        public float C2
        {
            set { CFXHelper.WriteData(this.data, value, 488, 4); }
        }

        public float C3
        {
            set { CFXHelper.WriteData(this.data, value, 492, 4); }
        }

        public float iC4
        {
            set { CFXHelper.WriteData(this.data, value, 496, 4); }
        }

        public float nC4
        {
            set { CFXHelper.WriteData(this.data, value, 500, 4); }
        }

        public float iC5
        {
            set { CFXHelper.WriteData(this.data, value, 504, 4); }
        }

        public float nC5
        {
            set { CFXHelper.WriteData(this.data, value, 508, 4); }
        }

        public float neoC5
        {
            set { CFXHelper.WriteData(this.data, value, 512, 4); }
        }

        public float C6
        {
            set { CFXHelper.WriteData(this.data, value, 516, 4); }
        }

        public float C7
        {
            set { CFXHelper.WriteData(this.data, value, 520, 4); }
        }

        public float C8
        {
            set { CFXHelper.WriteData(this.data, value, 524, 4); }
        }

        public float C9
        {
            set { CFXHelper.WriteData(this.data, value, 528, 4); }
        }

        public float C10
        {
            set { CFXHelper.WriteData(this.data, value, 532, 4); }
        }

        public float O2
        {
            set { CFXHelper.WriteData(this.data, value, 536, 4); }
        }

        public float H2O
        {
            set { CFXHelper.WriteData(this.data, value, 540, 4); }
        }

        public float H2S
        {
            set { CFXHelper.WriteData(this.data, value, 544, 4); }
        }

        public float He
        {
            set { CFXHelper.WriteData(this.data, value, 548, 4); }
        }

        public float H2
        {
            set { CFXHelper.WriteData(this.data, value, 552, 4); }
        }

        public float CO
        {
            set { CFXHelper.WriteData(this.data, value, 556, 4); }
        }

        public float Ar
        {
            set { CFXHelper.WriteData(this.data, value, 560, 4); }
        }

        public float C2H4
        {
            set { CFXHelper.WriteData(this.data, value, 564, 4); }
        }

        public float C3H6
        {
            set { CFXHelper.WriteData(this.data, value, 568, 4); }
        }
        
        public float WaterContent
        {
            set { CFXHelper.WriteData(this.data, value, 572, 4); }
        }

        public float HydrogenSulfideContent
        {
            set { CFXHelper.WriteData(this.data, value, 576, 4); }
        }

        /// <summary>
        /// Unit codes take one byte each from 600 to 625, after the unwritten gap from 580 to 599.
        /// </summary>
        public DifferentialPressureUnit DifferentialPressureUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 600, 1); }
        }

        public StaticPressureUnit StaticPressureUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 601, 1); }
        }

        public TemperatureUnit TemperatureUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 602, 1); }
        }

        public VolumeUnit RawVolumeUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 603, 1); }
        }

        public VolumeUnit MeasuredVolumeUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 604, 1); }
        }

        public EnergyUnit EnergyUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 605, 1); }
        }

        /// <summary>
        /// Several unit slots share a type, such as TemperatureUnit at 602, 606, 612 and 613. Each
        /// keeps its own byte, so assigning one never changes another.
        /// </summary>
        public TemperatureUnit TemperatureBaseUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 606, 1); }
        }

        public StaticPressureUnit GasPressureBaseUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 607, 1); }
        }

        public StaticPressureUnit AtmosphericPressureUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 608, 1); }
        }

        public GasVolumeKFactorUnit GasVolumeKFactorUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 609, 1); }
        }

        public LiquidVolumeKFactorUnit LiquidVolumeKFactorUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 610, 1); }
        }

        public MassKFactorUnit MassKFactorUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 611, 1); }
        }

        public TemperatureUnit OrificeConeReferenceTemperatureUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 612, 1); }
        }

        public TemperatureUnit PipeReferenceTemperatureUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 613, 1); }
        }

        public DiameterUnit OrificeConeDiameterUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 614, 1); }
        }

        public DiameterUnit PipeDiameterUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 615, 1); }
        }

        public HeatingValueUnit HeatingValueUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 616, 1); }
        }

        public ViscosityUnit ViscosityUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 617, 1); }
        }

        public MassHeatingValueUnit MassHeatingValueUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 618, 1); }
        }

        public PipeLengthUnit PipeLengthUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 619, 1); }
        }

        public MassUnit MassUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 620, 1); }
        }

        public ObservedDensityUnit ObservedDensityUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 621, 1); }
        }

        /// <summary>
        /// The four LiquidVolumeUnit codes at 622 to 625 are the last bytes this class writes.
        /// </summary>
        public LiquidVolumeUnit IndicatedVolumeUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 622, 1); }
        }

        public LiquidVolumeUnit GrossVolumeUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 623, 1); }
        }

        public LiquidVolumeUnit GrossStandardVolumeUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 624, 1); }
        }

        public LiquidVolumeUnit NetStandardVolumeUnit
        {
            set { CFXHelper.WriteData(this.data, CFXHelper.GetEnumCode(value), 625, 1); }
        }
    }
}
