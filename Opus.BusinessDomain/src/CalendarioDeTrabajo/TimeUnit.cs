/*
 * Units of time ordered from Century down to Millisecond, with None last at thirteen.
 */
namespace Opus.BusinessDomain.CalendarioDeTrabajo
{
    public enum TimeUnit
    {
        Century,
        Decade,
        Year,
        HalfYear,
        Quarter,
        Month,
        Week,
        Day,
        HalfDay,
        Hour,
        Minute,
        Second,
        Millisecond,
        None
    }
}
