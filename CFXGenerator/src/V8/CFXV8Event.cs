/*
 * Version-8 event section. It keeps the base stream and record formats but swaps in its own
 * audit-code lookup table, and it adds a date record writer and its own text record writer. CFXV8
 * looks up each audit code here and then writes one record per event into the inherited stream.
 */
using System;
using System.Text;

namespace CFXGenerator.V8
{
  public class CFXV8Event : CFXEvent
  {
    /// <summary>
    /// By the time this body runs, the base constructor has already created the stream and run the
    /// Initialize override below.
    /// </summary>
    public CFXV8Event()
    {
    }

    /// <summary>
    /// Does not call the base method, so only these entries exist. Several codes, such as 60, 154
    /// and 182, map to different pairs than in the base table.
    /// </summary>
    public override void Initialize()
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
      this.auditTable.Add(new AuditToEventElementCFX(60, 0, 68));
      this.auditTable.Add(new AuditToEventElementCFX(61, 0, 67));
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
      this.auditTable.Add(new AuditToEventElementCFX(154, 0, 75));
      this.auditTable.Add(new AuditToEventElementCFX(155, 0, 15));
      this.auditTable.Add(new AuditToEventElementCFX(161, 0, 56));
      this.auditTable.Add(new AuditToEventElementCFX(164, 0, 76));
      this.auditTable.Add(new AuditToEventElementCFX(180, 0, 41));
      this.auditTable.Add(new AuditToEventElementCFX(182, 0, 48));
      this.auditTable.Add(new AuditToEventElementCFX(183, 0, 49));
    }

    /// <summary>
    /// Writes a 25-byte record in the same shape as a numeric one, but with type letter 'S' and
    /// -32000 in both 8-byte value fields.
    /// </summary>
    public void AddDateEvent(int sec, short table, short offset, double oldValue, double newValue)
    {
      this.eventStream.Write(BitConverter.GetBytes(sec), 0, 4);
      this.eventStream.Write(BitConverter.GetBytes(table), 0, 2);
      this.eventStream.Write(BitConverter.GetBytes(offset), 0, 2);
      this.eventStream.Write(BitConverter.GetBytes('S'), 0, 1);
      this.eventStream.Write(BitConverter.GetBytes(-32000d), 0, 8);
      this.eventStream.Write(BitConverter.GetBytes(-32000d), 0, 8);
    }

    /// <summary>
    /// Declared with new, not override, so a call through a CFXEvent reference runs the base
    /// method, which writes the given table and offset instead of 99 and 99; CFXV8 holds its
    /// event section as a CFXV8Event, so its text events come here.
    /// </summary>
    public new int AddStringEvent(int sec, short table, short offset, string oldValue, string newValue, string auditString)
    {
      string auditStrToWrite = string.Empty;

      auditString = auditString + "(New: " + newValue + ")  (Old: " + oldValue + ")";

      // Example: a 70-character combined text is cut to its first 63 characters, and the record is
      // then 11 + 63 = 74 bytes if every character is single-byte.
      if (auditString.Length > 63)
      {
        auditStrToWrite = auditString.Substring(0, 63);
      }
      else
      {
        auditStrToWrite = auditString;
      }

      this.eventStream.Write(BitConverter.GetBytes(sec), 0, 4);
      this.eventStream.Write(BitConverter.GetBytes((short)99), 0, 2);
      this.eventStream.Write(BitConverter.GetBytes((short)99), 0, 2);
      this.eventStream.Write(BitConverter.GetBytes('S'), 0, 1);
      // This 2-byte length field is the only marker of where the variable-length text ends.
      this.eventStream.Write(BitConverter.GetBytes(Convert.ToInt16(auditStrToWrite.Length)), 0, 2);
      this.eventStream.Write(UTF8Encoding.UTF8.GetBytes(auditStrToWrite), 0, auditStrToWrite.Length);
      // Returns the character count after the cut, for example 63 in the 70-character case.
      return auditStrToWrite.Length;
    }
  }
}
