/*
 * Provides static date arithmetic by named time unit. It adds units through a Globalization
 * calendar or fixed tick sizes, converts between tick counts and units, and floors a time onto a
 * grid of unit steps anchored at a reference date. Additions catch exceptions and clamp to
 * DateTime.MinValue or MaxValue by the sign of the amount, so callers get a saturated date instead
 * of an exception. The class holds no state and cannot be instantiated.
 */
using System;
using System.Globalization;

namespace Opus.BusinessDomain.CalendarioDeTrabajo
{
    /// <summary>
    /// Provides date and time utilities and some conversion methods
    /// </summary>
    public sealed class TimeUtil
    {
        private TimeUtil()
        {
        }
        /// <summary>
        /// Adds raw ticks; an out-of-range result gives MinValue for negative ticks and MaxValue
        /// otherwise.
        /// </summary>
        internal static DateTime AddTimeUnit(DateTime time, long ticks)
        {
            try
            {
                return time.AddTicks(ticks);
            }
            catch (Exception)
            {
                return (ticks < 0) ? DateTime.MinValue : DateTime.MaxValue;
            }
        }
        /// <summary>
        /// Adds the specified amount of the time unit to the specified date time using the 
        /// default calendar
        /// </summary>
        /// <param name="time">Time that will be added some time unit</param>
        /// <param name="unit">time unit to be added</param>
        /// <param name="count">count by which to increase the date</param>
        /// <returns>The resulting date</returns>
        public static DateTime AddTimeUnit(DateTime time, TimeUnit unit, int count)
        {
            // Uses the current culture's calendar, so month and year results follow the thread
            // culture.
            return AddTimeUnit(CultureInfo.CurrentCulture.DateTimeFormat.Calendar,
                time, unit, count);
        }
        /// <summary>
        /// Moves by unitDuration ticks times count; on exception it clamps by the sign of count.
        /// </summary>
        internal static DateTime AddTimeUnit(DateTime time, TimeSpan unitDuration, int count)
        {
            try
            {
                return time.AddTicks(unitDuration.Ticks * count);
            }
            catch (Exception)
            {
                return (count < 0) ? DateTime.MinValue : DateTime.MaxValue;
            }
        }
        /// <summary>
        /// Larger units are expressed as multiples of years, months or hours, e.g. a quarter is 3
        /// months and a half day 12 hours. An unlisted unit returns MaxValue, and any exception
        /// from the calendar returns MinValue for negative count and MaxValue otherwise.
        /// </summary>
        internal static DateTime AddTimeUnit(Calendar calendar, DateTime time, TimeUnit unit, int count)
        {
            try
            {
                switch (unit)
                {
                    case TimeUnit.Century:
                        return calendar.AddYears(time, 100 * count);
                    case TimeUnit.Decade:
                        return calendar.AddYears(time, 10 * count);
                    case TimeUnit.Year:
                        return calendar.AddYears(time, count);
                    case TimeUnit.HalfYear:
                        return calendar.AddMonths(time, 6 * count);
                    case TimeUnit.Quarter:
                        return calendar.AddMonths(time, 3 * count);
                    case TimeUnit.Month:
                        return calendar.AddMonths(time, count);
                    case TimeUnit.Week:
                        return calendar.AddWeeks(time, count);
                    case TimeUnit.Day:
                        return calendar.AddDays(time, count);
                    case TimeUnit.HalfDay:
                        return calendar.AddHours(time, 12 * count);
                    case TimeUnit.Hour:
                        return calendar.AddHours(time, count);
                    case TimeUnit.Minute:
                        return calendar.AddMinutes(time, count);
                    case TimeUnit.Second:
                        return calendar.AddSeconds(time, count);
                    case TimeUnit.Millisecond:
                        return calendar.AddMilliseconds(time, count);
                }
                return DateTime.MaxValue;
            }
            catch (Exception)
            {
                return (count < 0) ? DateTime.MinValue : DateTime.MaxValue;
            }
        }
        /// <summary>
        /// Fixed tick sizes used by GetTimeUnit, GetTimeUnits and TrimTimeUnit; a single constant
        /// per unit cannot follow varying month or year lengths. Day equals TimeSpan.TicksPerDay.
        /// An unlisted unit throws NotImplementedException.
        /// </summary>
        internal static long GetTicksPerUnit(TimeUnit unit)
        {
            switch (unit)
            {
                case TimeUnit.Century:
                    return 31536000000000000L;
                case TimeUnit.Decade:
                    return 3153600000000000L;
                case TimeUnit.Year:
                    return 315360000000000L;
                case TimeUnit.HalfYear:
                    return 157680000000000L;
                case TimeUnit.Quarter:
                    return 78840000000000L;
                case TimeUnit.Month:
                    return 26784000000000L;
                case TimeUnit.Week:
                    return 6048000000000L;
                case TimeUnit.Day:
                    return 864000000000L;
                case TimeUnit.HalfDay:
                    return 432000000000L;
                case TimeUnit.Hour:
                    return 36000000000L;
                case TimeUnit.Minute:
                    return 600000000L;
                case TimeUnit.Second:
                    return 10000000L;
                case TimeUnit.Millisecond:
                    return 10000L;
            }
            throw new NotImplementedException("Cannot compute the number of ticks for this unit !" + unit.ToString());
        }

