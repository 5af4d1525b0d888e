/*
 * Builds a version-8 file by collecting events, alarms and periodic history and writing them as
 * sections after the base part. Each Add method writes one record through a section object and
 * increments the matching count on the terminator. FillTerminatorData later turns those counts
 * into section start positions. GenerateFile writes the sections in the same order in which those
 * start positions are summed, so the two must change together. The terminator is filled only at
 * generation time, after every record has been added, because its offsets depend on the final
 * section sizes.
 */
using System;
using System.IO;

namespace CFXGenerator.V8
{
  public class CFXV8 : CFXBase
  {
    #region Properties

    /// <summary>
    /// Set only by the constructor, so FillTerminatorData always finds it present.
    /// </summary>
    public CFXV8MeterConfiguration MeterConfiguration { get; private set; }

    private CFXV8UserDefinedAttributes UserDefinedAttributes { get; set; }

    private CFXV8UserDefinedCharacteristics UserDefinedCharacteristics { get; set; }

    private CFXV8Event Event { get; set; }

    private CFXV8Terminator Terminator { get; set; }

    #endregion

    #region Constructors

    public CFXV8()
      : base(8)
    {
      this.MeterConfiguration  = new CFXV8MeterConfiguration();
      this.Event               = new CFXV8Event();
      this.History             = new CFXV8History();
      this.Terminator          = new CFXV8Terminator();
    }

    #endregion

    #region Generation

    protected override void GenerateFile(ref Stream cfxFileStream)
    {
      // The base part is written first, and the sections follow in the order that the terminator
      // offsets assume.
      base.GenerateFile(ref cfxFileStream);

      cfxFileStream.Write(this.MeterConfiguration.Data, 0, this.MeterConfiguration.Data.Length);
      // Reading GetEventStream closes the event stream, so no event can be added once generation
      // starts.
      cfxFileStream.Write(this.Event.GetEventStream, 0, this.Event.GetEventStream.Length);
      cfxFileStream.Write(this.Alarm.GetAlarmStream, 0, this.Alarm.GetAlarmStream.Length);

      // Writes the raw buffer of each periodic history record, back to back.
      foreach (CFXV8HistoryType1 item in ((CFXV8History) this.History).HistoryType1)
      {
        cfxFileStream.Write(item.Data, 0, item.Data.Length);
      }

      // Filled here, after all Add calls, because the start positions depend on the final byte
      // sizes of the event and alarm streams.
      this.FillTerminatorData();

      cfxFileStream.Write(this.Terminator.Data, 0, this.Terminator.Data.Length);
    }

