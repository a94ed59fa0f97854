using System;

namespace Opus.BusinessDomain.CalendarioDeTrabajo
{
    /// <summary>
    /// Read-only snapshot of a period; working times are deep-copied both on the way in and on the
    /// way out.
    /// </summary>
    public class WorkingPeriod
    {
        internal WorkingPeriod(DateTime start, DateTime end, bool working, WorkingTime[] times)
        {
            if (times != null)
            {
                _times = (WorkingTime[])times.Clone();
                for (int i = 0; i < _times.Length; i++)
                    _times[i] = (WorkingTime)_times[i].Clone();
            }
            _startDate = start;
            _endDate = end;
            _working = working;
        }
        /// <summary>
        /// Gets the end date of the work period
        /// </summary>
        /// <value>the date and time when the period ends</value>
        public DateTime EndDate
        {
            get
            {
                return _endDate;
            }
        }
        /// <summary>
        /// Gets a copy of the list of working times for this object
        /// </summary>
        /// <value>an array or WorkingTime object</value>
        public WorkingTime[] GetWorkingTimes()
        {
            // A null array gives an empty result, never null.
            if (_times == null)
                return new WorkingTime[0];
            WorkingTime[] times = (WorkingTime[])_times.Clone();
            for (int i = 0; i < _times.Length; i++)
                times[i] = (WorkingTime)times[i].Clone();
            return times;
        }
        /// <summary>
        /// Gets a flag if the object is a working period
        /// </summary>
        /// <value>true if it is a working period</value>
        public bool IsWorking
        {
            get
            {
                return _working;
            }
        }
        /// <summary>
        /// Gets the start date of the work period
        /// </summary>
        /// <value>the date and time when the period starts</value>
        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }
        }

        private DateTime _endDate;
        private DateTime _startDate;
        private WorkingTime[] _times;
        private bool _working;
    }
}
