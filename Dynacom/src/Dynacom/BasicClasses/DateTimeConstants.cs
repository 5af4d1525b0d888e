/*
 * Finds the current year's daylight saving transitions in local time by stepping forward one hour
 * at a time and testing DateTime.IsDaylightSavingTime; each Day and Month helper reruns the whole
 * search.
 */
using System;

namespace Dynacom.BasicClasses
{
    public static class DateTimeConstants
    {
        /// <summary>
        /// Starts at midnight on 1 January and returns the first hour that is in daylight time.
        /// Where 1 January is already in daylight time, that midnight is returned. With no daylight
        /// time in 4320 hours, the time 180 days later is returned.
        /// </summary>
        public static DateTime GetSpringForward()
        {
            DateTime dt = new DateTime(DateTime.Now.Year, 1, 1);
            for(int i=0; i<24*180; i++)
            {
                if (dt.IsDaylightSavingTime()) return dt;
                dt = dt.AddHours(1);
            }
            return dt;
        }

        public static int GetSpringForwardDay()
        {
            return GetSpringForward().Day;
        }

        public static int GetSpringForwardMonth()
        {
            return GetSpringForward().Month;
        }

        /// <summary>
        /// Mirrors GetSpringForward from 1 July, returning the first hour no longer in daylight
        /// time.
        /// </summary>
        public static DateTime GetFallBack()
        {
            DateTime dt = new DateTime(DateTime.Now.Year, 7, 1);
            for (int i = 0; i < 24 * 180; i++)
            {
                if (!dt.IsDaylightSavingTime()) return dt;
                dt = dt.AddHours(1);
            }
            return dt;
        }

        public static int GetFallBackDay()
        {
            return GetFallBack().Day;
        }

        public static int GetFallBackMonth()
        {
            return GetFallBack().Month;
        }
    }
}
