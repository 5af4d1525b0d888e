namespace Dynacom.API.Controller.Reports
{
    /// <summary>
    /// Values of historicalReports.PGASdetail, the radio buttons of PRIRONORSettings (0 Month, 1 Day,
    /// 2 Hour). Constants rather than an enum, because the setting is an int that the report code
    /// also compares with plain numbers.
    /// </summary>
    public static class PRIRONOR_REPORT_DETAIL
    {
        public const int HOURLY = 2;
    }

    /// <summary>
    /// Values of historicalReports.PGASperiod, the period list of PRIRONORSettings (1 Last Month,
    /// 2 Month Before Last, 3 Current Month).
    /// </summary>
    public static class PRIRONOR_REPORT_PERIOD
    {
        public const int LAST_COMPLETED_MONTH = 1;
        public const int TWO_MONTH_PRIOR = 2;
    }
}
