using System;

namespace Opus.BusinessDomain.CalendarioDeTrabajo
{
    /// <summary>
    /// Provides support for a working time definition.
    /// 
    /// A working time defines when work is be done in a day. It's used to define
    /// working and non working times in a day for a calendar base period to define 
    /// a work calendar.
    /// </summary>
    public class WorkingTime : System.ICloneable
    {
        /// <summary>
        /// Create a new WorkingTime object that represents the work time defined by start 
        /// and end time
        /// </summary>
        /// <param name="startTime">The start time for this working time.</param>
        /// <param name="endTime">The end time for this working time.</param>
        /// <exception cref="ArgumentException">startTime is bigger or equal to endTime or endTime is 
        /// not a correct time value</exception>
        public WorkingTime(TimeSpan startTime, TimeSpan endTime)
        {
            // We cannot set the endTime to hour 00:00, so move it if needed
            if (endTime == TimeSpan.Zero)
                endTime = TimeSpan.FromHours(24);
                
            // Checked after the midnight adjustment, so an end of 0:00 means end of day; for
            // example 22:00 to 0:00 is valid.
            if (startTime >= endTime)
                throw new ArgumentException("startTime cannot be bigger or equal to  endTime");

            if (startTime.TotalHours > 24)
                throw new ArgumentException("startTime does not specify an hour");

            if (endTime.TotalHours > 24)
                throw new ArgumentException("endTime does not specify an hour");

            _start = startTime;
            _end = endTime;
            // Tick copies are kept so the calendar code can compare without converting TimeSpans.
            _startTime = startTime.Ticks;
            _endTime = endTime.Ticks;
            _duration = _endTime - _startTime;
        }
        /// <summary>
        /// Create a copy of this instance
        /// </summary>
        /// <returns>A copy of the object</returns>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }
        /// <summary>
        /// Work time duration in ticks
        /// </summary>
        /// <value>Working time duration</value>
        internal long Duration
        {
            get
            {
                return _duration;
            }
        }
        /// <summary>
        /// Gets the end time over the day for this instance
        /// </summary>
        /// <value>the end time for this working time</value>
        public TimeSpan EndTime
        {
            get
            {
                return _end;
            }
        }
        /// <summary>
        /// Gets the start time over the day for this instance
        /// </summary>
        /// <value>the start time for this working time</value>
        public TimeSpan StartTime
        {
            get
            {
                return _start;
            }
        }

        internal long _duration;
        TimeSpan _end;
        internal long _endTime;
        TimeSpan _start;
        internal long _startTime;
    }
}
