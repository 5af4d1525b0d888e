/*
 * Holds one version-8 periodic history record as a 186-byte buffer, which each property setter
 * writes into at a fixed position through CFXHelper.WriteData. The constructor seeds every numeric
 * field with -32000 and leaves the two text fields zero-filled, so a caller sets only the fields
 * it has. Only TimeStamp can be read back; it is also kept in a field so CFXV8 can find the
 * earliest and latest times without decoding bytes. CFXV8 writes Data into the file as it stands
 * at generation time.
 */
namespace CFXGenerator.V8
{
  public class CFXV8HistoryType1
  {
    /// <summary>
    /// The fields end at byte 138, after the second 11-byte text. Bytes 138 to 185 are not written
    /// by these setters and stay zero.
    /// </summary>
    private const int dataSize = 186;

    /// <summary>
    /// Data returns this array itself rather than a copy, so a caller's changes show up in the
    /// written record.
    /// </summary>
    private byte[] data;

    private int timeStamp;

    public CFXV8HistoryType1()
    {
      this.data = new byte[dataSize];

      // Set through the property so that the cached field and the buffer start out agreeing.
      this.TimeStamp = -32000;
      this.Duration = -32000;
      this.FlowTime = -32000;
      // Float fields get -32000f because WriteData picks its encoding from the runtime type. An
      // int here would still take 4 bytes but would encode a different bit pattern.
      this.DifferentialPressurePulses = -32000f;
      this.Pressure = -32000f;
      this.Temperature = -32000f;
      this.ExtensionRawVolumeRawMass = -32000f;
      this.CPrimeFlowFactor = -32000f;
      this.Volume = -32000f;
      this.Energy = -32000f;
      this.Mass = -32000f;
      this.KFactorMeterFactor = -32000f;
      this.Fpv = -32000f;
      this.PulseIndexStart = -32000;
      this.PulseIndexEnd = -32000;
      this.RawVolumeIndexStartRawMassIndexStart = -32000;
      this.RawVolumeIndexEndRawMassIndexEnd = -32000;
      this.VolumeIndexStart = -32000;
      this.VolumeIndexEnd = -32000;
      this.MassIndexStart = -32000;
      this.MassIndexEnd = -32000;
      this.UserDefined01 = -32000f;
      this.UserDefined02 = -32000f;
      this.UserDefined03 = -32000f;
      this.UserDefined04 = -32000f;
      this.UserDefined05 = -32000f;
      this.UserDefined06 = -32000f;
      this.UserDefined07 = -32000f;
      this.UserDefined08 = -32000f;
    }

    #region Properties

    public byte[] Data
    {
      get
      {
        return this.data;
      }
    }

    public int TimeStamp
    {
      get
      {
        return this.timeStamp;
      }
      set
      {
        // The cache and the buffer must change together; otherwise CFXV8's start and end times
        // would disagree with the stored bytes.
        this.timeStamp = value;
        CFXHelper.WriteData(this.data, value, 0, 4);
      }
    }

    public int Duration
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 4, 4);
      }
    }

    public int FlowTime
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 8, 4);
      }
    }

    /// <summary>
    /// Floats and ints share 4-byte slots. The offset rises by 4 per property, from 0 for TimeStamp
    /// to 112 for UserDefined08.
    /// </summary>
    public float DifferentialPressurePulses
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 12, 4);
      }
    }

    public float Pressure
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 16, 4);
      }
    }

    public float Temperature
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 20, 4);
      }
    }

    public float ExtensionRawVolumeRawMass
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 24, 4);
      }
    }

    public float CPrimeFlowFactor
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 28, 4);
      }
    }

    public float Volume
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 32, 4);
      }
    }

    public float Energy
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 36, 4);
      }
    }

    public float Mass
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 40, 4);
      }
    }

    public float KFactorMeterFactor
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 44, 4);
      }
    }

    public float Fpv
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 48, 4);
      }
    }

    public int PulseIndexStart
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 52, 4);
      }
    }

    public int PulseIndexEnd
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 56, 4);
      }
    }

    public int RawVolumeIndexStartRawMassIndexStart
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 60, 4);
      }
    }

    public int RawVolumeIndexEndRawMassIndexEnd
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 64, 4);
      }
    }

    public int VolumeIndexStart
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 68, 4);
      }
    }

    public int VolumeIndexEnd
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 72, 4);
      }
    }

    public int MassIndexStart
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 76, 4);
      }
    }

    public int MassIndexEnd
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 80, 4);
      }
    }

    public float UserDefined01
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 84, 4);
      }
    }

    public float UserDefined02
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 88, 4);
      }
    }

    public float UserDefined03
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 92, 4);
      }
    }

    public float UserDefined04
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 96, 4);
      }
    }

    public float UserDefined05
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 100, 4);
      }
    }

    public float UserDefined06
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 104, 4);
      }
    }

    public float UserDefined07
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 108, 4);
      }
    }

    public float UserDefined08
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 112, 4);
      }
    }

    /// <summary>
    /// An 11-byte text slot covering bytes 116 to 126. UTF-8 shorter than 11 bytes is zero-padded
    /// and longer text is cut; null writes nothing and keeps the previous bytes.
    /// </summary>
    public string UserDefined09
    {
      set
      {
        CFXHelper.WriteData(this.data, value, 116, 11);
      }
    }

    public string UserDefined10
    {
      set
      {
        // Starts at 127 = 116 + 11, directly after UserDefined09, and ends at byte 137.
        CFXHelper.WriteData(this.data, value, 127, 11);
      }
    }

    #endregion
  }
}
