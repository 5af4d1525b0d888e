/*
 * Holds static maximum record counts for each report type. They start at fixed defaults, and
 * assigning flowComputer overwrites some of them for that model.
 */
using Dynacom.BasicClasses;

namespace Dynacom.Reports
{
    static public class MaxReports
    {
        /// <summary>
        /// This has a setter only, so the chosen model cannot be read back, and each assignment
        /// overwrites the limits left by the previous one.
        /// </summary>
        static public FlowComputer flowComputer
        {
            set
            {
                // Models not listed here leave every limit unchanged. EPLUS_TS sets only hourly
                // and dailyTotal, so calibration and monthTotal keep the values from any earlier
                // assignment.
                switch (value)
                {
                    case FlowComputer.ELITE_EXP:
                        hourly = 840;
                        calibration = 100;
                        monthTotal = 2;
                        dailyTotal = 64;
                        break;
                    case FlowComputer.ECHART:
                    case FlowComputer.ELITE:
                        hourly = 840;
                        calibration = 100;
                        monthTotal = 6;
                        dailyTotal = 64;
                        break;
                    case FlowComputer.ECHART_PLUS:
                    case FlowComputer.FLOW_PRO:
                        hourly = 840;
                        calibration = 20;
                        monthTotal = 6;
                        dailyTotal = 64;
                        break;
                    case FlowComputer.EPLUS_TS:
                        // This gives 192 hourly records.
                        hourly = 8 * 24;
                        dailyTotal = 8;
                        break;
                }
            }
        }

        /// <summary>
        /// The alarm, audit, dailyHour and well limits are never changed by the flowComputer
        /// setter.
        /// </summary>
        static public ushort alarm = 100;
        static public ushort audit = 100;
        static public ushort hourly = 840;
        static public ushort dailyTotal = 64;
        static public ushort dailyHour = 64;
        static public ushort monthTotal = 6;
        static public ushort calibration = 20;

        static public ushort well = 8;
    }
}