    /// <summary>
    /// Each section start is 79 plus the sizes of the present sections before it. An absent or
    /// empty section gets -32000 as its start.
    /// </summary>
    private void FillTerminatorData()
    {
      if (this.MeterConfiguration == null)
      {
        this.Terminator.MeterConfigurationPresent = false;
        this.Terminator.MeterConfigurationStart = -32000;
      }
      else
      {       
        this.Terminator.MeterConfigurationPresent = true;
        this.Terminator.MeterConfigurationStart = 79;
      }

      if (this.UserDefinedAttributes == null)
      {
        this.Terminator.UserDefinedAttributesPresent = false;
        this.Terminator.UserDefinedAttributesStart = -32000;
      }
      else
      {
        this.Terminator.UserDefinedAttributesPresent = true;
        this.Terminator.UserDefinedAttributesStart = 79 + (this.MeterConfiguration != null ? 1024 : 0);
      }

      if (this.UserDefinedCharacteristics == null)
      {
        this.Terminator.UserDefinedCharacteristicsPresent = false;
        this.Terminator.UserDefinedCharacteristicsStart = -32000;
      }
      else
      {
        this.Terminator.UserDefinedCharacteristicsPresent = true;
        this.Terminator.UserDefinedCharacteristicsStart = 79 + (this.MeterConfiguration != null ? 1024 : 0) + (this.UserDefinedAttributes != null ? 1020 : 0);
      }

      if (this.Terminator.MeterEventCount == 0)
      {
        this.Terminator.MeterEventStart = -32000;
      }
      else
      {
        // Example: with the meter configuration present and neither user section, events start at
        // 79 + 1024 = 1103.
        this.Terminator.MeterEventStart = 79 + (this.MeterConfiguration != null ? 1024 : 0) + (this.UserDefinedAttributes != null ? 1020 : 0) + (this.UserDefinedCharacteristics != null ? 630 : 0);
      }

      if (this.Terminator.MeterAlarmCount == 0)
      {
        this.Terminator.MeterAlarmStart = -32000;
      }
      else
      {
        // Continuing the example with two 25-byte numeric events, alarms start at 1103 + 50 =
        // 1153.
        this.Terminator.MeterAlarmStart = 79 + (this.MeterConfiguration != null ? 1024 : 0) + (this.UserDefinedAttributes != null ? 1020 : 0) + (this.UserDefinedCharacteristics != null ? 630 : 0) + (this.Terminator.MeterEventCount != 0 ? this.Event.GetEventStream.Length : 0);
      }

      if (this.Terminator.PeriodicHistoryCount == 0)
      {
        this.Terminator.PeriodicHistoryStart = -32000;
      }
      else
      {
        this.Terminator.PeriodicHistoryStart = 79 + (this.MeterConfiguration != null ? 1024 : 0) + (this.UserDefinedAttributes != null ? 1020 : 0) + (this.UserDefinedCharacteristics != null ? 630 : 0) + (this.Terminator.MeterEventCount != 0 ? this.Event.GetEventStream.Length : 0) + (this.Terminator.MeterAlarmCount != 0 ? this.Alarm.GetAlarmStream.Length : 0);
      }

      this.Terminator.PeriodicHistoryType = 1;

      if (this.Terminator.PeriodicHistoryCount > 0)
      {
        // Seeded from the first record and then widened by a min/max scan over every record. This
        // replaces whatever AddHistory stored in these fields.
        int historyStartTime = ((CFXV8History) this.History).HistoryType1[0].TimeStamp;
        int historyEndTime = ((CFXV8History) this.History).HistoryType1[0].TimeStamp;

        foreach (CFXV8HistoryType1 historyRecord in ((CFXV8History) this.History).HistoryType1)
        {
          if (historyRecord.TimeStamp < historyStartTime)
          {
            historyStartTime = historyRecord.TimeStamp;
          }

          if (historyRecord.TimeStamp > historyEndTime)
          {
            historyEndTime = historyRecord.TimeStamp;
          }
        }

        this.Terminator.HistoryStartTime = historyStartTime;
        this.Terminator.HistoryEndTime = historyEndTime;
      }
      else
      {
        this.Terminator.HistoryStartTime = -32000;
        this.Terminator.HistoryEndTime = -32000;
      }

      // Sections this generator does not produce are written with count 0 and start -32000.
      this.Terminator.DailyHistoryCount = 0;
      this.Terminator.DailyHistoryStart = -32000;

      this.Terminator.UltrasonicHistoryCount = 0;
      this.Terminator.UltrasonicHistoryStart = -32000;

      this.Terminator.LiquidProductCount = 0;
      this.Terminator.LiquidProductStart = -32000;

      this.Terminator.BatchReportCount = 0;
      this.Terminator.BatchReportStart = -32000;

      this.Terminator.BatchCustomDataCount = 0;
      this.Terminator.BatchCustomDataStart = -32000;

      this.Terminator.AlternateHistoryCount = 0;
      this.Terminator.AlternateHistoryStart = -32000;

      this.Terminator.PeriodicHistoryLiquidVolumePercent = false;
      this.Terminator.PeriodicHistoryLiquidMassPercent = false;

      this.Terminator.AlternateHistoryLiquidVolumePercent = false;
      this.Terminator.AlternateHistoryLiquidMassPercent = false;

      this.Terminator.BatchReportLiquidVolumePercent = false;
      this.Terminator.BatchReportLiquidMassPercent = false;

      this.Terminator.BatchReportStringFields = false;
    }

