/*
 * Represents a calendar's rule for one weekday. Add, Remove and WorkBetween never leave the given
 * day: they delegate to the single-day helpers of CalendarPeriod and leave any unconsumed duration
 * in the ref parameter. Two instances are equal when their working flag, weekday and interval list
 * match position by position.
 */
using System;

namespace Opus.BusinessDomain.CalendarioDeTrabajo
{
    internal sealed class WorkingDay : CalendarPeriod
    {
        public WorkingDay(WorkCalendar calendar, bool working, DayOfWeek day) : base(calendar, working)
        {
            _day = day;
            // Days created for a base calendar are marked Standard.
            if (calendar.IsBaseCalendar)
                Standard = true;
        }
        internal override DateTime Add(DateTime time, ref long duration)
        {
            return AddWorkInDay(time, ref duration);
        }
        public override bool Equals(object obj)
        {
            if (obj is WorkingDay)
            {
                WorkingDay other = (WorkingDay)obj;
                return (other._isWorking == _isWorking && other._day == _day && SameWorkingTimes(other));
            }
            return false;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        internal override DateTime Remove(DateTime time, ref long duration)
        {
            return RemoveWorkInDay(time, ref duration);
        }
        internal override long WorkBetween(DateTime time, DateTime end)
        {
            return WorkBetweenHours(time, end);
        }
        public DayOfWeek DayOfWeek
        {
            get
            {
                return _day;
            }
        }

        private DayOfWeek _day;
    }
}
