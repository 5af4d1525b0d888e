/*
 * Holds one row of the event report: meter, date, time, the changed meter-calculation column with
 * its new and old values, a priority and the event text. The constructor starts every field as an
 * empty string, so unset fields write as empty columns.
 */
using System;

namespace Dynacom.CFX_PRIRONOR
{
    public class PRIRONOREvent
    {
        public PRIRONOREvent()
        {
            MeterId = String.Empty;
            Date = String.Empty;
            Time = String.Empty;
            MeterCalcColumn = String.Empty;
            NewValue = String.Empty;
            OldValue = String.Empty;
            PriorityLevel = String.Empty;
            Event = String.Empty;
        }
        public String MeterId { get; set; }
        public String Date { get; set; }
        public String Time { get; set; }
        public String MeterCalcColumn { get; set; }
        public String NewValue { get; set; }
        public String OldValue { get; set; }
        public String PriorityLevel { get; set; }
        public String Event { get; set; }
    }
}
