using System;

namespace Opus.BusinessDomain.CalendarioDeTrabajo
{
    /// <summary>
    /// Provides work time management for a calendar date range
    /// </summary>
    /// <remarks>
    /// A calendar period is defined between two calendar dates : a start date and an end date.
    /// A period can be set to be a working period or a non working period.
    /// For a working period, you can define some working times in a day to specify when the
    /// work is done during a day. The default working times are from 8:00 to 12:00 and
    /// from 13:00 to 17:00.
    /// </remarks>
    internal sealed class Period : CalendarPeriod
    {
        /// <summary>
        /// Both dates are stored without time of day; end is inclusive, so an equal start and end
        /// is a one-day period.
        /// </summary>
        public Period(WorkCalendar calendar, bool working, DateTime start, DateTime end) : base(calendar, working)
        {
            _startDate = start.Date;
            _endDate = end.Date;
            if (_endDate < _startDate)
                throw new ArgumentException("start date after end date");
        }
        public override object Clone()
        {
            // Unlike the base Clone, this shares the working time list with the copy.
            return MemberwiseClone();
        }
        public override bool Equals(object obj)
        {
            if (obj is Period)
            {
                Period d = (Period)obj;
                return d._isWorking == _isWorking
                    && d._endDate.Equals(_endDate)
                    && d._startDate.Equals(_startDate) && d.SameWorkingTimes(this);
            }
            return false;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Verify if a period ovelaps this one
        /// </summary>
        /// <param name="p">other period</param>
        /// <returns>true if periods overlap</returns>
        public bool Intersects(Period p)
        {
            return Intersects(p.StartDate, p.EndDate);
        }
        /// <summary>
        /// Verify if this period ovelaps another period defined by its start and end dates
        /// </summary>
        /// <param name="start">start of period to test</param>
        /// <param name="end">end of period to test</param>
        /// <returns>true if periods overlap</returns>
        public bool Intersects(DateTime start, DateTime end)
        {
            // Dates are compared by day with inclusive ends, so periods touching on one day
            // intersect.
            return start.Date <= _endDate && end.Date >= _startDate;
        }
        /// <summary>
        /// Gets or sets the end date
        /// </summary>
        /// <value>The end date</value> 
        public DateTime EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;
            }
        }
        /// <summary>
        /// Gets or sets the start date
        /// </summary>
        /// <value>The start date</value>
        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                _startDate = value;
            }
        }
        private int NumberOfDays
        {
            get
            {
                // Inclusive count: a 1st to 3rd period gives 3.
                return (_endDate - _startDate).Days + 1;
            }
        }

        private DateTime _endDate;
        private DateTime _startDate;
        internal override DateTime Remove(DateTime time, ref long duration)
        {
            // time may be up to the midnight after the end date, the period's exclusive end.
            if (time > _endDate.AddDays(1))
                throw new InvalidOperationException();

            if (time < _startDate)
                throw new InvalidOperationException();

            if (duration != 0)
            {
                if (!IsWorking)
                    return _startDate;

                // First consume the partial day ending at time, then whole days, then at most one
                // more partial day.
                time = RemoveWorkInDay(time, ref duration);
                if (duration == 0)
                    return time;

                TimeSpan workTS = time.Date - _startDate;
                int numDays = workTS.Days;
                if (numDays == 0)
                    return time;

                long workInOneDay = WorkInOneDay;
                // Whole days are skipped in one step, limited to days still left in the period;
                // leftover duration is returned to the caller for earlier periods.
                int days = Math.Min((int)(duration / workInOneDay), numDays);
                if (days != 0)
                {
                    time = time.AddDays(-days);
                    duration -= workInOneDay * days;
                    numDays -= days;
                }
                if (duration != 0 && numDays != 0)
                    time = RemoveWorkInDay(time, ref duration);
            }
            return time;
        }
        internal long Work()
        {
            if (!_isWorking)
                return 0;
            // Whole days times daily work; for example 3 days at 8 hours gives 24 hours.
            return NumberOfDays * WorkInOneDay;
        }
        internal override long WorkBetween(DateTime start, DateTime end)
        {
            if (start > end)
                throw new ArgumentException();

            if (start < _startDate)
                throw new ArgumentException();

            if (end > _endDate.AddDays(1))
                throw new ArgumentException();

            if ((start == end) || !_isWorking)
                return 0;

            DateTime day = end.Date;
            DateTime startDay = start.Date;
            if (day == startDay)
                return WorkBetweenHours(start, end);

            // Split into the partial first day, whole days between, and the partial last day.
            long time = WorkBetweenHours(start, startDay.AddDays(1));

            TimeSpan workTS = day - startDay;
            // Days strictly between start and end days; adjacent days give 0.
            int numDays = workTS.Days - 1;
            if (numDays > 0)
                time += numDays * WorkInOneDay;
            return time + WorkBetweenHours(day, end);
        }
        internal override DateTime Add(DateTime time, ref long duration)
        {
            if (time < _startDate)
                throw new InvalidOperationException();

            if (time > _endDate.AddDays(1))
                throw new InvalidOperationException();

            if (duration != 0)
            {
                // A non-working period is skipped entirely to the midnight after its end.
                if (!_isWorking)
                    return _endDate.AddDays(1);

                time = AddWorkInDay(time, ref duration);
                if (duration == 0)
                    return time;

                TimeSpan workTS = _endDate - time.Date;
                int numDays = workTS.Days;
                // Negative when AddWorkInDay has already moved past the end date.
                if (numDays <= 0) // Can be negative if time is after end date
                    return time;

                long workInOneDay = WorkInOneDay;
                // Integer division: only full days are jumped; the remainder is placed by
                // AddWorkInDay.
                int days = Math.Min((int)(duration / workInOneDay), numDays);

                if (days != 0)
                {
                    time = _calendar._calendar.AddDays(time, days);
                    duration -= workInOneDay * days;
                    numDays -= days;
                }
                if (duration != 0 && numDays != 0)
                    time = AddWorkInDay(time, ref duration);
            }
            return time;
        }
    }
}
