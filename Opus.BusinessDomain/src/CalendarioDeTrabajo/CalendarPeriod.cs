/*
 * Supplies the shared work-time arithmetic for a calendar period. Each period holds a working flag
 * and an ordered list of daily WorkingTime intervals, and moves a date forward or backward through
 * them while consuming a duration in ticks. AddWorkInDay and RemoveWorkInDay stay within one day
 * and return the leftover duration through the ref parameter. Subclasses build Add, Remove and
 * WorkBetween on these helpers. The scans expect intervals sorted by start time and not
 * overlapping, since each loop acts on the first interval that matches.
 */
using System;
using System.Collections;
using System.Globalization;

namespace Opus.BusinessDomain.CalendarioDeTrabajo
{
    /// <summary>
    /// Provides a base class that defines a calendar base period
    /// </summary>
    internal abstract class CalendarPeriod : System.ICloneable
    {
        /// <summary>
        /// A working period starts with two intervals, 08:00–12:00 and 13:00–17:00 (eight hours a
        /// day); a non-working period starts with an empty list.
        /// </summary>
        public CalendarPeriod(WorkCalendar calendar, bool working)
        {
            _calendar = calendar;
            _workingTimes = new ArrayList(2);
            _isWorking = working;
            if (working)
            {
                WorkingTime first = new WorkingTime(new TimeSpan(8, 0, 0), new TimeSpan(12, 0, 0));
                WorkingTime second = new WorkingTime(new TimeSpan(13, 0, 0), new TimeSpan(17, 0, 0));

                _workingTimes.Add(first);
                _workingTimes.Add(second);
            }
        }