    #endregion

    #region Public Methods

    public void AddEvent(string auditString, string date, string time, string oldValue, string newValue, int flag)
    {
      // The audit code sits in bits 8 to 15 of flag. Example: 0x3C05 gives 0x3C, which is 60.
      int auditCode = (flag & 0xFF00) >> 8;

      short table = 0;
      short offset = 0;
      int timeSecsFrom1970 = 0;

      // Codes missing from the event table come back as table 99 and are written as text records.
      this.Event.getTableOffset(auditCode, out table, out offset);

      // A date or time that fails to parse yields time 0.
      timeSecsFrom1970 = CFXHelper.ConvertToCFXDate(date, time);

      if (table == 99)
      {
        this.Event.AddStringEvent(timeSecsFrom1970, table, offset, oldValue, newValue, auditString);
      }
      else
      {
        double oldValNum = 0;
        double newValNum = 0;
        
        if (auditCode != 180)
        {
          try
          {
            oldValNum = Convert.ToDouble(oldValue);
            newValNum = Convert.ToDouble(newValue);
          }
          catch(Exception) 
          {
            oldValNum = 0;
            newValNum = 0;
          }
        }
        else
        {
          oldValNum = -32000d;
          newValNum = -32000d;

        }

        this.Event.AddNumericEvent(timeSecsFrom1970, table, offset, oldValNum, newValNum);
      }

      // Counted on every call, whichever record type was written. FillTerminatorData uses this
      // count to decide whether the event section exists.
      this.Terminator.MeterEventCount++;
    }

    public void AddAlarm(string date, string time, string alarmString, int alarmID, int status)
    {
      int timeStampSecs = 0;
      short cfxStatus = 0;

      timeStampSecs = CFXHelper.ConvertToCFXDate(date, time);

      // Status values other than 0, 1 and 2 leave cfxStatus at 0.
      switch(status)
      {
        case 0:
          cfxStatus = (short) AlarmStatus.Inactive_Alarm_Condition_exists;
          break;
        case 1:
          cfxStatus = (short) AlarmStatus.Active_Alarm_Condition_no_longer_exists;
          break;
        case 2:
          cfxStatus = (short) AlarmStatus.Inactive_Alarm_Condition_no_longer_exists;
          break;
      }

      // Alarm IDs 20, 21 and 22 become numeric alarms with index 0, 1 and 2 and value -32000.
      // Every other ID is stored as its text.
      if (alarmID == 20)
      {
        Alarm.AddNumericAlarm(timeStampSecs, 0, cfxStatus, -32000f);
      }
      if (alarmID == 21)
      {
        Alarm.AddNumericAlarm(timeStampSecs, 1, cfxStatus, -32000f);
      }
      if (alarmID == 22)
      {
        Alarm.AddNumericAlarm(timeStampSecs, 2, cfxStatus, -32000f);
      }

      if ( ! (alarmID >= 20 && alarmID <= 22))
      {
        Alarm.AddStringAlarm(timeStampSecs, alarmString);
      }

      // Incremented on every call, whether the alarm was numeric or text.
      this.Terminator.MeterAlarmCount++;
    }

    public void AddHistory(CFXV8HistoryType1 historyType1)
    {
      ((CFXV8History)this.History).AddHistory(historyType1);

      // Keeps a running start and end time. FillTerminatorData recomputes both from the records at
      // generation, which overwrites these values.
      if (historyType1.TimeStamp < this.Terminator.HistoryStartTime)
      {
        this.Terminator.HistoryStartTime = historyType1.TimeStamp;
      }

      if (historyType1.TimeStamp > this.Terminator.HistoryEndTime)
      {
        this.Terminator.HistoryEndTime = historyType1.TimeStamp;
      }

      this.Terminator.PeriodicHistoryCount++;
    }

    #endregion
  }
}
