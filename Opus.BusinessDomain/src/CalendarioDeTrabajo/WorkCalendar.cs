using System;
using System.Globalization;
using System.Collections;
using System.ComponentModel;

namespace Opus.BusinessDomain.CalendarioDeTrabajo
{
	/// <summary>
	/// Work calendar
	/// </summary>
	[ToolboxItem(false)]
	public partial class WorkCalendar : MarshalByValueComponent, ISupportInitialize,ICloneable {

		private WorkCalendar _baseCalendar;         // Base calendar.
		internal Calendar    _calendar;
		private bool         _disableevents;        // Used to disable events in some methods
		private bool         _initializing=false;   // On initialize flag.
		private string       _name;                 // Name of the calendar
		private ArrayList    _periods;              // List of non-standard periods
		private ArrayList    _subCalendars; // subordinate calendars
		private WorkingDay[] _workingDays; // Standard working days

		private static readonly object CalendarChangedKey     = new object();
		private static readonly object CalendarNameChangedKey = new object();

		// Predifined calendars
		public static readonly WorkCalendar NightShift;
		// One day period
		internal static readonly long OneDay = (TimeSpan.FromDays(1)).Ticks;
		public  static readonly WorkCalendar Standard;
		public static readonly WorkCalendar TwentyFourHours;

		/// <summary>
		/// Called when the CalendarName has changed
		/// </summary>
		[
            Category("Property Changed"),
            Description("Occurs when the CalendarName property has changed on the calendar.")
        ]
		public event EventHandler CalendarNameChanged {
			add {
				if (!IsPredefinedCalendar) {
					Events.AddHandler(CalendarNameChangedKey, value);
				}
			}
			remove {
				if (!IsPredefinedCalendar) {
					Events.RemoveHandler(CalendarNameChangedKey, value);
				}
			}
		}

