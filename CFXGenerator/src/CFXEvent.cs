/*
 * Collects audit events as binary records in an in-memory stream and hands them back as one byte
 * array. The constructor creates the stream and then runs the virtual Initialize, which fills the
 * table that getTableOffset searches to turn an audit code into a table and offset pair. Callers
 * append records with AddNumericEvent, AddStringEvent or AddAlphaEvent, and each record starts
 * with a 4-byte time, a 2-byte table, a 2-byte offset and a 1-byte type letter. All records must
 * be added before GetEventStream is first read, because reading it closes the stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace CFXGenerator
{
  public class CFXEvent
  {
    /// <summary>
    /// Once GetEventStream has closed it, any further Write on it throws ObjectDisposedException.
    /// </summary>
    protected MemoryStream eventStream;
    /// <summary>
    /// Built by the field initializer before any constructor body runs, so it exists when the
    /// constructor calls the virtual Initialize.
    /// </summary>
    protected List<AuditToEventElementCFX> auditTable = new List<AuditToEventElementCFX>();

    public CFXEvent()
    {
      this.eventStream = new MemoryStream();

      // This is a virtual call, so a subclass override runs here, before the subclass constructor
      // body.
      this.Initialize();
    }

    public byte[] GetEventStream
    {
      get
      {
        // MemoryStream.ToArray still works after Close, so repeated reads return the full
        // contents.
        this.eventStream.Close();
        return this.eventStream.ToArray();
      }
    }

    /// <summary>
    /// getTableOffset finds entries by their audit code. An override that does not call this method
    /// replaces the whole table.
    /// </summary>
    public virtual void Initialize()
    {
      this.auditTable.Add(new AuditToEventElementCFX(6, 0, 10));
      this.auditTable.Add(new AuditToEventElementCFX(7, 0, 8));
      this.auditTable.Add(new AuditToEventElementCFX(8, 0, 21));
      this.auditTable.Add(new AuditToEventElementCFX(11, 1, 8));
      this.auditTable.Add(new AuditToEventElementCFX(12, 1, 10));
      this.auditTable.Add(new AuditToEventElementCFX(13, 1, 9));
      this.auditTable.Add(new AuditToEventElementCFX(16, 0, 11));
      this.auditTable.Add(new AuditToEventElementCFX(17, 0, 9));
      this.auditTable.Add(new AuditToEventElementCFX(18, 1, 13));
      this.auditTable.Add(new AuditToEventElementCFX(19, 1, 12));
      this.auditTable.Add(new AuditToEventElementCFX(20, 1, 11));
      this.auditTable.Add(new AuditToEventElementCFX(21, 1, 14));
      this.auditTable.Add(new AuditToEventElementCFX(22, 1, 15));
      this.auditTable.Add(new AuditToEventElementCFX(23, 1, 24));
      this.auditTable.Add(new AuditToEventElementCFX(24, 1, 25));
      this.auditTable.Add(new AuditToEventElementCFX(25, 1, 21));
      this.auditTable.Add(new AuditToEventElementCFX(26, 1, 22));
      this.auditTable.Add(new AuditToEventElementCFX(27, 1, 27));
      this.auditTable.Add(new AuditToEventElementCFX(28, 1, 16));
      this.auditTable.Add(new AuditToEventElementCFX(29, 1, 17));
      this.auditTable.Add(new AuditToEventElementCFX(60, 2, 28));
      this.auditTable.Add(new AuditToEventElementCFX(61, 2, 27));
      this.auditTable.Add(new AuditToEventElementCFX(62, 0, 13));
      this.auditTable.Add(new AuditToEventElementCFX(65, 1, 18));
      this.auditTable.Add(new AuditToEventElementCFX(66, 1, 19));
      this.auditTable.Add(new AuditToEventElementCFX(67, 1, 21));
      this.auditTable.Add(new AuditToEventElementCFX(68, 1, 22));
      this.auditTable.Add(new AuditToEventElementCFX(69, 1, 27));
      this.auditTable.Add(new AuditToEventElementCFX(70, 1, 28));
      this.auditTable.Add(new AuditToEventElementCFX(71, 1, 29));
      this.auditTable.Add(new AuditToEventElementCFX(72, 1, 26));
      this.auditTable.Add(new AuditToEventElementCFX(73, 1, 32));
      this.auditTable.Add(new AuditToEventElementCFX(154, 2, 14));
      this.auditTable.Add(new AuditToEventElementCFX(155, 0, 15));
      this.auditTable.Add(new AuditToEventElementCFX(161, 2, 16));
      this.auditTable.Add(new AuditToEventElementCFX(164, 2, 26));
      this.auditTable.Add(new AuditToEventElementCFX(180, 0, 41));
      this.auditTable.Add(new AuditToEventElementCFX(182, 0, 8));
      this.auditTable.Add(new AuditToEventElementCFX(183, 0, 9));
    }

    /// <summary>
    /// A linear search that returns the first entry with the audit code, so a duplicated code only
    /// ever yields its first pair. An unknown code gives table 99 and offset 0, which callers treat
    /// as the cue for a text record.
    /// </summary>
    public void getTableOffset(int auditCode, out short table, out short offset)
    {
      foreach (AuditToEventElementCFX auditTableItem in this.auditTable)
      {
        if (auditTableItem.auditCode == auditCode)
        {
          table = auditTableItem.table;
          offset = auditTableItem.offset;
          return;
        }
      }

      table = 99;
      offset = 0;
    }

    public void AddNumericEvent(int sec, short table, short offset, double oldValue, double newValue)
    {
      this.eventStream.Write(BitConverter.GetBytes(sec), 0, 4);
      this.eventStream.Write(BitConverter.GetBytes(table), 0, 2);
      this.eventStream.Write(BitConverter.GetBytes(offset), 0, 2);
      // BitConverter gives two bytes for a char and only the first is written, so this record is
      // 4+2+2+1+8+8 = 25 bytes.
      this.eventStream.Write(BitConverter.GetBytes('N'), 0, 1);
      this.eventStream.Write(BitConverter.GetBytes(oldValue), 0, 8);
      this.eventStream.Write(BitConverter.GetBytes(newValue), 0, 8);
    }

    public int AddStringEvent(int sec, short table, short offset, string oldValue, string newValue, string auditString)
    {
      string auditStrToWrite = string.Empty;

      // Example: text "Rate" with old value "1" and new value "2" becomes "Rate(New: 2)  (Old:
      // 1)", which is 22 characters.
      auditString = auditString + "(New: " + newValue + ")  (Old: " + oldValue + ")";

      // The text is capped at 63 characters. The record is then 11 header and length bytes plus
      // the text, at most 74 bytes when every character encodes to one byte.
      if (auditString.Length > 63)
      {
        auditStrToWrite = auditString.Substring(0, 63);
      }
      else
      {
        auditStrToWrite = auditString;
      }

      this.eventStream.Write(BitConverter.GetBytes(sec), 0, 4);
      this.eventStream.Write(BitConverter.GetBytes(table), 0, 2);
      this.eventStream.Write(BitConverter.GetBytes(offset), 0, 2);
      this.eventStream.Write(BitConverter.GetBytes('S'), 0, 1);
      // Convert.ToInt16 cannot overflow here because the length is at most 63.
      this.eventStream.Write(BitConverter.GetBytes(Convert.ToInt16(auditStrToWrite.Length)), 0, 2);
      this.eventStream.Write(UTF8Encoding.UTF8.GetBytes(auditStrToWrite), 0, auditStrToWrite.Length);
      return auditStrToWrite.Length;
    }

    public void AddAlphaEvent(int sec, short table, short offset, string oldValue, string newValue)
    {
      this.eventStream.Write(BitConverter.GetBytes(sec), 0, 4);
      this.eventStream.Write(BitConverter.GetBytes(table), 0, 2);
      this.eventStream.Write(BitConverter.GetBytes(offset), 0, 2);
      this.eventStream.Write(BitConverter.GetBytes('A'), 0, 1);
      
      // A null or empty value writes an 8-byte field of zeros, so every record has 25 bytes.
      if (! string.IsNullOrEmpty(oldValue))
      {
        if (oldValue.Length > 9)
        {
          oldValue = oldValue.Substring(0, 8);
        }

        // WriteData zero-pads or cuts the encoded text to exactly 8 bytes, so this field never
        // changes width.
        byte[] oldBytes = new byte[8];
        CFXHelper.WriteData(oldBytes, oldValue, 0, 8);
        this.eventStream.Write(oldBytes, 0, 8);
      }
      else
      {
        this.eventStream.Write(new byte[8], 0, 8);
      }

      if (! string.IsNullOrEmpty(newValue))
      {
        if (newValue.Length > 9)
        {
          newValue = newValue.Substring(0, 8);
        }

        byte[] newBytes = new byte[8];
        CFXHelper.WriteData(newBytes, newValue, 0, 8);
        this.eventStream.Write(newBytes, 0, 8);
      }
      else
      {
        this.eventStream.Write(new byte[8], 0, 8);
      }
    }
  }
}