        /// <summary>
        /// Returns the largest unit whose tick size is at most ticks, testing from Century down.
        /// Example: 90 minutes, 54000000000 ticks, is under a half day but at least an hour, so
        /// Hour. Anything under a second, including zero or negative values, gives Millisecond.
        /// </summary>
        internal static TimeUnit GetTimeUnit(long ticks)
        {
            if (ticks >= 31536000000000000L)
                return TimeUnit.Century;
            if (ticks >= 3153600000000000L)
                return TimeUnit.Decade;
            if (ticks >= 315360000000000L)
                return TimeUnit.Year;
            if (ticks >= 157680000000000L)
                return TimeUnit.HalfYear;
            if (ticks >= 78840000000000L)
                return TimeUnit.Quarter;
            if (ticks >= 26784000000000L)
                return TimeUnit.Month;
            if (ticks >= 6048000000000L)
                return TimeUnit.Week;
            if (ticks >= 864000000000L)
                return TimeUnit.Day;
            if (ticks >= 432000000000L)
                return TimeUnit.HalfDay;
            if (ticks >= 36000000000L)
                return TimeUnit.Hour;
            if (ticks >= 600000000L)
                return TimeUnit.Minute;
            if (ticks >= 10000000L)
                return TimeUnit.Second;
            return TimeUnit.Millisecond;
        }

        internal static TimeUnit GetTimeUnit(TimeSpan duration)
        {
            return GetTimeUnit(duration.Ticks);
        }

