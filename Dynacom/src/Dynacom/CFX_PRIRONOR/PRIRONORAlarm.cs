/*
 * Holds one row of the alarm report as six strings. The constructor sets each to an empty string,
 * so an unset field writes as an empty column.
 */
using System;

namespace Dynacom.CFX_PRIRONOR
{
    public class PRIRONORAlarm
    {
        public PRIRONORAlarm()
        {
            MeterId = String.Empty;
            Date = String.Empty;
            Time = String.Empty;
            PriorityLevel = String.Empty;
            Alarm_Text = String.Empty;
            TriggerValue = String.Empty;
        }

        public String MeterId { get; set; }
        public String Date { get; set; }
        public String Time { get; set; }
        public String PriorityLevel { get; set; }
        public String Alarm_Text { get; set; }
        public String TriggerValue { get; set; }
    }
}
