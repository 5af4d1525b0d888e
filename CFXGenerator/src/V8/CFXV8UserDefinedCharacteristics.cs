/*
 * Holds the version-8 user characteristics block as 630 bytes of thirty 21-byte text slots. Each
 * setter writes its string into slot n at byte 21 × (n − 1) through CFXHelper.WriteData. The block
 * size matches the 630 that CFXV8 adds when it computes the start of later sections.
 */
namespace CFXGenerator.V8
{
  public class CFXV8UserDefinedCharacteristics
  {
    /// <summary>
    /// 30 slots × 21 bytes = 630, so the last slot ends exactly at the end of the buffer. A larger
    /// slot or an extra property would write past the end and throw.
    /// </summary>
    private const int dataSize = 630;

    private byte[] data;

    public CFXV8UserDefinedCharacteristics()
    {
      // The buffer starts zero-filled, so a slot that is never set holds 21 zero bytes.
      this.data = new byte[dataSize];
    }

    #region Properties

    public string UserCharacteristic01
    {
      set
      {
        // Each slot takes the string's UTF-8 bytes, zero-padded or cut to 21. A null value writes
        // nothing and keeps the slot's current bytes.
        CFXHelper.WriteData(this.data, value, (int) 0   , 21);
      }
    }

    public string UserCharacteristic02
    {
      set
      {
        // Offsets are written as 0 + 21 × index so each position can be checked against its slot
        // number; this slot covers bytes 21 to 41.
        CFXHelper.WriteData(this.data, value, (int)(0 + 21), 21);
      }
    }

    public string UserCharacteristic03
    {
      set
      {
        // Setting a slot again with non-null text overwrites all 21 bytes, because shorter text is
        // padded with zeros.
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 2)), 21);
      }
    }

    public string UserCharacteristic04
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 3)), 21);
      }
    }

    public string UserCharacteristic05
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 4)), 21);
      }
    }

    public string UserCharacteristic06
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 5)), 21);
      }
    }

    public string UserCharacteristic07
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 6)), 21);
      }
    }

    public string UserCharacteristic08
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 7)), 21);
      }
    }

    public string UserCharacteristic09
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 8)), 21);
      }
    }

    public string UserCharacteristic10
    {
      set
      {
        // Slot 10 begins at 21 × 9 = 189.
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 9)), 21);
      }
    }

    public string UserCharacteristic11
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 10)), 21);
      }
    }

    public string UserCharacteristic12
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 11)), 21);
      }
    }

    public string UserCharacteristic13
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 12)), 21);
      }
    }

    public string UserCharacteristic14
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 13)), 21);
      }
    }

    public string UserCharacteristic15
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 14)), 21);
      }
    }

    public string UserCharacteristic16
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 15)), 21);
      }
    }

    public string UserCharacteristic17
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 16)), 21);
      }
    }

    public string UserCharacteristic18
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 17)), 21);
      }
    }

    public string UserCharacteristic19
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 18)), 21);
      }
    }

    public string UserCharacteristic20
    {
      set
      {
        // Slot 20 begins at 21 × 19 = 399 and ends at byte 419.
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 19)), 21);
      }
    }

    public string UserCharacteristic21
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 20)), 21);
      }
    }

    public string UserCharacteristic22
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 21)), 21);
      }
    }

    public string UserCharacteristic23
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 22)), 21);
      }
    }

    public string UserCharacteristic24
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 23)), 21);
      }
    }

    public string UserCharacteristic25
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 24)), 21);
      }
    }

    public string UserCharacteristic26
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 25)), 21);
      }
    }

    public string UserCharacteristic27
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 26)), 21);
      }
    }

    public string UserCharacteristic28
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 27)), 21);
      }
    }

    public string UserCharacteristic29
    {
      set
      {
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 28)), 21);
      }
    }

    public string UserCharacteristic30
    {
      set
      {
        // The last slot begins at 21 × 29 = 609 and fills bytes 609 to 629.
        CFXHelper.WriteData(this.data, value, (int)(0 + (21 * 29)), 21);
      }
    }

    #endregion

  }
}
