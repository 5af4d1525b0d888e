/*
 * CFXV5 builds a version 5 CFX file. It collects events, alarms and history records into section
 * objects, plus the inherited Alarm and History. Each Add method writes its record and keeps the
 * terminator's counts and section offsets in step by moving the later sections forward by the
 * bytes just written. GenerateFile then writes the header, snapshot, events, alarms, history and
 * terminator in that order. The offsets built up by the Add methods are only correct for that
 * layout.
 */
using System.IO;

namespace CFXGenerator.V5
{
    /// <summary>
    /// Represents a CFX file in V5 format
    /// </summary>
    public class CFXV5 : CFXBase
    {
        /// <summary>
        /// Instantiates the V5 CFX object
        /// </summary>
        public CFXV5()
            : base(5)
        {
            // The terminator's start offsets all begin at 725, and the Add methods advance them
            // from there.
            Snapshot = new CFXV5Snapshot();
            Event = new CFXEvent();
            History = new CFXV5History();
            Terminator = new CFXV5Terminator();
        }

        /// <summary>
        /// CFX V5 Snapshot
        /// </summary>
        public CFXV5Snapshot Snapshot { get; private set; }

        /// <summary>
        /// CFX events
        /// </summary>
        private CFXEvent Event { get; set; }

        /// <summary>
        /// Terminator
        /// </summary>
        private CFXV5Terminator Terminator { get; set; }

        /// <summary>
        /// Adds events to CFX
        /// </summary>
        /// <param name="auditString">string to be added to event</param>
        /// <param name="date">event date</param>
        /// <param name="time">event time</param>
        /// <param name="oldValue">old value</param>
        /// <param name="newValue">new value</param>
        /// <param name="flag">event flag</param>
        public void AddEvent(string auditString, string date, string time, string oldValue, string newValue, int flag)
        {
            // The event type is taken from bits 8 to 15 of the flag, so flag 0x1234 gives 0x12,
            // which is 18.
            int eventType = (flag & 0xFF00) >> 8;
            short table = 0;
            short offset = 0;
            int when = 0;

            // The table and offset for the event type are filled in through out parameters; a
            // table of 99 selects the string form below.
            Event.getTableOffset(eventType, out table, out offset);

            when = CFXHelper.ConvertToCFXDate(date, time);

            if (table == 99)
            {
                // String events shift the alarm and history sections by 11 bytes plus the returned
                // text length. The event start itself stays fixed because events come first.
                int length = Event.AddStringEvent(when, table, offset, oldValue, newValue, auditString);
                Terminator.alarmStart += 11 + length;
                Terminator.historyStart += 11 + length;
            }
            else
            {
                double dOldValue;
                double dNewValue;
                // Event type 180 skips parsing and records -32000 for both values.
                if (eventType != 180)
                {
                    try
                    {
                        dOldValue = System.Convert.ToDouble(oldValue);
                        dNewValue = System.Convert.ToDouble(newValue);
                    }
                    catch (System.Exception)
                    {
                        // Values that cannot be converted to double are stored as 0 rather than
                        // aborting the event.
                        dOldValue = 0;
                        dNewValue = 0;
                    }
                }
                else
                {
                    dOldValue = -32000;
                    dNewValue = -32000;
                }
                Event.AddNumericEvent(when, table, offset, dOldValue, dNewValue);
                // Every numeric event adds 25 bytes ahead of the alarm and history sections.
                Terminator.alarmStart += 25;
                Terminator.historyStart += 25;
            }
            Terminator.eventCount++;
        }

        /// <summary>
        /// Add alarms to CFX
        /// </summary>
        /// <param name="date">alarm date</param>
        /// <param name="time">alarm time</param>
        /// <param name="alarmString">alarm string</param>
        /// <param name="alarmID">alarm ID</param>
        /// <param name="status">alarm status</param>
        public void AddAlarm(string date, string time, string alarmString, int alarmID, int status)
        {
            int when = 0;
            short state = 0;
            when = CFXHelper.ConvertToCFXDate(date, time);
            // Status 0, 1 and 2 map to states 1, 2 and 3; any other status leaves the state at 0.
            switch (status)
            {
                case 0:
                    state = 1;
                    break;
                case 1:
                    state = 2;
                    break;
                case 2:
                    state = 3;
                    break;
            }
            // Alarm IDs 20, 21 and 22 become numeric alarms with IDs 0, 1 and 2 and a value of
            // -32000.
            if (alarmID == 20)
            {
                Alarm.AddNumericAlarm(when, 0, state, (float)(-32000));
            }
            else if (alarmID == 21)
            {
                Alarm.AddNumericAlarm(when, 1, state, (float)(-32000));
            }
            else if (alarmID == 22)
            {
                Alarm.AddNumericAlarm(when, 2, state, (float)(-32000));
            }

            // A numeric alarm is 12 bytes (4 + 2 + 2 + 4). A string alarm is 8 bytes plus its
            // text, which is cut to 63 characters. Only the history start moves, because alarms
            // lie after events.
            if (alarmID >= 20 && alarmID <= 22)
            {
                Terminator.historyStart += 12;
            }
            else
            {
                int length = Alarm.AddStringAlarm(when, alarmString);
                Terminator.historyStart += 8 + length;
            }
            Terminator.alarmCount++;
        }

        /// <summary>
        /// Add history to CFX
        /// </summary>
        /// <param name="historyType1">symbolic set of history</param>
        public void AddHistory(CFXV5HistoryType1 historyType1)
        {
            (this.History as CFXV5History).AddHistory(historyType1);
            // The earliest and latest record times are tracked here. Because startTime begins at
            // Int32.MaxValue, the first record always sets it. endTime begins at 65536, so only
            // later times raise it.
            if (historyType1.when < Terminator.startTime)
            {
                Terminator.startTime = historyType1.when;
            }
            if (historyType1.when > Terminator.endTime)
            {
                Terminator.endTime = historyType1.when;
            }
            Terminator.historyCount++;
        }

        /// <summary>
        /// V5 Specific CFX generation
        /// </summary>
        /// <param name="cfxFileStream">CFX stream</param>
        protected override void GenerateFile(ref Stream cfxFileStream)
        {
            // CFX Header
            base.GenerateFile(ref cfxFileStream);

            // Snapshot
            cfxFileStream.Write(Snapshot.SnapshotData, 0, Snapshot.SnapshotData.Length);

            // Event
            cfxFileStream.Write(Event.GetEventStream, 0, Event.GetEventStream.Length);

            //Alarm
            cfxFileStream.Write(Alarm.GetAlarmStream, 0, Alarm.GetAlarmStream.Length);

            //History
            cfxFileStream.Write(History.GetHistoryStream, 0, History.GetHistoryStream.Length);

            //Terminator
            Terminator.WriteTerminator(ref cfxFileStream);
        }
    }
}
