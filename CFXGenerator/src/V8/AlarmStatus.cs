namespace CFXGenerator.V8
{
    /// <summary>
    /// V8 alarm status flags; AddAlarm maps status 0, 1 and 2 to 1, 2 and 3, as V5 does.
    /// </summary>
    public enum AlarmStatus
    {
        Inactive_Alarm_Condition_exists = 1,
        Active_Alarm_Condition_no_longer_exists = 2,
        Inactive_Alarm_Condition_no_longer_exists = 3
    }
}