        /// <summary>
        /// Signed, fractional count of units from reference to time. Example: 36 hours with Day
        /// gives 1296000000000 / 864000000000 = 1.5.
        /// </summary>
        internal static double GetTimeUnits(DateTime reference, DateTime time, TimeUnit unit)
        {
            long ticks = time.Ticks - reference.Ticks;
            long timeUnitTicks = GetTicksPerUnit(unit);
            return (double)ticks / (double)timeUnitTicks;
        }
        /// <summary>
        /// Gets the most recent date and time
        /// </summary>
        /// <param name="t1">first date and time</param>
        /// <param name="t2">second date and time</param>
        /// <returns>The most recent date and time (t1 or t2)</returns>
        public static DateTime Max(DateTime t1, DateTime t2)
        {
            if (t1 < t2)
                return t2;
            return t1;
        }
        /// <summary>
        /// Gets the older date and time
        /// </summary>
        /// <param name="t1">first date and time</param>
        /// <param name="t2">second date and time</param>
        /// <returns>The older date and time (t1 or t2)</returns>
        public static DateTime Min(DateTime t1, DateTime t2)
        {
            if (t1 > t2)
                return t2;
            return t1;
        }
        /// <summary>
        /// Floors time to the start of a block of months (half year, quarter or month), counted in
        /// multiples of steps from the block holding reference; each block is the months of time's
        /// year divided by unitsPerYear.
        /// </summary>
        private static DateTime TrimMonths(Calendar calendar, DateTime reference, DateTime time,
            int steps, int unitsPerYear)
        {
            int year = calendar.GetYear(time);
            int months = calendar.GetMonthsInYear(year) / unitsPerYear;
            int monthsRef = calendar.GetMonth(reference) - 1;
            int divBy = monthsRef / months;
            // Moves reference to the first day of its month, then back to the first month of its
            // block. Example for quarters: months is 3, and a reference in month 5 (zero-based 4)
            // gives divBy 1 and moves back one month to month 4.
            reference = calendar.AddMonths(calendar.AddDays(reference.Date, 1 - calendar.GetDayOfMonth(reference)), (divBy * months) - monthsRef);
            // Block indices run across years as year * unitsPerYear plus the block within the
            // year. Continuing the example, time in month 2 of year Y+1 gives (Y+1)*4+0 against
            // Y*4+1, so dif is 3.
            int monthsTime = (year * unitsPerYear) + ((calendar.GetMonth(time) - 1) / months);
            int refToTimes = (calendar.GetYear(reference) * unitsPerYear)
                + ((calendar.GetMonth(reference) - 1) / months);
            int dif = monthsTime - refToTimes;
            // Rounds dif down to a multiple of steps, also for negative dif where integer division
            // truncates toward zero. With steps 1 the example adds 3 blocks of 3 months to month 4
            // of Y, giving month 1 of Y+1.
            int multiples = (dif / steps) * steps;
            if ((dif < 0) && ((dif % steps) != 0))
                multiples -= steps;
            return calendar.AddMonths(reference, multiples * months);
        }
        /// <summary>
        /// Floors time onto reference + k * duration with k rounded toward minus infinity. Example:
        /// delta -25 and duration 10 gives -20 from integer division, then -30 because the
        /// remainder is not zero.
        /// </summary>
        internal static DateTime TrimTimeUnit(DateTime reference, DateTime time, long duration)
        {
            if (duration <= 0)
                throw new ArgumentOutOfRangeException("duration", "TrimTimeUnit : duration must be greater than zero !");
            long delta = time.Ticks - reference.Ticks;
            long multiples = (delta / duration) * duration;
            if ((delta < 0) && ((delta % duration) != 0))
                multiples -= duration;
            // The candidate is range-checked before building the DateTime, clamping to MaxValue or
            // MinValue instead of letting the constructor throw.
            double ticks = reference.Ticks + multiples;
            if ((multiples > 0) && (ticks >= DateTime.MaxValue.Ticks))
                return DateTime.MaxValue;
            if ((multiples < 0) && (ticks < DateTime.MinValue.Ticks))
                return DateTime.MinValue;
            return new DateTime(reference.Ticks + multiples);
        }
        /// <summary>
        /// Treats steps units of unitDuration as one grid step.
        /// </summary>
        internal static DateTime TrimTimeUnit(DateTime reference, DateTime time, TimeSpan unitDuration, int steps)
        {
            return TrimTimeUnit(reference, time, unitDuration.Ticks * steps);
        }
        /// <summary>
        /// Chooses the flooring rule by unit; any exception, such as one from building an invalid
        /// calendar date, returns MinValue.
        /// </summary>
        internal static DateTime TrimTimeUnit(DateTimeFormatInfo dateFormat, DateTime reference,
            DateTime time, TimeUnit unit, int steps)
        {
            Calendar calendar = dateFormat.Calendar;
            try
            {
                switch (unit)
                {
                    // Century, Decade and Year ignore reference and round the calendar year down
                    // to a multiple of the block size, returning day 1 of month 1. Example: year
                    // 47 with Decade and steps 2 gives block size 20 and year 40.
                    case TimeUnit.Century:
                        int centurySize = 100 * steps;
                        int century = (calendar.GetYear(time) / centurySize) * centurySize;
                        return calendar.ToDateTime(century, 1, 1, 0, 0, 0, 0);
                    case TimeUnit.Decade:
                        int decadeSize = 10 * steps;
                        int decade = (calendar.GetYear(time) / decadeSize) * decadeSize;
                        return calendar.ToDateTime(decade, 1, 1, 0, 0, 0, 0);
                    case TimeUnit.Year:
                        int year = (calendar.GetYear(time) / steps) * steps;
                        return calendar.ToDateTime(year, 1, 1, 0, 0, 0, 0);
                    case TimeUnit.HalfYear:
                        return TrimMonths(calendar, reference, time, steps, 2);
                    case TimeUnit.Quarter:
                        return TrimMonths(calendar, reference, time, steps, 4);
                    case TimeUnit.Month:
                        // unitsPerYear equals the months in time's year, so each block is one
                        // month.
                        return TrimMonths(calendar, reference, time, steps, calendar.GetMonthsInYear(calendar.GetYear(time)));
                    case TimeUnit.Week:
                        // Get the first day of the week for the specified culture
                        DayOfWeek first = dateFormat.FirstDayOfWeek;
                        DayOfWeek refday = calendar.GetDayOfWeek(reference);
                        int diff = (int)first - (int)refday;
                        reference = calendar.AddDays(reference.Date, diff);
                        return TrimTimeUnit(reference, time, GetTicksPerUnit(TimeUnit.Week) * steps);
                    // Other units floor from reference's midnight by fixed tick sizes; an unknown
                    // unit makes GetTicksPerUnit throw, which the catch turns into MinValue.
                    default:
                        return TrimTimeUnit(reference.Date, time, GetTicksPerUnit(unit) * steps);
                }
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }
    }
}