        /// <summary>
        /// Consumes up to duration ticks of work from time onward within the same day, returns
        /// where the work stopped and leaves any remainder in duration. Example with the default
        /// intervals: 10:00 and 3h spends 2h up to 12:00, then 1h from 13:00, returning 14:00 with
        /// duration 0.
        /// </summary>
        internal DateTime AddWorkInDay(DateTime time, ref long duration)
        {
            if (duration == 0)
                return time;

            long ptime = time.Ticks;
            // Truncates to the same day's midnight using raw ticks.
            long dayTicks = ptime - (ptime % TimeSpan.TicksPerDay);
            // A non-working day consumes nothing and returns dayTicks plus WorkCalendar.OneDay
            // with duration unchanged.
            if (!_isWorking)
                return new DateTime(dayTicks + WorkCalendar.OneDay);

            long timeInDay = ptime - dayTicks;
            // wp keeps WorkCalendar.OneDay when time is past every interval, so the result then
            // moves to that offset without consuming work.
            long wp = WorkCalendar.OneDay;
            bool first = true;
            int n = _workingTimes.Count;
            for (int i = 0; i < n; i++)
            {
                var workingT = (WorkingTime)_workingTimes[i];
                long startT = workingT._startTime;
                // Intervals ending before time are skipped; the first one reached lifts a time
                // inside a break up to its start, and later intervals are entered at their own
                // start.
                if (first)
                {
                    if (timeInDay > workingT._endTime)
                        continue;
                    first = false;
                    if (timeInDay < startT)
                        timeInDay = startT;
                }
                else
                    timeInDay = startT;
                if (duration != 0)
                {
                    // Takes the rest of the interval or the remaining duration, whichever is
                    // smaller, and records the position reached in wp.
                    long workInDay = workingT._endTime - timeInDay;
                    if (duration < workInDay)
                        workInDay = duration;
                    duration -= workInDay;
                    wp = timeInDay + workInDay;
                }
                if (duration == 0)
                    break;
            }
            return new DateTime(dayTicks + wp);
        }
        /// <summary>
        /// MemberwiseClone alone would share the interval list, so the copy gets a new list of
        /// cloned WorkingTime items.
        /// </summary>
        public virtual object Clone()
        {
            CalendarPeriod p = (CalendarPeriod)MemberwiseClone();
            p._workingTimes = new ArrayList(2);
            foreach (WorkingTime time in _workingTimes)
            {
                p._workingTimes.Add(time.Clone());
            }
            return p;
        }
        internal abstract DateTime Add(DateTime time, ref long duration);
        /// <summary>
        /// Gets a copy of the list of working times for this period
        /// </summary>
        /// <value>An array of WorkingTime items</value>
        public WorkingTime[] GetWorkingTimes()
        {
            // Each entry is cloned, so editing the returned array leaves this period unchanged,
            // unlike the live list from WorkingTimes.
            WorkingTime[] times = new WorkingTime[_workingTimes.Count];
            int index = 0;
            foreach (WorkingTime time in _workingTimes)
            {
                times[index++] = (WorkingTime)time.Clone();
            }
            return times;
        }
        /// <summary>
        /// Determines how busy this period is: is it always working or never working ?
        /// </summary>
        /// <returns>true if this period is always working or false otherwise</returns>
        public bool Is24HoursWork()
        {
            // True only for a working period with exactly one interval running from 0 to
            // WorkCalendar.OneDay; a non-working period gives false.
            if (_isWorking)
            {
                if (_workingTimes.Count != 1)
                    return false;
                WorkingTime time = (WorkingTime)_workingTimes[0];
                if (time._startTime == 0)
                    return time._endTime == WorkCalendar.OneDay;
            }
            return false;
        }
        /// <summary>
        /// Inside an interval returns that interval's end; in a break before an interval returns d
        /// itself. Compares TimeSpan offsets from midnight rather than raw ticks.
        /// </summary>
        internal DateTime NextNonWorkingTimeFromWT(DateTime d, out bool nonworking)
        {
            DateTime day = d.Date;
            var diff = d - day;
            foreach (WorkingTime t in _workingTimes)
            {
                if (diff < t.EndTime)
                {
                    nonworking = true;
                    if (diff < t.StartTime)
                        return d; // we're in a non working time
                    return day + t.EndTime;
                }
            }
            // Past every interval's end, nonworking is false only when the last interval reaches
            // WorkCalendar.OneDay; d is returned either way.
            if (((WorkingTime)_workingTimes[_workingTimes.Count - 1])._endTime == WorkCalendar.OneDay)
            {
                nonworking = false;
                return d;
            }
            nonworking = true;
            return d;
        }
        /// <summary>
        /// Returns dateTime when it lies inside an interval, or the next interval's start when it
        /// is in a break, with working true. Example with defaults: 12:30 gives 13:00.
        /// </summary>
        internal DateTime NextWorkingTimeFromWT(DateTime dateTime, out bool working)
        {
            long ptime = dateTime.Ticks;
            long dayTicks = ptime - (ptime % TimeSpan.TicksPerDay);
            long timeInDay = ptime - dayTicks;
            IList wtimes = _workingTimes;
            int n = wtimes.Count;
            for (int i = 0; i < n; i++)
            {
                WorkingTime p = (WorkingTime)wtimes[i];
                if (timeInDay < p._endTime)
                {
                    working = true;
                    long startT = p._startTime;
                    if (timeInDay < startT)
                        return new DateTime(dayTicks + startT); // we're in a non working time
                    return dateTime;
                }
            }
            // After the last interval, working is false and the result is dayTicks plus
            // WorkCalendar.OneDay.
            working = false;
            return new DateTime(dayTicks + WorkCalendar.OneDay);
        }
        /// <summary>
        /// Scans intervals backward: inside one returns d, after one returns its end (12:30 with
        /// defaults gives 12:00), and before all of them returns midnight with working false.
        /// </summary>
        internal DateTime PreviousWorkingTimeFromWT(DateTime d, out bool working)
        {
            long ptime = d.Ticks;
            long dayTicks = ptime - (ptime % TimeSpan.TicksPerDay);
            long timeInDay = ptime - dayTicks;
            // Midnight counts as the end of the previous day, so work in that day's last interval
            // can be found.
            if (timeInDay == 0)
            {
                timeInDay = WorkCalendar.OneDay;
                dayTicks -= WorkCalendar.OneDay;
            }
            IList wtimes = _workingTimes;
            for (int i = wtimes.Count - 1; i >= 0; i--)
            {
                WorkingTime p = (WorkingTime)wtimes[i];
                if (timeInDay > p._startTime)
                {
                    working = true;
                    if (timeInDay >= p._endTime)
                        return new DateTime(dayTicks + p._endTime);
                    return d;
                }
            }
            working = false;
            return new DateTime(dayTicks);
        }
        /// <summary>
        /// Consumes work that ends at time and returns where it began. Example with defaults: 14:00
        /// and 3h takes 1h back to 13:00, then 2h from 12:00, returning 10:00 with duration 0.
        /// Before every interval, wp stays 0, so the day's midnight is returned with duration
        /// unchanged.
        /// </summary>
        internal DateTime RemoveWorkInDay(DateTime time, ref long duration)
        {
            if (duration == 0)
                return time;

            // A non-working day returns its midnight without consuming duration.
            if (!_isWorking)
                return time.Date;

            DateTime day = time.Date;
            TimeSpan tInDayTS = time - day;
            long timeInDay = tInDayTS.Ticks;
            // Moves midnight to the end of the previous day so the backward loop consumes that
            // day's last interval.
            if (timeInDay == 0)
            {
                timeInDay = WorkCalendar.OneDay;
                day = day.AddDays(-1);
            }
            long wp = 0;
            bool first = true;
            var wtimes = _workingTimes;
            for (int i = wtimes.Count - 1; i >= 0; i--)
            {
                WorkingTime p = (WorkingTime)wtimes[i];
                // Intervals starting at or after time are skipped; the first earlier one pulls
                // time back to its end if time falls after it.
                if (first)
                {
                    if (timeInDay <= p._startTime)
                        continue;
                    first = false;
                    if (timeInDay > p._endTime)
                        timeInDay = p._endTime;
                }
                else
                    timeInDay = p._endTime;
                if (duration != 0)
                {
                    long workInDay = timeInDay - p._startTime;
                    if (duration < workInDay)
                        workInDay = duration;
                    duration -= workInDay;
                    wp = timeInDay - workInDay;
                }
                if (duration == 0)
                    break;
            }
            return day.AddTicks(wp);
        }
        /// <summary>
        /// Compares intervals pairwise by position, so the same intervals in another order count as
        /// different.
        /// </summary>
        internal bool SameWorkingTimes(CalendarPeriod p)
        {
            int n = _workingTimes.Count;
            if (n != p.WorkingTimes.Count)
                return false;
            for (int i = 0; i < n; i++)
            {
                WorkingTime wt1 = (WorkingTime)_workingTimes[i];
                WorkingTime wt2 = (WorkingTime)p._workingTimes[i];
                if (wt1.StartTime != wt2.StartTime || wt1.EndTime != wt2.EndTime)
                    return false;
            }
            return true;
        }
        internal abstract DateTime Remove(DateTime time, ref long duration);
        /// <summary>
        /// Counts working ticks from t1 to t2, which must share a day or have t2 exactly at the
        /// next midnight, with t1 not after t2; otherwise it throws ArgumentException.
        /// </summary>
        internal long WorkBetweenHours(DateTime t1, DateTime t2)
        {
            DateTime day = t1.Date;

            if (day != t2.Date && day.AddDays(1) != t2)
                throw new ArgumentException();

            if (t1 > t2)
                throw new ArgumentException();

            if (!_isWorking || t1 == t2)
                return 0;

            // A t2 at the next midnight gives an offset of one whole day of ticks, which still
            // compares after every interval end.
            TimeSpan timeInDayTS = t1 - day;
            long d1 = timeInDayTS.Ticks;
            timeInDayTS = t2 - day;
            long d2 = timeInDayTS.Ticks;
            long workingTime = 0;
            var wtimes = _workingTimes;
            int n = wtimes.Count;
            for (int i = 0; i < n; i++)
            {
                var p = (WorkingTime)wtimes[i];
                long workingStart = p._startTime;
                long workingEnd = p._endTime;
                // Each interval lifts d1 and d2 to its start; the loop returns inside the interval
                // holding d2, otherwise adds the rest of the interval and moves d1 to its end.
                // Example with defaults: 10:00 to 14:00 adds 2h, then 1h from 13:00, returning 3h.
                if (d1 >= workingEnd)
                    continue;
                if (d1 < workingStart)
                    d1 = workingStart;
                if (d2 < workingStart)
                    d2 = workingStart;
                if (d2 <= workingEnd)
                    return workingTime + (d2 - d1);
                workingTime += workingEnd - d1;
                d1 = workingEnd;
            }
            return workingTime;
        }
        internal abstract long WorkBetween(DateTime time, DateTime end);
        /// <summary>
        /// Set to true by WorkingDay when its calendar is a base calendar.
        /// </summary>
        internal bool Standard
        {
            get
            {
                return _standard;
            }
            set
            {
                _standard = value;
            }
        }
        /// <summary>
        /// Gets the calendar for this instance
        /// </summary>
        /// <value>instance's calendar</value>
        public System.Globalization.Calendar Calendar
        {
            get
            {
                return _calendar._calendar;
            }
        }
        /// <summary>
        /// Gets or sets a flag indicating if the object is a working period
        /// </summary>
        /// <value>true if the period is a working period</value>
        public bool IsWorking
        {
            get
            {
                return _isWorking;
            }
            set
            {
                _isWorking = value;
            }
        }
        /// <summary>
        /// Gets the list of working times for this base period
        /// </summary>
        /// <value>a list of WorkingTime objects</value> 
        public IList WorkingTimes
        {
            get
            {
                return _workingTimes;
            }
        }
        /// <summary>
        /// Get the work duration in ticks.
        /// </summary>
        /// <remarks>
        /// Return the amount of work possible during one day in a period (work day)
        /// </remarks>
        /// <value>The duration in ticks</value>
        public long WorkInOneDay
        {
            get
            {
                // Sums the interval durations: 0 for a non-working period, eight hours of ticks
                // with the defaults. Period multiplies it to skip whole days at once.
                if (!_isWorking)
                    return 0;
                long work = 0;
                int n = _workingTimes.Count;
                for (int i = 0; i < n; i++)
                {
                    work += ((WorkingTime)_workingTimes[i]).Duration;
                }
                return work;
            }
        }

        /// <summary>
        /// Clone keeps this same reference, so copies share the owning WorkCalendar.
        /// </summary>
        protected WorkCalendar _calendar;
        protected bool _isWorking;
        bool _standard;
        /// <summary>
        /// Ordered WorkingTime list; WorkingTimes exposes it live, so callers that edit it change
        /// every calculation here.
        /// </summary>
        IList _workingTimes;
    }
}
