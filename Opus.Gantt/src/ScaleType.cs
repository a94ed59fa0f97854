/*
 * Ten values numbered zero through nine, so an unset value reads as Days.
 */
namespace Opus.Gantt
{
	public enum ScaleType
	{
		Days = 0,
		Weeks = 1,
		Months = 2,
		Quarters = 3,
		Years = 4,
		MonthDays = 5,
		MonthWeekNumbers = 6,
		Month2Weeks = 7,
		YearMonths = 8,
		Hours = 9
	}
}
