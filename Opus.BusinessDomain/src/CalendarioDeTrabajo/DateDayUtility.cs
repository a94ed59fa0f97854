/*
 * Computes the boundaries of the week, month and half-month that contain a date, with every result
 * at midnight. The week methods take the first weekday from a culture (the current culture by
 * default) or from an explicit day, step back to it, and add six days for the week's end. The
 * half-month methods split each month into days 1 to 15 and 16 to the month's end.
 */
using System;
using System.Globalization;

namespace Opus.BusinessDomain.CalendarioDeTrabajo
{
    public static class DateDayUtility
    {
        public static DateTime FirstDayOfWeek(DateTime dayInWeek, CultureInfo cultureInfo)
        {
            DayOfWeek firstDay = cultureInfo.DateTimeFormat.FirstDayOfWeek;
            return FirstDayOfWeek(dayInWeek, firstDay);
        }

        public static DateTime FirstDayOfWeek(DateTime dayInWeek, DayOfWeek firstDay)
        {
            DateTime firstDayInWeek = dayInWeek.Date;
            // Steps back one day at a time, so it takes at most six steps. For example, a Thursday
            // with Monday as the first day steps back three days.
            while (firstDayInWeek.DayOfWeek != firstDay)
                firstDayInWeek = firstDayInWeek.AddDays(-1);
            return firstDayInWeek;
        }

        public static DateTime FirstDayOfWeek(DateTime dayInWeek)
        {
            CultureInfo cultureInfo = System.Globalization.CultureInfo.CurrentCulture;
            return FirstDayOfWeek(dayInWeek, cultureInfo);
        }

        public static DateTime LastDayOfWeek(DateTime dayInWeek)
        {
            CultureInfo cultureInfo = System.Globalization.CultureInfo.CurrentCulture;
            DateTime firstDayInWeek = FirstDayOfWeek(dayInWeek, cultureInfo);
            return firstDayInWeek.AddDays(6);
        }

        public static DateTime LastDayOfWeek(DateTime dayInWeek, DayOfWeek firstDay)
        {
            DateTime firstDayInWeek = FirstDayOfWeek(dayInWeek, firstDay);
            return firstDayInWeek.AddDays(6);
        }

        public static DateTime FirstDayOfMonth(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, 1);
        }

        public static DateTime LastDayOfMonth(DateTime dateTime)
        {
            DateTime firstDayOfTheMonth = new DateTime(dateTime.Year, dateTime.Month, 1);
            // Adding one month to the 1st and then subtracting a day handles month lengths and
            // leap years. For example, March 1, 2024 minus one day gives February 29.
            return firstDayOfTheMonth.AddMonths(1).AddDays(-1);
        }

        public static DateTime FirstDayOfHalfMonth(DateTime dateTime)
        {
            // Day 15 still belongs to the first half, and the second half starts on day 16.
            if (dateTime.Day <= 15) 
                return new DateTime(dateTime.Year, dateTime.Month, 1);
            else 
                return new DateTime(dateTime.Year, dateTime.Month, 16);
        }

        public static DateTime LastDayOfHalfMonth(DateTime dateTime)
        {
            if (dateTime.Day <= 15) 
                return new DateTime(dateTime.Year, dateTime.Month, 15);
            else 
                return LastDayOfMonth(dateTime);
        }
    }
}