		/// <summary>
		/// Called when the calendar has changed.
		/// </summary>
		[
         Description("Occurs when the calendar has changed.")
        ]
		public event EventHandler Changed {
			add {
				if (!IsPredefinedCalendar) {
					Events.AddHandler(CalendarChangedKey, value);
				}
			}
			remove {
				if (!IsPredefinedCalendar) {
					Events.RemoveHandler(CalendarChangedKey, value);
				}
			}
		}
		/// <summary>
		/// Static class constructor
		/// </summary>
		static WorkCalendar() {
			Standard       = CreateStandard();
			TwentyFourHours = Create24Hours();
			NightShift      = CreateNightShift();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public WorkCalendar()
			: this("Default", Standard) {
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Name of the calendar</param>
		public WorkCalendar( string name)
			: this( name, Standard) {
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Name of the calendar</param>
		/// <param name="baseCalendar">Base calendar</param>
		public WorkCalendar( string name, WorkCalendar baseCalendar) {
			// Check if the base calendar is a base calendar - i.e. not a derived one
			if ((baseCalendar != null) && !baseCalendar.IsBaseCalendar) {
					throw new ArgumentException("specified base calendar is not a base calendar");
			}

			_name    = name;
			_periods = new ArrayList(2);
			_calendar = System.Globalization.CultureInfo.CurrentCulture.Calendar;
			_workingDays = new WorkingDay[7];
			_baseCalendar = baseCalendar;
			if (_baseCalendar != null) {
				_baseCalendar.AddSubcalendar(this);
			}
			if (IsBaseCalendar) {
				// Create default working days
				for (int i = 0; i < 7; i++) {
					DayOfWeek d = (DayOfWeek)i;
					_workingDays[i] = CreateDefaultWorkingDay(this, d);
					_workingDays[i].Standard = true;
				}
			} else {
				InheritBasePeriods();
			}
		}

		/// <summary>
		/// Add a certain amount of work to a given time
		/// </summary>
		/// <remarks>
		/// <code>c.SetNonWorking(new DateTime(2001,4,13));
		///				Debug.Assert( c.Add(new DateTime(2001, 4, 12, 10, 0, 0), 
		///						new TimeSpan(36, 30, 0)) == 
		///						new DateTime(2001, 4, 14, 10, 30, 0));</code>
		/// Is equavalent to:
		/// <code>DateTime dt = new DateTime(2001, 4, 12, 10, 0, 0).Add(new TimeSpan(10, 0, 0));
		///					 dt = c.NextWorkingTime(dt);
		///					 dt = dt.Add(new TimeSpan( 24, 30, 0));</code>
		/// </remarks>
		/// <param name="time">Time</param>
		/// <param name="work">A TimeSpan representing work</param>
		/// <returns>The new time that ocurrs when the given work is
		/// passed.</returns>
		public DateTime Add(DateTime time, TimeSpan work) {
			try {
				// Work is counted in ticks; zero or negative work returns the input time
				// unchanged, with no move to the next working moment.
				long w = work.Ticks;
				if (w <= 0) {
					return time;
				}
				while (w != 0) {
					time = NextWorkingTime(time);
					// Stops when no working time lies ahead, otherwise the loop would never
					// consume w; the time returned is where the search ended.
					if (!HasNextWorkingTime(time)) {
						return time;
					}

					// Inside a special period the period itself consumes w and returns the reached
					// time; the outer loop then continues past its end.
					Period period = GetPeriod(time);

					if (period != null) {
						time = period.Add(time, ref w);
					}
					else {
						// if the time in the remaining part of the week, since
						// in the remaining part we can't cross a period boundary
						period = NextPeriod(time);
						long d = w;

						if (period != null) {
							// Outside a period, only the standard work up to the next period's
							// start is spent here, so the inner loop never walks across a period
							// boundary.
							long n = StandardWorkBetween(time, period.StartDate);
							d = Math.Min(w, n);
						}

						w -= d;
						// addition of an exact number of weeks, instead of d
						// by one in a loop, does dramatically
						// improve the performance.
						long weekWork = WorkInOneWeek;
						// Whole weeks are skipped by date arithmetic. When d is an exact multiple
						// of a week one week is held back, so the last week is walked day by day
						// and the result lands at the end of a working span rather than at the
						// start of the next one. Example: with a 40 h week and d = 80 h, numWeeks
						// is 1, time moves 7 days, and 40 h remain for the loop.
						if (weekWork > 0 && d >= weekWork) {
							long numWeeks = d / weekWork;
							if (d % weekWork == 0) {
								numWeeks--;
							}
							time = time.AddDays(7 * numWeeks);
							d  -= numWeeks * weekWork;
						}

						// Each WorkingDay.Add consumes part of d and advances time;
						// NextWorkingTime first skips non-working gaps.
						while (d != 0) {
							time = NextWorkingTime(time);
							time = GetWorkingDay(time).Add(time, ref d);
						}
					}
				}

				return time;
			}
			catch (Exception) {
				return DateTime.MaxValue;
			}
		}

		/// <summary>
		/// Adds a subcalendar.
		/// </summary>
		/// <param name="cal">Calendar</param>
		private void AddSubcalendar(WorkCalendar cal) {
			// Predefined calendars never record subcalendars, so they keep no list of dependants
			// and send them no change notifications.
			if (!IsPredefinedCalendar) {
				if (_subCalendars == null) {
					_subCalendars = new ArrayList();
				}
				// We need to have only weak references to the 
				// subcalendars to avoid memory leaks
				_subCalendars.Add(new WeakReference(cal));
			}
		}

		/// <summary>
		/// Checks if read only.
		/// </summary>
		private void AssertNotReadOnly() {
			if (IsPredefinedCalendar) {
				throw new InvalidOperationException("Changing this calendar is not allowed");
			}
		}
		/// <summary>
		/// Refer to ISupportInitialze interface.
		/// </summary>
		public void BeginInit() {
			_initializing=true;
		}

		/// <summary>
		/// Do times sanity check.
		/// </summary>
		/// <param name="times">List of times</param>
		private void CheckWorkingTimes(WorkingTime[] times) {
			if (times == null || times.Length == 0) {
				throw new ArgumentException("working times should not be empty");
			}
			// Times must be strictly increasing with a gap between them: a start equal to the
			// previous end is rejected, so 9-13 followed by 13-18 throws.
			for (int i = 1; i < times.Length; i++) {
				if (times[i].StartTime <= times[i-1].EndTime) {
					throw new ArgumentException("working times are badly specified");
				}
			}
		}

		/// <summary>
		/// Clone the calendar. The result is a non-readonly calendar whose
		/// base calendar is the same as the base calendar of the original calendar
		/// </summary>
		/// <returns>Cloned object</returns>
		public object Clone() {
			// The constructor registers the clone as a subcalendar of the same base and inherits
			// its periods; both lists are then replaced with deep copies of this calendar's.
			WorkCalendar result = new WorkCalendar(CalendarName, BaseCalendar);
			result._periods = new ArrayList(Periods.Count);
			foreach (Period period in Periods) {
				result.Periods.Add(period.Clone());
			}
			// The array is copied first so null (inherited) entries stay null; non-null days are
			// then cloned so the two calendars share no WorkingDay.
			result._workingDays = (WorkingDay[])_workingDays.Clone();
			for (int i = 0; i < 7; i++) {
				if (_workingDays[i] != null) {
					result._workingDays[i] = (WorkingDay)_workingDays[i].Clone();
				}
			}
			return result;
		}

		/// <summary>
		/// Copy the working hours and periods from the given calendar.
		/// If thebase calendar of the specified calendar is the same as
		/// thebase calendar of this calendar - the periods are copyed,
		/// otherwise - the base periods are inherited.
		/// </summary>
		/// <param name="cal">Calendar to copy from</param>
		public void CopyFrom(WorkCalendar cal) {
			AssertNotReadOnly();
			for (int i = 0; i < 7; i++) {
				WorkingDay wd = cal._workingDays[i];
				if (wd == null && IsBaseCalendar) {
					wd = cal.GetWorkingDay((DayOfWeek)i);
				}
				_workingDays[i] = (wd != null) ? (WorkingDay)wd.Clone() : null;
			}
			Periods.Clear();
			foreach (Period period in cal.Periods) {
				Periods.Add(period.Clone());
			}
			// Periods copied from a calendar with another base may carry standard periods of that
			// base, so they are rebuilt from this calendar's base.
			if (!IsBaseCalendar && cal.BaseCalendar != BaseCalendar) {
				InheritBasePeriods();
			}
			OnChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Create a calendar that is always working - 24 hrs round the clock.
		/// </summary>
		/// <returns>The created calendar</returns>
		private static WorkCalendar Create24Hours() {
			// A null base makes this a base calendar, so it gets default working days before they
			// are overwritten.
			WorkCalendar result = new WorkCalendar("24 Hours", null);
			WorkingTime[] times = new WorkingTime[] {
													 new WorkingTime(TimeSpan.FromTicks(0), 
														 TimeSpan.FromHours(24))};
			for (int i = 0; i < 7; i++) {
				result.SetWorkingTimes((DayOfWeek) i, times);
			}
			return result;
		}

		/// <summary>
		/// Create default working day.
		/// </summary>
		/// <remarks>Default working day is <code>9:00 - 13:00, 14:00 - 18:00</code> for
		/// monday to friday and non working on weekends.
		/// </remarks>
		/// <param name="cal">Calendar</param>
		/// <param name="d">Day of week</param>
		/// <returns>The created working day</returns>
		internal static WorkingDay CreateDefaultWorkingDay(WorkCalendar cal, DayOfWeek d) {
			// Only the working flag is chosen here; Saturday and Sunday are non-working and the
			// other days are working.
			return new WorkingDay(cal, d != DayOfWeek.Saturday && d != DayOfWeek.Sunday, d);
		}

		/// <summary>
		/// Create a calendar that is working from 23:00 to 03:00, 04:00 - 
		/// 08:00 :) and 23:00 - 24:00.
		/// </summary>
		/// <returns>The calendar</returns>
		private static WorkCalendar CreateNightShift() {
			WorkCalendar result = new WorkCalendar("Night Shift", null);
			// Created in the static constructor, before NightShift is assigned, so
			// IsPredefinedCalendar is still false and the setters are allowed.
			result.SetNonWorking(DayOfWeek.Sunday);
			WorkingTime[] times = new WorkingTime[]{ new WorkingTime(TimeSpan.FromHours(23), TimeSpan.FromHours(24)) };
			result.SetWorkingTimes(DayOfWeek.Monday,  times);
			times = new WorkingTime[]{ new WorkingTime(TimeSpan.FromHours(0), TimeSpan.FromHours(3)),
										 new WorkingTime(TimeSpan.FromHours(4), TimeSpan.FromHours(8)),
										 new WorkingTime(TimeSpan.FromHours(23), TimeSpan.FromHours(24)) };
			result.SetWorkingTimes(DayOfWeek.Tuesday, times);
			result.SetWorkingTimes(DayOfWeek.Wednesday, times);
			result.SetWorkingTimes(DayOfWeek.Thursday, times);
			result.SetWorkingTimes(DayOfWeek.Friday, times);
			times = new WorkingTime[]{ new WorkingTime(TimeSpan.FromHours(0), TimeSpan.FromHours(3)),
										 new WorkingTime(TimeSpan.FromHours(4), TimeSpan.FromHours(8)) };
			result.SetWorkingTimes(DayOfWeek.Saturday, times);
			
			return result;
		}

		/// <summary>
		/// Create a standard calendar 
		/// </summary>
		/// <remarks>
		/// Default working day is <code>9:00 - 13:00, 14:00 - 18:00</code> for
		/// monday to friday and non working on weekends.
		/// </remarks>
		/// <returns>The created calendar</returns>
		private static WorkCalendar CreateStandard() {
			return new WorkCalendar("Standard", null);
		}

		/// <summary>
		/// Refer to MarshalByValueComponent interface.
		/// </summary>
		/// <param name="disposing">Flag</param>
		protected override void Dispose(bool disposing){
			if (disposing){
				if (_subCalendars != null){
					// Iterates over a copy because setting BaseCalendar on a child calls
					// RemoveSubcalendar on this calendar, which changes _subCalendars.
					WeakReference[] subCalendarsArray= (WeakReference[]) _subCalendars.ToArray(typeof(WeakReference));
					foreach (WeakReference wr in subCalendarsArray){
						WorkCalendar cal= (WorkCalendar)wr.Target;
						if (cal != null){
							// Children are re-based on Standard so they do not keep pointing at a
							// disposed base.
							cal.BaseCalendar= Standard;
						}
					}
				}
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Refer to ISupportInitialze interface.
		/// </summary>
		public void EndInit() {
			_initializing=false;
		}

		/// <summary>
		/// Check for equatlity
		/// </summary>
		/// <remarks>Two calendars are equal if they are the same object or
		/// they are not the same object but:
		/// <list type="bullet">
		///		<item>The have the same base calendar</item>
		///		<item>They have the same number of working hours in each day</item>
		///		<item>They have the same number of periods</item>
		///</list>
		/// </remarks>
		/// <param name="obj">Another calendar to check for equality</param>
		/// <returns><code>true</code> if chacke fines the two calendars
		/// equal and <code>false</code> otherwise</returns>
		public bool Equals(WorkCalendar obj) {
			if (obj == this) {
				return true;
			}

			// The cast has no effect; a null obj throws NullReferenceException on the next line.
			WorkCalendar other = (WorkCalendar) obj;

			// Compared field by field: the base by reference, the name, each working day, and the
			// periods in list order.
			return other._baseCalendar == _baseCalendar &&
					other._name == _name &&
					SameWorkingDays(other._workingDays, _workingDays) &&
					SamePeriods(other._periods, _periods);
		}

		/// <summary>
		/// Fires an event with the given key and the givent event args
		/// </summary>
		/// <param name="key">Event key</param>
		/// <param name="e">Event arguments</param>
		private void FireEvent(object key, EventArgs e) {
			// Events is the component's handler list; a key with no handlers gives null.
			EventHandler h = (EventHandler) Events[key];
			if (h != null) {
                h(this, e);
            }
		}

		/// <summary>
		/// Gets calendar period: Period if GetCalendarPeriod(time) is Period, or
		/// WorkingDay if time is not in period
		/// </summary>
		/// <param name="time">Time.</param>
		/// <returns>The CalendarPeriod object.</returns>
		internal CalendarPeriod GetCalendarPeriod(DateTime time) {
			CalendarPeriod period = GetPeriod(time);
			if (period != null) {
                return period;
            }
			// Outside special periods the weekday schedule applies, taken through the base
			// calendar when this one has no entry of its own.
			return GetWorkingDay(this._calendar.GetDayOfWeek(time));
		}

        private Period GetPeriod(DateTime time) {
			// no non-standard periods
			int count = _periods.Count;
			// Periods are kept sorted by date, so the scan stops at the first period starting
			// after the date.
			if (count != 0) {
				DateTime t = time.Date;
				for (int i = 0; i < count; i++) {
					Period p = (Period) _periods[i];
					if (t < p.StartDate) {
						break;
					}
					// Both bounds are whole dates and EndDate is inclusive.
					if (t <= p.EndDate) {
						return p;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Get a period in backward mode.
		/// Gets the period that contains the time
		/// specified or null if there is no such period
		/// </summary>
		/// <param name="time">Time</param>
		/// <returns>Found period or null</returns>
        private Period GetPeriodBackWard(DateTime time) {
			// no non-standard periods
			int count = _periods.Count;
			if (count != 0) {
                for (int i = 0; i < count; i++) {
					Period p = (Period) _periods[i];

					// In backward mode a time at midnight belongs to the day before. A time equal
					// to StartDate belongs to no period, and the midnight after EndDate, EndDate
					// plus one day, still counts as inside.
					if (time <= p.StartDate) {
						break;
					}
                    if (time <= p.EndDate.AddDays(1)) {
                        return p;
					   
					}
				}
			}
			return null;
		}

		

		/// <summary>
		/// Get array of non-working and non-standard Periods 
		/// as ArrayList of WorkingPeriod objects
		/// </summary>
		/// <returns>Array</returns>
		public WorkingPeriod[] GetPeriods() {
            ArrayList result = new ArrayList();
            foreach (Period period in _periods){
                // Only this calendar's own periods are reported; periods inherited from the base
                // (Standard) are left out.
                if (!period.Standard){
                    result.Add(new WorkingPeriod(period.StartDate, period.EndDate, period.IsWorking, period.GetWorkingTimes()));
                }
            }
            return ((WorkingPeriod[])result.ToArray(typeof(WorkingPeriod)));
		}

		/// <summary>
		/// Gets the working day for the given time.
		/// </summary>
		/// <param name="time">Time</param>
		/// <returns>WorkingDay object</returns>
		private WorkingDay GetWorkingDay(DateTime time) {
			return GetWorkingDay(time.DayOfWeek);
		}

		/// <summary>
		/// Gets the working day for the given day of week.
		/// </summary>
		/// <param name="dow">Day of week</param>
		/// <returns>Working day</returns>
		private WorkingDay GetWorkingDay(DayOfWeek dow) {
			WorkingDay wd = _workingDays[(int) dow];
			if (wd == null) {
				// A null entry means the day is inherited; it is only null on derived calendars,
				// so _baseCalendar is not null here.
				return _baseCalendar._workingDays[(int) dow];
			} else {
				return wd;
			}
		}

		/// <summary>
		/// Gets working day in backward mode
		/// </summary>
		/// <param name="time">Time</param>
		/// <returns>WorkingDay object</returns>
		private WorkingDay GetWorkingDayBackward(DateTime time) {
			// At exactly midnight, work going backwards belongs to the previous weekday; Sunday
			// wraps to Saturday.
			if (time != time.Date)
				return GetWorkingDay(time.DayOfWeek);

			int previousDay = (int)time.DayOfWeek - 1;
			if (previousDay == -1)
				previousDay = (int)(DayOfWeek.Saturday);

			return GetWorkingDay((DayOfWeek)previousDay);
		}

		/// <summary>
		/// Get the working times for the given time
		/// </summary>
		/// <param name="date">Date</param>
		/// <returns>Array of WT</returns>
		public WorkingTime[] GetWorkingTimes(DateTime date) {
			return GetCalendarPeriod(date.Date).GetWorkingTimes();
		}

		/// <summary>
		/// Get the working times for the given day of week.
		/// </summary>
		/// <param name="dayOfWeek">Day of week</param>
		/// <returns>Array of WT</returns>
		public WorkingTime[] GetWorkingTimes(DayOfWeek dayOfWeek) {
			return GetWorkingDay(dayOfWeek).GetWorkingTimes();
		}

		/// <summary>
		/// true is passed time has next non working time.
		/// </summary>
		/// <param name="time">PASSED time</param>
		/// <returns>TRUE when passed time has next non working time</returns>
		public bool HasNextNonWorkingTime(DateTime time) {
			try {
				// Any weekday that is not worked round the clock guarantees a future non-working
				// moment, because weekdays repeat forever.
				for (int i = 0; i < 7; i++) {
					if (!(GetWorkingDay((DayOfWeek)i)).Is24HoursWork ()) {
						return true;
					}
				}

				int count = this._periods.Count;
				for (int j = 0; j < count; j++) {
					Period p = (Period)_periods[j];
					DateTime t = time.Date;
					if (t > p.EndDate) {
						continue;
					}
					if (!(p.IsWorking)) {
						return true;
					}
					if (p.Is24HoursWork ()) {
						// A round-the-clock working period gives no gap, so the search moves on
						// from the day after it.
						time = p.EndDate.AddDays(1);
						continue;
					}
					if (t < p.EndDate) {
						return true;
					}
               
					TimeSpan dt = time - t;
					long ticks = dt.Ticks;
					int count2 = p.WorkingTimes.Count;
					for (int k = 0; k < count2; k++) {
						WorkingTime wt = (WorkingTime) p.WorkingTimes[k];
						if (ticks < wt._startTime) {
							return true;
						}
						if (ticks <= wt._endTime) {
							// A working span reaching the end of the last period or ending before
							// midnight leaves a gap right after it.
							if (j == (count - 1)) {
								return true;
							}
							// OneDay is 24 h in ticks; a span ending at 24:00 may continue into
							// the next day, so it does not prove a gap.
							if ((double)wt._endTime != OneDay) {
								return true;
							}
						}
					}
					return false;
				}
				return false;
			}
			catch (Exception) {
				return false;
			}
		}

		/// <summary>
		/// Check has next working time
		/// </summary>
		/// <param name="time">Time</param>
		/// <returns>TRUE when passed time has next working time</returns>
		public bool HasNextWorkingTime(DateTime time) {
			try {
				// Check if any working day
				// exist - we exit quickly if that is the case.
				for( int i = 0; i < 7; i++){
					if (GetWorkingDay((DayOfWeek)i).IsWorking) {
						return true;
					}
				}

				// With no working weekday, only working periods can give work; the later periods
				// are checked from the last one back.
				for (int i = _periods.Count - 1; i >= 0; i--) {
					Period p = (Period) _periods[i];
					DateTime t = time.Date;
					if (t <= p.EndDate && p.IsWorking) {
						if (t < p.EndDate) {
							return true;
						}
						TimeSpan dt = time - t;
						long ticks = dt.Ticks;
						// On the period's last day work remains only if some span ends after the
						// time of day.
						for (int j = p.WorkingTimes.Count - 1; j >= 0; j--) {
							WorkingTime wt = (WorkingTime) p.WorkingTimes[j];
							if (ticks < wt._endTime) {
								return true;
							}
						}
						return false;
					}
				}
				return false;
			}
			catch (Exception) {
				return false;
			}
		}

		// more efficient version of HasNextWorkingTime in the backward (earlier) time
		// direction

		/// <summary>
		/// Check has previous working time
		/// </summary>
		/// <param name="time">Time</param>
		/// <returns>TRUE when passed time has previous working time</returns>
		public bool HasPreviousWorkingTime(DateTime time) {
			try {
				// Check if any working day
				// exist - we exit quickly if that is the case.
				for( int i = 0; i < 7; i++){
					if (GetWorkingDay((DayOfWeek)i).IsWorking) {
						return true;
					}
				}
        
				for (int i = _periods.Count - 1; i >= 0; i--) {
					Period p = (Period) _periods[i];
					DateTime t = time.Date;
                    // Walking back from the last period, a date before the current period's start
                    // means this period lies wholly after it, so it is skipped.
                    if (t < p.StartDate) {
						continue;
					}
					if (p.IsWorking) {
						if (t > p.StartDate) {
							return true;
						}
						TimeSpan dt = time - t;
						long ticks = dt.Ticks;
						for (int j = p.WorkingTimes.Count - 1; j >= 0; j--) {
							WorkingTime wt = (WorkingTime) p.WorkingTimes[j];
							// On the period's first day work lies behind only if some span has
							// begun by the time of day.
							if (ticks >= wt._startTime) {
								return true;
							}
						}
						return false;
					}
				}
				return false;
			}
			catch (Exception) {
				return false;
			}
		}

		/// <summary>
		/// Returns true is the working days are standard at the given date
		/// </summary>
		/// <param name="date">Date</param>
		/// <returns>True when date has standard working times</returns>
		public bool HasStandardWorkingTimes(DateTime date) {
			return HasStandardWorkingTimes(GetCalendarPeriod(date.Date));
		}

		/// <summary>
		/// Returns true is the working days are standard at the given date
		/// </summary>
		/// <param name="dayOfWeek">Day of week</param>
		/// <returns>True when times are standard at the given day of week</returns>
		public bool HasStandardWorkingTimes(DayOfWeek dayOfWeek) {
			return HasStandardWorkingTimes(GetWorkingDay(dayOfWeek));
		}

		/// <summary>
		/// Returns true when the period works the default working times of a new working day
		/// </summary>
		/// <param name="period">Period or working day</param>
		/// <returns>True when the period's times are the standard ones</returns>
		internal bool HasStandardWorkingTimes(CalendarPeriod period) {
			return period.SameWorkingTimes(new WorkingDay(this, true, DayOfWeek.Monday));
		}

		/// <summary>
		/// Handles inheritence of the periods from the base calendar to 
		/// this calendar. Called when required.
		/// </summary>
		private void InheritBasePeriods() {
			try {
				// Events are switched off so the SetNonWorking and SetWorkingTimes calls below do
				// not each fire OnChanged and notify subcalendars.
				_disableevents = true;
				Period[] rgixPeriods = new Period[Periods.Count];
				Periods.CopyTo(rgixPeriods, 0);
				Periods.Clear();

				// Every base period is copied as standard; this calendar's own (non-standard)
				// periods are then re-applied over them so they take precedence.
				foreach (Period p in _baseCalendar.Periods) {
					Period p2 = (Period) p.Clone();
					p2.Standard = true;
					Periods.Add(p2);
				}

				foreach (Period p3 in rgixPeriods) {
					if (!p3.Standard) {
						if (!p3.IsWorking) {
							SetNonWorking(p3.StartDate, p3.EndDate);
						} else {
							WorkingTime[] rgixTimes = new WorkingTime[p3.WorkingTimes.Count];
							p3.WorkingTimes.CopyTo(rgixTimes, 0);
							SetWorkingTimes(p3.StartDate, p3.EndDate, rgixTimes);
						}
					}
				}
			}
			finally {
				_disableevents = false;
			}
		}

		/// <summary>
		/// Check if this day of the week has default schedule
		/// </summary>
		/// <param name="dayOfWeek">Day of week</param>
		/// <returns>True when day of week is default working day</returns>
		public bool IsDefaultDayOfWeek(DayOfWeek dayOfWeek) {
			if (IsBaseCalendar) {
				return _workingDays[(int) dayOfWeek].Standard;
			}
			// On a derived calendar a day is default exactly when it has no own entry and is
			// inherited.
			return _workingDays[(int)dayOfWeek] == null;
		}

		/// <summary>
		/// Check if this day of the week has default schedule
		/// </summary>
		/// <param name="date">Date</param>
		/// <returns>True when date is default working day</returns>
		public bool IsDefaultWorkingDay(DateTime date) {
			if (!IsBaseCalendar) {
 				return this.GetCalendarPeriod (date.Date).Standard;
			}
			CalendarPeriod period = this.GetCalendarPeriod(date.Date);

			if (period is WorkingDay) {
				return this.IsStandard(((WorkingDay) period).DayOfWeek);
			}
			return this.HasStandardWorkingTimes(period);
		}


		/// <summary>
		/// Check if this day of the week has default schedule
		/// </summary>
		/// <param name="dayOfWeek">Day of week</param>
		/// <returns>True when day of week is default working day</returns>
		public bool IsDefaultWorkingDay(DayOfWeek dayOfWeek) {
			if (!IsBaseCalendar) {
 				return this.GetWorkingDay (dayOfWeek).Standard;
			}
			return IsStandard (dayOfWeek);
		}

		/// <summary>
		/// Gets true if this(non-base) calendar has a period or a working day that
		/// differs from the base calendar.
		/// </summary>
		/// <returns>True if modified</returns>
		public bool IsModifiedFromBaseCalendar() {
			if (!IsBaseCalendar) {
				for (int i = 0; i < 7; i++) {
					if ((_workingDays[i] != null)
						&& !_workingDays[i].Equals(_baseCalendar._workingDays[i])) {
						return true;
					}
				}

				IList periods = Periods;
				int count = periods.Count;
				for (int j = 0; j < count; j++) {
					if (!((Period) periods[j]).Standard) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Is modified period
		/// </summary>
		/// <param name="date">Date</param>
		/// <returns>True if the date is not in a period or, for a derived
		/// calendar, is in a standard period</returns>
		public bool IsModifiedPeriod(DateTime date) {
			if (!IsBaseCalendar) {
                CalendarPeriod result = GetCalendarPeriod(date.Date);
                // For a derived calendar this is true both outside periods and in inherited
                // (standard) periods.
                return (!(result is Period) || result.Standard);
			}
			return !(GetCalendarPeriod(date.Date) is Period);
		}

		/// <summary>
		/// Is standard week day
		/// </summary>
		/// <remarks>
		/// If the given day is Saturday or Saturday the result
		/// is true iff the day is not working.
		/// If the given day is different of Saturday or Sunday the result is true iff
		/// the day is working and the working times for it are standard - i.e.
		/// 9:00 - 13:00, 14:00 - 18:00.
		/// </remarks>
		/// <param name="dayOfWeek">Day of week</param>
		/// <returns>True if the daay is weekend, not working day or standard working day</returns>
		private bool IsStandard(DayOfWeek dayOfWeek) {
			if ((dayOfWeek == DayOfWeek.Saturday) || (dayOfWeek == DayOfWeek.Sunday)) {
				return (!this.GetWorkingDay(dayOfWeek).IsWorking);
			}
			WorkingDay day = this.GetWorkingDay(dayOfWeek);
			return (day.IsWorking && this.HasStandardWorkingTimes(day));
		}

		/// <summary>
		/// Check if Is working day
		/// </summary>
		/// <param name="date">Date</param>
		/// <returns>True if date is working day</returns>
		public bool IsWorkingDay(DateTime date) {
			return GetCalendarPeriod(date.Date).IsWorking;
		}

		/// <summary>
		/// Check if Is working day
		/// </summary>
		/// <param name="dayOfWeek">Day of week</param>
		/// <returns>True if day of week is working day</returns>
		public bool IsWorkingDay(DayOfWeek dayOfWeek) {
			return GetWorkingDay(dayOfWeek).IsWorking;
		}

		/// <summary>
		/// Find the first non-working time starting at the given time.
		/// </summary>
		/// <param name="time">Time</param>
		/// <returns>First non-working time nearest to time</returns>
		public DateTime NextNonWorkingTime(DateTime time) {
			try {
				if (HasNextNonWorkingTime(time)) {
					 // Works through the period or working day holding the current time until a
					 // gap is found; a non-working period or day is itself the answer.
					 bool done = false;
                    while (!done) {
						Period period = GetPeriod(time);
						if (period != null) {
							if (period.IsWorking) {
								time = period.NextNonWorkingTimeFromWT(time, out done);
								if (done)
									break;
								
								
							}else {
                                done = true;
								break;
                            }
						}else {
							WorkingDay WD = GetWorkingDay(this._calendar.GetDayOfWeek(time));
							if (WD.IsWorking) {
								time = WD.NextNonWorkingTimeFromWT(time, out done);
								if (done) {
									break;
								}
							}else {
								done = true;
								break;
                            }
						}
					}
				}
				return time;
			}catch (Exception) {
				return DateTime.MaxValue;
			}
		}

		/// <summary>
		/// Next periods after the given time.
		/// </summary>
		/// <param name="t">Time</param>
		/// <returns>THe resulting period</returns>
		private Period NextPeriod(DateTime t) {
			if (_periods.Count != 0) {
				DateTime d = t.Date;
				foreach (Period p in _periods) {
					// Returns the first period ending on or after the date, which may be the one
					// containing it.
					if (d <= p.EndDate) {
						return p;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Find the first working date/time in or after the given time
		/// </summary>
		/// <param name="time">Time</param>
		/// <returns>The next working time</returns>
		public DateTime NextWorkingTime(DateTime time) {
			DateTime result;
			try {
				if (HasNextWorkingTime(time)) {
					bool done;
					// With no periods only the weekday schedule applies. This fast path relies on
					// HasNextWorkingTime having found a working weekday.
					if (_periods.Count == 0) {
						while (true) {
							WorkingDay WD = GetWorkingDay(time.DayOfWeek);
							if (WD.IsWorking) {
								time = WD.NextWorkingTimeFromWT(time, out done);
								if (done) {
									return time;
								}
							}else {
								time = time.Date.AddDays(1);
                            }
						}
					}
					while (true) {
						Period p = GetPeriod(time);
						if (p != null) {
							if (p.IsWorking) {
								time = p.NextWorkingTimeFromWT(time, out done);
								if (done){
									return time;
								}
							}else {
								// Non-working period: resume at midnight after its inclusive end
								// date.
								time = p.EndDate.AddDays(1);
							}
						}else {
							WorkingDay WD = GetWorkingDay(time.DayOfWeek);
							if (WD.IsWorking) {
								time = WD.NextWorkingTimeFromWT(time, out done);
								if (done) {
									result= time;
                                    break;
								}
							}
							else {
								time = time.Date.AddDays(1);
							}
						}
					}
				}else {
					result= time;

				}
			}catch {
				result= DateTime.MaxValue;
            }
			return result;
		}

		/// <summary>
		/// Occurs when the base calendar of this calendar had changed
		/// The properties of the non-working periods are rebuild to match
		/// the new ones.
		/// </summary>
		private void OnBaseCalendarChanged() {
			// The base's periods may have changed, so the inherited standard periods are rebuilt
			// before listeners are told.
			InheritBasePeriods();
			OnChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the name of the calendar had changed
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		public virtual void OnCalendarNameChanged( object sender, EventArgs e)
		{
			FireEvent (WorkCalendar.CalendarNameChangedKey, e);
		}

		/// <summary>
		/// Occurs when the calendar had changed
		/// Recursively call the OnChanged for the subcalendars
		/// </summary>
		/// <param name="e">Arguments</param>
		public virtual void OnChanged(EventArgs e)
		{
			// Suppressed while InheritBasePeriods rebuilds the periods; both subcalendars and this
			// calendar's own listeners are skipped.
			if (!_disableevents) {
				if (_subCalendars != null) {
					// suppose that invoking the OnBaseCalendarChanged
					// may indirectly change the _subCalendars array
					// so we invoke the handler for the array clone
					WeakReference[] subCalendars = new WeakReference[_subCalendars.Count];
					_subCalendars.CopyTo(subCalendars);
					foreach (WeakReference wr in subCalendars) {
						// assert that the refered object is not null
						WorkCalendar cal= (WorkCalendar)wr.Target;
						if (cal != null){
 							// Propagates the change down the tree: each child rebuilds and then
 							// raises its own OnChanged.
 							cal.OnBaseCalendarChanged();
						}
						else {
							// the object is collected by the GC
							_subCalendars.Remove(wr);
						}
					}
				}
				FireEvent (WorkCalendar.CalendarChangedKey, e);
			}
		}

		/// <summary>
		/// Return the previous arrived period
		/// </summary>
		/// <param name="t">Time</param>
		/// <returns>The previous period</returns>
		private Period PreviousPeriod(DateTime t) {
			int count = _periods.Count;
			if (count != 0) {
				DateTime dt = t.Date;
                for (int i = count - 1; i >=0; i--) {
					Period p = (Period) _periods[i];
                    // Strictly after StartDate, matching the backward rule that a period's first
                    // midnight belongs to the day before.
                    if (dt > p.StartDate) {
						return p;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the last working time at or before the specified time.
		/// </summary>
		/// <param name="time">Time</param>
		/// <returns>The previous working time</returns>
		public DateTime PreviousWorkingTime(DateTime time) {
			DateTime result;
			try {
				if (HasPreviousWorkingTime(time)) {
					bool done;
					while (true) {
					  Period pBackWard = this.GetPeriodBackWard(time);
					  if (pBackWard != null)
					  {
					      if (pBackWard.IsWorking)
					      {
					          time = pBackWard.PreviousWorkingTimeFromWT(time, out done);
					          if (done){
									return time;
					          }
					      }
					      else
					      {
					          // A non-working period is skipped by jumping to its start midnight,
					          // which GetPeriodBackWard then leaves outside the period.
					          time = pBackWard.StartDate;
					      }
					      continue;
					  }
					  else
					  {
					      WorkingDay workingDayBackward = GetWorkingDayBackward(time);
					      if (workingDayBackward.IsWorking)
					      {
					          time = workingDayBackward.PreviousWorkingTimeFromWT(time,
					                                                              out done);
					          if (done)
					          {
					              result= time;
                                  break;
					          }
					          continue;
					      }
					      else
					      {
					          // skip the whole day if cant find a working time on it.									
					          if (time == time.Date){
					              // Already at midnight, so the previous day is skipped whole;
					              // otherwise the time first drops to this day's midnight.
					              time = time.AddDays(-1);
					          }else{
					              time = time.Date;
					          }
					      }
						}
					}
				}else {
					return time;
                }
			}catch (Exception)	{
				return DateTime.MinValue;
			}

			return result;
		}
		/// <summary>
		/// Remove a certain amount of work from a given time. Similar
		/// to add but in the backward (earlier) time direction.
		/// </summary>
		/// <param name="time">Time</param>
		/// <param name="work">Time Span of work</param>
		/// <returns>Resulting time</returns>
		public DateTime Remove(DateTime time, TimeSpan work) {
			DateTime startTimeOfNonStandardPeriods;
			long workInOneNonStandardPeriod;
			try {
				long w = work.Ticks;
				if (w <= 0) {
					return time;
				}
				while(w != 0) {
					time = PreviousWorkingTime(time);

					if (!HasPreviousWorkingTime(time)) {
						return time;
				    }
					
					Period period = GetPeriodBackWard(time);
					if(period != null) {
						time = period.Remove(time, ref w);		
                    }else {
						period = PreviousPeriod(time);
						long d = w;
						if (period != null) {							
							startTimeOfNonStandardPeriods = period.EndDate;
							// Standard work is limited to the span from the day after the previous
							// period up to time, so the walk does not enter that period.
							workInOneNonStandardPeriod = 
								StandardWorkBetween(startTimeOfNonStandardPeriods.AddDays(1), time);
							d = Math.Min(w, workInOneNonStandardPeriod);
						}
						w -= d;
						// addition of an exact number of weeks, instead of d
						// by one in a loop, does dramatically
						// improve the performance.
						long weekWork = WorkInOneWeek;
						// Same week jump as in Add, going backwards; an exact multiple again keeps
						// one week for the day loop.
						if (weekWork > 0 && d >= weekWork) {
							long numWeeks = d / weekWork;
							if (d % weekWork == 0) {
								numWeeks--;
							}
							time = time.AddDays(-7 * numWeeks);
							d  -= numWeeks * weekWork;
						}
						// The MinValue check stops the loop once PreviousWorkingTime has failed.
						while(d != 0 && time != DateTime.MinValue) {
							time = PreviousWorkingTime(time);
							time = GetWorkingDayBackward(time).Remove(time, ref d);
						}
					}		
				}
				return time;
				}
			catch (Exception) {
				return DateTime.MinValue;
			}
		}

		/// <summary>
		/// Removes a subcalendar
		/// </summary>
		/// <param name="cal">Subcalendar</param>
		private void RemoveSubcalendar(WorkCalendar cal) {
			if (!IsPredefinedCalendar && _subCalendars != null) {
				// The loop breaks right after Remove, so the changed list is never enumerated
				// further.
				foreach (WeakReference w in _subCalendars) {
					if (w.Target == cal) {
						_subCalendars.Remove(w);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Sets the base calendar to the standard calendar
		/// </summary>
		private void ResetBaseCalendar() {
			BaseCalendar = Standard;
		}

		/// <summary>
		/// Remove the modified working day for the given day of week
		/// </summary>
		/// <param name="dow">Day of week</param>
		public void ResetToDefault(DayOfWeek dow) {
			AssertNotReadOnly();
			if (!IsDefaultWorkingDay(dow)) {
				if (IsBaseCalendar) {
					// A base calendar has no base to fall back to, so the default day is rebuilt
					// and marked standard; a derived one clears its entry to inherit again.
					_workingDays[(int) dow] = CreateDefaultWorkingDay(this, dow);
					_workingDays[(int) dow].Standard = true;
				}else{
					_workingDays[(int) dow] = null;
                }
				OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Remove the modified periods for the given interval.
		/// </summary>
		/// <param name="start">Start</param>
		/// <param name="end">End</param>
		public void ResetToDefault(DateTime start, DateTime end) {
			AssertNotReadOnly();

			// Dates only; both ends are inclusive.
			start = start.Date;
			end   = end.Date;

			if (end < start) {
				throw new ArgumentException("start after end");
			}

			// No non-standart periods
			if (Periods.Count != 0) {
				// remove non-standard periods in this interval
				Period[] periodPeriods = new Period[Periods.Count];
				Periods.CopyTo(periodPeriods, 0);
				foreach (Period p in periodPeriods) {
					if (p.Intersects(start, end)) {
						// A period that sticks out on either side is split: the parts outside
						// [start, end] are put back where the original stood, the earlier part
						// first.
						int p1 = Periods.IndexOf(p);
						Periods.Remove(p);
						if (p.StartDate < start) {
							Period p2 = (Period) p.Clone();
							p2.EndDate = start.AddDays(-1);
							Periods.Insert(p1++, p2);
						}
						if (p.EndDate > end) {
							Period p3 = (Period) p.Clone();
							p3.StartDate = end.AddDays(1);
							Periods.Insert(p1, p3);
						}
					}
				}
				// add standard periods frm base calendar in this interval
				if (_baseCalendar != null) {
					foreach (Period p in _baseCalendar.Periods) {
						if (p.Intersects(start, end)) {
							Period p4 = (Period) p.Clone();
							p4.Standard = true;
							p4.StartDate = TimeUtil.Max(p.StartDate, start);
							p4.EndDate   = TimeUtil.Min(p.EndDate, end);
							int index = Periods.Count;
							int i = 0;
							foreach (Period p5 in Periods) {
								if (p4.StartDate < p5.StartDate) {
									index = i;
									break;
								}
								i++;
							}
							Periods.Insert(index, p4);
						}
					}
				}
				OnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Check if two ArrayLists are equal
		/// </summary>
		/// <param name="a">One ArrayList</param>
		/// <param name="b">Another ArrayList</param>
		/// <returns>True when lists are equal</returns>
		private bool SamePeriods(ArrayList a, ArrayList b) {
			if (a.Count != b.Count) {
				return false;
			}
			for (int i = 0; i < a.Count; i++) {
				if (!((Period) a[i]).Equals(b[i])) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Check if two arrays of working days are equal.
		/// </summary>
		/// <param name="a">One array of working days</param>
		/// <param name="b">Another array of working days</param>
		/// <returns>True when arrays are equal</returns>
		private bool SameWorkingDays(WorkingDay[] a, WorkingDay[] b) {
			for (int i = 0; i < 7; i++) {
				// Check for nulls
				if (a[i] != null || b[i] != null) {
					if (a[i] != null && b[i] == null) {
						return false;
					}
					if (a[i] == null && b[i] != null) {
						return false;
					}
					if (!a[i].Equals(b[i])) {
						return false;
					}
				}
			}
			// Equal
			return true;
		}

		/// <summary>
		/// Sets non working day
		/// </summary>
		/// <param name="dayOfWeek">Day of week</param>
		public void SetNonWorking(DayOfWeek dayOfWeek) {
			AssertNotReadOnly();
			_workingDays[(int) dayOfWeek] = new WorkingDay(this, false, dayOfWeek);
			OnChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Sets a non working period from one date to another
		/// </summary>
		/// <param name="from">Starting date</param>
		/// <param name="to">Ending date</param>
		public void SetNonWorking(DateTime from, DateTime to) {
			AssertNotReadOnly();
			from = from.Date;
			to   = to.Date;
			Period p = new Period(this, false, from, to);
			if (Periods.Count == 0) {
				Periods.Add(p);
			}else {
				Period[] rgixPeriods = new Period[Periods.Count];
				Periods.CopyTo(rgixPeriods, 0);
				ArrayList periods = new ArrayList();
				foreach (Period p2 in rgixPeriods) {
					// A non-working neighbour that overlaps or touches the new period (one day
					// apart) is merged into it if non-standard. A standard one is trimmed around
					// it so its inherited parts stay separate.
					if (!p2.IsWorking) {
						if (p2.Intersects(p) || ((p2.EndDate.AddDays(1) == p.StartDate)|| 
							(p.EndDate.AddDays(1) == p2.StartDate))) {
							if (!p2.Standard) {
								p.StartDate = TimeUtil.Min(p2.StartDate, p.StartDate);
								p.EndDate = TimeUtil.Max(p2.EndDate, p.EndDate);
								continue;
							}
							if (p2.StartDate < p.StartDate) {
								Period p3 = (Period) p2.Clone();
								p3.EndDate = p.StartDate.AddDays(-1);
								periods.Add(p3);
							}
							if (p2.EndDate > p.EndDate) {
								Period p4 = (Period) p2.Clone();
								p4.StartDate = p.EndDate.AddDays(1);
								periods.Add(p4);
							}
							continue;
						}
						periods.Add(p2);
						continue;
					}
					// A working period that overlaps is clipped; only the parts outside the new
					// range are kept.
					if (p2.Intersects(p)) {
						if (p2.StartDate < p.StartDate) {
							Period p5 = (Period) p2.Clone();
							p5.EndDate = p.StartDate.AddDays(-1);
							periods.Add(p5);
						}
						if (p2.EndDate > p.EndDate) {
							Period p6 = (Period) p2.Clone();
							p6.StartDate = p.EndDate.AddDays(1);
							periods.Add(p6);
						}
						continue;
					}
					periods.Add(p2);
				}
				int insertIndex = 0;
				bool isSet = false;
				foreach (Period p7 in periods) {
					// The list is kept in EndDate order, so the new period goes before the first
					// one ending later.
					if (p.EndDate < p7.EndDate) {
						periods.Insert(insertIndex, p);
						isSet = true;
						break;
					}
					insertIndex++;
				}
				if (!isSet) {
					periods.Add(p);
				}
				Periods.Clear();
				foreach (Period pTemp in periods) {
					Periods.Add(pTemp);
				}
			}
			OnChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Sets the working regular working time
		/// </summary>
		/// <param name="dayOfWeek">Day of week</param>
		/// <param name="times">Working times</param>
		public void SetWorkingTimes(DayOfWeek dayOfWeek, WorkingTime[] times) {
			AssertNotReadOnly();
			// With null or empty times the day is working with WorkingDay's own default times;
			// given times are checked and cloned so the caller's array cannot change them.
			WorkingDay wd = new WorkingDay(this, true, dayOfWeek);
			if (times != null && times.Length != 0) {
				CheckWorkingTimes(times);
				wd.WorkingTimes.Clear();
				for (int i = 0; i < times.Length; i++) {
					wd.WorkingTimes.Add(times[i].Clone());
				}
			}
			_workingDays[(int) dayOfWeek] = wd;
			OnChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Sets the work times for the given interval
		/// </summary>
		/// <param name="from">Starting date</param>
		/// <param name="to">Ending date</param>
		/// <param name="times">Working times</param>
		public void SetWorkingTimes(DateTime from, DateTime to, WorkingTime[] times) {
			AssertNotReadOnly();

			from = from.Date;
			to = to.Date;

			Period p = new Period(this, true, from, to);

			if (times != null && times.Length != 0) {
				CheckWorkingTimes(times);
				p.WorkingTimes.Clear();
				foreach (WorkingTime wt in times) {
					p.WorkingTimes.Add(wt.Clone());
				}
			}

			if (Periods.Count == 0) {
				Periods.Add(p);
			}else {
				Period[] rgipPeriods = new Period[Periods.Count];
				Periods.CopyTo(rgipPeriods, 0);
				ArrayList periods = new ArrayList();
				foreach (Period p2 in rgipPeriods) {
					if (p2.IsWorking) {
						// Working neighbours that overlap or touch are merged only when
						// non-standard and with identical times; otherwise they are clipped around
						// the new period.
						if (p.Intersects(p2) || ((p2.EndDate.AddDays(1) == p.StartDate)|| (p.EndDate.AddDays(1) == p2.StartDate))) {

							// this period is non-standard and has the same working
							// times as the new period - merge them
							if (!p2.Standard && p.SameWorkingTimes(p2)) {
								p.StartDate = TimeUtil.Min(p2.StartDate, p.StartDate);
								p.EndDate = TimeUtil.Max(p2.EndDate, p.EndDate);
								continue;
							}
							if (p2.StartDate < p.StartDate) {
								Period p3 = (Period) p2.Clone();
								p3.EndDate = p.StartDate.AddDays(-1);
								periods.Add(p3);
							}
							if (p2.EndDate > p.EndDate) {
								Period p4 = (Period) p2.Clone();
								p4.StartDate = p.EndDate.AddDays(1);
								periods.Add(p4);
							}
							continue;
						}
						periods.Add(p2);
						continue;
					}
					// Non-working periods that overlap are clipped; the new working period
					// replaces the overlapping days.
					if (p2.Intersects(p)) {
						if (p2.StartDate < p.StartDate) {
							Period p5 = (Period) p2.Clone();
							p5.EndDate = p.StartDate.AddDays(-1);
							periods.Add(p5);
						}
						if (p2.EndDate > p.EndDate) {
							Period p6 = (Period) p2.Clone();
							p6.StartDate = p.EndDate.AddDays(1);
							periods.Add(p6);
						}
					}else {
						periods.Add(p2);
					}
				}
				int insertIndex = 0;

				bool isSet = false;
				foreach (Period p7 in periods) {
					if (p.EndDate < p7.EndDate) {
						periods.Insert(insertIndex, p);
						isSet = true;
						break;
					}
					insertIndex++;
				}
				if (!isSet) {
					periods.Add(p);
				}

				Periods.Clear();
				foreach (Period p3 in periods) {
					Periods.Add(p3);
				}
			}
			OnChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Check if the calendar should be serialized.
		/// </summary>
		/// <returns>true if the calendar should be serialized, otherwise
		/// returns false.</returns>
		private bool ShouldSerializeBaseCalendar() {
			// The designer writes BaseCalendar only when it differs from the Standard default used
			// by the constructors.
			return BaseCalendar != Standard;
		}

		/// <summary>
		/// Returns the amount of standard working time between two dates
		/// that cross at least one day.
		/// </summary>
		/// <remarks>Suppose the following:
		///		<code>
		///c.SetNonWorking(new DateTime(2001,4,13));
		///			
		///		</code>
		///		The following equalities will be always true:
		///		<code>
		///Assert(c.StandardWorkBetween(new DateTime(2001, 4, 12, 14, 30), new DateTime(2001, 4, 18, 10)) == new TimeSpan(30, 30, 0) );
		///	 Assert(c.StandardWorkBetween(new DateTime(2001, 4, 13, 10), new DateTime(2001, 4, 17, 10)) == new TimeSpan(24, 0, 0) );
		///	 Assert(c.StandardWorkBetween(new DateTime(2001, 4, 13, 0), new DateTime(2001, 4, 17, 10)) == new TimeSpan(24, 0, 0) );
		/// </code>
		/// </remarks>
		/// <param name="t1">First date</param>
		/// <param name="t2">Second date</param>
		/// <returns>Amount of standard working time between two dates</returns>
		private long StandardWorkBetween(DateTime t1, DateTime t2) {
			if (t1 > t2) { 
				throw new ArgumentException();
			}
			if (t1 == t2) {
				return 0;
			}
			WorkingDay d = GetWorkingDay(t1);
			DateTime d1 = t1.Date;
			DateTime d2 = t2.Date;
			DateTime d3 = d1.AddDays(1);
			// Same day, or t2 is the next midnight: a single day's schedule covers it.
			if (t1.Date == t2.Date || t2 == d3) {
				return d.WorkBetween(t1, t2);
			}
			long t =  d.WorkBetween(t1, d3);
			DateTime t0 = d3;
			// Whole weeks are added at once. Example: from Monday 00:00 to the Thursday 17 days
			// later, n = 2, giving 2 weeks of work plus the 3 remaining days counted one by one.
			int n = (t2.Date - t0.Date).Days / 7;
			t += n * WorkInOneWeek;
			t0 = t0.AddDays(n*7);
			while (t0 < d2) {
				d3 = t0.AddDays(1);
				d = GetWorkingDay(t0);
				t += d.WorkBetween(t0, d3);
				t0 = d3;
			}
			// The final partial day, up to t2.
			if (t2 > t0) {
				d = GetWorkingDay(t0);
				t += d.WorkBetween(t0, t2);
			}
			return t;
		}

		/// <summary>
		/// Overrided ToString method
		/// </summary>
		/// <returns>A string representation of the calendar</returns>
		public override string ToString() {
            if (!IsBaseCalendar) {
				return CalendarName + " based on " + BaseCalendar.CalendarName;
			}
			return CalendarName;
		}

		/// <summary>
		/// Count the amount of work between two times
		/// </summary>
		/// <param name="t1">Time</param>
		/// <param name="t2">Time</param>
		/// <returns>Time span representing work between dates</returns>
		public TimeSpan WorkBetween(DateTime t1, DateTime t2) {
			bool reverse = false;
			// Arguments are swapped so the loop always runs forward; the sign is restored on
			// return.
			if (t2 < t1) {
				DateTime tmpDate = t1;
				t1 = t2;
				t2 = tmpDate;
				reverse = true;
			}
			if (t1 == t2) {
				return TimeSpan.Zero;
			}

			long result;
			if (t1.Date == t2.Date) {
				// dates are the same
				CalendarPeriod p = GetCalendarPeriod(t1.Date);
				if (!p.IsWorking) {
					return TimeSpan.Zero;
				}
				long w = p.WorkBetweenHours(t1, t2);
				return TimeSpan.FromTicks(reverse ? -w : w);
			}

			// Time from different dates
			result = 0L;
			// The ends are clamped to working moments; if they cross, no work lies between them.
			t1 = NextWorkingTime(t1);
			t2 = PreviousWorkingTime(t2);
			if (t1 >= t2) {
				return TimeSpan.Zero;
			}

			while (true) {
				Period p = NextPeriod(t1);
				if (p == null) {
					result += StandardWorkBetween(t1, t2);
					break;
				}
				// A period lying wholly after t2, or no period at all, leaves only standard time
				// to count.
				if (t2.Date < p.StartDate) {
					// t2 is before p
					result += StandardWorkBetween(t1, t2);
					break;
				}
				if (t1 < p.StartDate) {
					result += StandardWorkBetween(t1, p.StartDate);
					t1 = p.StartDate;
				}

				if (t2.Date <= p.EndDate) {
					result += p.WorkBetween(t1, t2);
					break;
				}
				// The whole period is counted up to the midnight after its last day, then the loop
				// continues after it.
				result += p.WorkBetween(t1, p.EndDate.AddDays(1));
				t1 = p.EndDate.AddDays(1);
			}
			return TimeSpan.FromTicks(reverse ? -result : result);
		}

		/// <summary>
		/// Gets base calendar
		/// </summary>
		[
         Category("Data"),
         TypeConverter(
            ("Opus.BusinessDomain.CalendarioDeTrabajo.BaseCalendarReferenceConverter")),
         Description("The base calendar from which this calendar inherits its description"),
        ]
		public WorkCalendar BaseCalendar {
			get {return _baseCalendar;}
			set {
				AssertNotReadOnly();
				// new base calendar
				if (value != null && value == this) {
					throw new ArgumentException("The base calendar cannot be this calendar");
				}

				if (value != null && !value.IsBaseCalendar) {
					if (!value._initializing){
						throw new ArgumentException("The calendar is not a base calendar");
					}else{
						value.BaseCalendar=null;
					}
				}			

				if (value != BaseCalendar) {
					// Becoming derived: the children are moved to Standard, because only base
					// calendars may act as bases, so the hierarchy stays one level deep.
					if (IsBaseCalendar) {
						// clear subcalendars
						if (_subCalendars != null){
							WeakReference[] subCalendarsArray= (WeakReference[]) _subCalendars.ToArray(typeof(WeakReference));
							_subCalendars.Clear();

							foreach (WeakReference wr in subCalendarsArray){
								WorkCalendar cal= (WorkCalendar)wr.Target;
								if (cal != null){
									cal.BaseCalendar=Standard;
								}
							}
						}

						for (int i = 0; i < 7; i++) {
							// Days matching the new base are cleared so they inherit; the rest
							// stay as non-standard overrides. Existing periods become the
							// calendar's own before the new base's periods are merged in.
							if (_workingDays[i].Equals(value._workingDays[i])) {
								// From now the value is the same as the base calendar
								_workingDays[i] = null;
							} else {
								// Mark as non-standard - i.e. from now this is the
								// default behavoiur
								if (IsStandard((DayOfWeek) i)) {
									_workingDays[i] = null;
								} else {
									_workingDays[i].Standard = false;
								}
							}
						}
						foreach (Period p in _periods) {
							p.Standard = false;
						}
						_baseCalendar = value;
						_baseCalendar.AddSubcalendar(this);
						InheritBasePeriods();
					} else {
						_baseCalendar.RemoveSubcalendar(this);
						// Becoming a base: inherited days are given concrete defaults and the
						// inherited periods are dropped, because no base is left to supply them.
						if (value == null) {
							for (int i = 0; i < 7; i++) {
								if (_workingDays[i] == null) {
									_workingDays[i] = CreateDefaultWorkingDay(this, 
										(DayOfWeek) i);
								}
								_workingDays[i].Standard = true;
							}
							Period[] p = new Period[_periods.Count];
							_periods.CopyTo(p);
							foreach (Period tp in p) {
								if (tp.Standard) {
									_periods.Remove(tp);
								}
							}
							_baseCalendar = null;
						} else {
							_baseCalendar = value;
							_baseCalendar.AddSubcalendar(this);
							InheritBasePeriods();
						}
					}
					OnChanged(EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Gets calendar name
		/// </summary>
		[
			Category("Data"),
			Description("The name of the calendar"),
		DefaultValue("Default")
		]
		public string CalendarName {
			// A null name reads as the empty string.
			get {return (_name != null) ? _name : string.Empty;}
			set {
				AssertNotReadOnly();
				if (_name != value) {
					_name = value;
					OnCalendarNameChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Is base calendar
		/// </summary>
		[Browsable(false)]
		public bool IsBaseCalendar {get {return _baseCalendar == null;}}

		/// <summary>
		/// Is predefined calendar
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsPredefinedCalendar {
			// Identity checks against the static instances; these three refuse changes and event
			// handlers.
			get {return (this == Standard || this == TwentyFourHours || this == NightShift);}
		}
 
		/// <summary>
		/// Gets the periods collection
		/// </summary>
		private IList Periods {
			get {return _periods;}
		}

		/// <summary>
		/// Gets the work per one work week
		/// </summary>
		private long WorkInOneWeek {
			get {
				long result = 0;
				for (int i = 0; i < 7; i++) {
					// The sum over all seven weekdays, inheriting where needed. A calendar with no
					// working day gives 0, which turns off the week jump in Add and Remove.
					result += GetWorkingDay((DayOfWeek)i).WorkInOneDay;
				}
				return result;
			}
		}
	}
}
