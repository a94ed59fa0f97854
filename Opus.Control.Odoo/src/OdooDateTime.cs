/*
 * Converts a DateTime to UTC and writes it as year-month-day hour:minute:second with zero-padded
 * fields, the date text sent in Odoo requests.
 */
namespace Opus.Control.Odoo
{
    public static class OdooDateTime
    {
        private const string NormalizedDateFormat = "{0}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}";

        public static string ToOdooDate(this System.DateTime date)
        {
            // A Utc value is kept as is, while a Local or Unspecified value is shifted from the
            // machine's local time zone.
            var utcDate = date.ToUniversalTime();
            return string.Format(NormalizedDateFormat, utcDate.Year, utcDate.Month, utcDate.Day, utcDate.Hour, utcDate.Minute, utcDate.Second);
        }
    }
}
