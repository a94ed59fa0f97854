/*
 * Builds one row of a schedule chart from a bound data item and the chart, by calling paired
 * static Get helpers in a fixed sequence inside the private constructor and storing each result in
 * a private field. Several helpers take an earlier result as their default: start feeds planned
 * and advance start, work feeds planned and advance work, completed work feeds its planned and
 * advance forms, and interruptions feed planned interruptions. The Enabled flags are read first
 * and then passed to the collection readers they steer. Some pens and brushes also take the row
 * index. Static Set, Add and Remove helpers and matching instance members take values to write
 * back, GetValue reads a named property by reflection, and a static constructor captures the
 * culture's list separator once.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Opus.Gantt
{
	/// <summary>
	/// Row model for one task in the schedule chart. The constructor reads every value once from
	/// the data item and the chart, in an order where later defaults depend on earlier values.
	/// </summary>
	internal class Task
	{
		/// <summary>
		/// The chart this row belongs to. Each helper the constructor calls receives the chart
		/// along with either the data item or the row index.
		/// </summary>
		private GanttChartView ganttChartView;
		/// <summary>
		/// The bound item for this row. The constructor passes its parameter, not this field, to
		/// the helpers; both hold the same reference because this field is assigned before any
		/// helper runs.
		/// </summary>
		private object dataObject;
		/// <summary>
		/// This field and the next two are filled by lookups that take the chart and the row index
		/// but no data object, so their values cannot depend on the item's own properties.
		/// </summary>
		private bool isParent;
		private int indentLevel;
		private bool isExpanded;
		private string toolTip;
		private bool isVisible;
		private DateTime start;
		private DateTime plannedStart;
		private double work;
		private double plannedWork;
		/// <summary>
		/// Derived in the constructor from the work field rather than read from the data item. For
		/// example, with work 2.5, Math.Abs(2.5 - 0) is 2.5, which is not below double.Epsilon, so
		/// the flag is false; with work 0.0 it is true.
		/// </summary>
		private bool isMilestone;
		private double completedWork;
		private double plannedCompletedWork;
		/// <summary>
		/// Built by GetResources from the data item, shaped by the two resources flags stored
		/// further down.
		/// </summary>
		private ResourceCollection resources;
		private string barText;
		private string leftText;
		private string topText;
		private string bottomText;
		/// <summary>
		/// Built by GetPredecessors from the data item, shaped by three of the four predecessor
		/// flags stored further down.
		/// </summary>
		private PredecessorCollection predecessors;
		private int ganttImageIndex;
		private MarkerCollection markers;
		/// <summary>
		/// The actual interruptions, read before the planned ones because the planned read takes
		/// this collection as its default.
		/// </summary>
		private InterruptionCollection interruptions;
		private InterruptionCollection plannedInterruptions;
		/// <summary>
		/// Each pen, brush and font from here to criticalRemainingsTextFont is read by its own
		/// helper. Of these, only pen, plannedPen, workBrush and plannedWorkBrush are read with the
		/// row index as an extra argument.
		/// </summary>
		private Pen parentPen;
		private Pen pen;
		private Pen plannedPen;
		private Pen interruptionPen;
		private Pen plannedInterruptionPen;
		private Brush parentWorkBrush;
		private Brush workBrush;
		private Brush plannedWorkBrush;
		private Brush interruptionBrush;
		private Brush plannedInterruptionBrush;
		private Brush completedWorkBrush;
		private Brush plannedCompletedWorkBrush;
		private Brush assignmentsBrush;
		private Font assignmentsFont;
		private Brush barTextsBrush;
		private Font barTextsFont;
		private Brush leftTextsBrush;
		private Font leftTextsFont;
		private Brush topTextsBrush;
		private Font topTextsFont;
		private Brush bottomTextsBrush;
		private Font bottomTextsFont;
		private Brush criticalRemainingsTextBrush;
		private Font criticalRemainingsTextFont;
		/// <summary>
		/// The first value the constructor reads, before Index is assigned. GetSlack takes only the
		/// data item and chart, so it does not depend on anything read earlier; SetSlack and the
		/// Slack setter are its write side.
		/// </summary>
		private double slack;
		private int lc;
		/// <summary>
		/// Each of these three advance values takes a default from its actual counterpart:
		/// advanceStart from Start, advanceWork from Work, and advanceCompletedWork from the
		/// completedWork field.
		/// </summary>
		private DateTime advanceStart;
		private double advanceWork;
		private double advanceCompletedWork;
		/// <summary>
		/// Of the three advance drawing objects, advancePen and advanceWorkBrush are read with the
		/// row index, and advanceCompletedWorkBrush is read without it.
		/// </summary>
		private Brush advanceWorkBrush;
		private Pen advancePen;
		private Brush advanceCompletedWorkBrush;
		/// <summary>
		/// Nine flags, each read from the data item and chart just before the collection reader it
		/// steers. Resources use two, predecessors four, and markers, interruptions and planned
		/// interruptions one each.
		/// </summary>
		private bool resourcesIEnumerableEnabled;
		private bool resourcesStringEnabled;
		private bool predecessorsIEnumerableEnabled;
		private bool predecessorsCollectionEnabled;
		private bool predecessorsDictionaryEnabled;
		private bool predecessorsStringEnabled;
		private bool markersDictionaryEnabled;
		private bool interruptionsDictionaryEnabled;
		private bool plannedInterruptionsDictionaryEnabled;
		/// <summary>
		/// Assigned once in the static constructor and readonly afterwards. It holds the first
		/// character of the culture's list separator, or ',' when that separator has no characters.
		/// </summary>
		private static readonly char listSeparatorChar;
		/// <summary>
		/// Also assigned once in the static constructor. It is the culture's whole separator with
		/// one trailing space, even when the separator is longer than one character.
		/// </summary>
		private static readonly string listSeparatorString;

		/// <summary>
		/// Private: instances are meant to be made through the static factory methods below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Task(GanttChartView ganttChartView, object dataObject, int index)
		{
			this.ganttChartView = ganttChartView;
			this.dataObject = dataObject;
			// Slack is read from this task's data item.
			slack = Task.GetSlack(dataObject, ganttChartView);
			lc = 0;
			// Index is set before the parent, indent and expanded lookups because those three read
			// by row index and not from the data item.
			Index = index;
			isParent = Task.GetIsParent(ganttChartView, index);
			indentLevel = Task.GetIndentLevel(ganttChartView, index);
			isExpanded = Task.GetIsExpanded(ganttChartView, index);
			// Tooltip and visibility take no earlier result as an argument, so their place in the
			// sequence is not tied to the values read before them.
			toolTip = Task.GetToolTip(dataObject, ganttChartView);
			isVisible = Task.GetIsVisible(dataObject, ganttChartView);
			start = Task.GetStart(dataObject, ganttChartView);
			// The planned start is read with Start passed in as its default, so this line has to
			// stay after the start has been read.
			plannedStart = Task.GetPlannedStart(dataObject, ganttChartView, Start);
			work = Task.GetWork(dataObject, ganttChartView);
			// Planned work is read with the actual work passed in as its default, so Work must be
			// read before PlannedWork; the same holds for the other planned and advance values.
			plannedWork = Task.GetPlannedWork(dataObject, ganttChartView, Work);
			// A task counts as a milestone only when its work is exactly zero: the difference has
			// to fall below double.Epsilon, the smallest positive double, so 0.0001 of work still
			// draws as a normal bar.
			isMilestone = Math.Abs(work - 0) < double.Epsilon;
			// Read after the milestone test, which uses only work; completed work plays no part in
			// deciding whether the task is a milestone.
			completedWork = Task.GetCompletedWork(dataObject, ganttChartView);
			// Planned completed work takes the completed work just read as its default, so the
			// completed work must be read first.
			plannedCompletedWork = Task.GetPlannedCompletedWork(dataObject, ganttChartView, completedWork);
			// Both resources flags are kept in fields and are also passed to GetResources as
			// separate arguments.
			resourcesIEnumerableEnabled = Task.GetResourcesIEnumerableEnabled(dataObject, ganttChartView);
			resourcesStringEnabled = Task.GetResourcesStringEnabled(dataObject, ganttChartView);
			// The two flags read just above choose how resources are read, so they must be set
			// before this call.
			resources = Task.GetResources(dataObject, ganttChartView, resourcesIEnumerableEnabled, resourcesStringEnabled);
			// The four label texts take no default from earlier values and are read independently
			// of one another.
			barText = Task.GetBarText(dataObject, ganttChartView);
			leftText = Task.GetLeftText(dataObject, ganttChartView);
			topText = Task.GetTopText(dataObject, ganttChartView);
			bottomText = Task.GetBottomText(dataObject, ganttChartView);
			// All four predecessor flags are read before the predecessor collection. The order
			// among these four reads does not feed into any argument.
			predecessorsIEnumerableEnabled = Task.GetPredecessorsIEnumerableEnabled(dataObject, ganttChartView);
			predecessorsDictionaryEnabled = Task.GetPredecessorsDictionaryEnabled(dataObject, ganttChartView);
			predecessorsCollectionEnabled = Task.GetPredecessorsCollectionEnabled(dataObject, ganttChartView);
			predecessorsStringEnabled = Task.GetPredecessorsStringEnabled(dataObject, ganttChartView);
			// The dictionary, enumerable and string flags must be read before this call. The
			// collection flag is read as well, but it is not passed to this call.
			predecessors = Task.GetPredecessors(dataObject, ganttChartView, predecessorsDictionaryEnabled, predecessorsIEnumerableEnabled, predecessorsStringEnabled);
			// The image index is read between predecessors and markers but does not depend on
			// either.
			ganttImageIndex = Task.GetGanttImageIndex(dataObject, ganttChartView);
			// The markers flag is read right before GetMarkers, which is its only consumer in this
			// constructor.
			markersDictionaryEnabled = Task.GetMarkersDictionaryEnabled(dataObject, ganttChartView);
			markers = Task.GetMarkers(dataObject, ganttChartView, markersDictionaryEnabled);
			// Same pattern as markers: the flag comes first, then the collection it steers. The
			// resulting collection is reused as the default for the planned interruptions below.
			interruptionsDictionaryEnabled = Task.GetInterruptionsDictionaryEnabled(dataObject, ganttChartView);
			interruptions = Task.GetInterruptions(dataObject, ganttChartView, interruptionsDictionaryEnabled);
			plannedInterruptionsDictionaryEnabled = Task.GetPlannedInterruptionsDictionaryEnabled(dataObject, ganttChartView);
			// Planned interruptions are read with the actual interruptions as their default, so
			// the interruptions must be read first.
			plannedInterruptions = Task.GetPlannedInterruptions(dataObject, ganttChartView, plannedInterruptionsDictionaryEnabled, interruptions);
			// The parent pen and, later, the parent work brush are read unconditionally, whatever
			// isParent holds; choosing between the parent and normal styles is not done here.
			parentPen = Task.GetParentPen(dataObject, ganttChartView);
			pen = Task.GetPen(dataObject, ganttChartView);
			// This reassigns pen right after the overload without an index set it, so the
			// index-based pen is the one the task keeps.
			pen = Task.GetPen(dataObject, ganttChartView, Index);
			// Like the pen that is kept, the planned pen receives Index, so Index must already be
			// assigned when this line runs, which the assignment near the top of the constructor
			// ensures.
			plannedPen = Task.GetPlannedPen(dataObject, ganttChartView, Index);
			interruptionPen = Task.GetInterruptionPen(dataObject, ganttChartView);
			plannedInterruptionPen = Task.GetPlannedInterruptionPen(dataObject, ganttChartView);
			parentWorkBrush = Task.GetParentWorkBrush(dataObject, ganttChartView);
			// workBrush and plannedWorkBrush pass Index. The interruption, completed and parent
			// brushes around them are read with only the data item and chart.
			workBrush = Task.GetWorkBrush(dataObject, ganttChartView, Index);
			plannedWorkBrush = Task.GetPlannedWorkBrush(dataObject, ganttChartView, Index);
			interruptionBrush = Task.GetInterruptionBrush(dataObject, ganttChartView);
			plannedInterruptionBrush = Task.GetPlannedInterruptionBrush(dataObject, ganttChartView);
			completedWorkBrush = Task.GetCompletedWorkBrush(dataObject, ganttChartView);
			plannedCompletedWorkBrush = Task.GetPlannedCompletedWorkBrush(dataObject, ganttChartView);
			// From here through the critical remainings pair, each text style is a brush and a
			// font read side by side by separate helpers, and none of them takes an earlier value.
			assignmentsBrush = Task.GetAssignmentsBrush(dataObject, ganttChartView);
			assignmentsFont = Task.GetAssignmentsFont(dataObject, ganttChartView);
			barTextsBrush = Task.GetBarTextsBrush(dataObject, ganttChartView);
			barTextsFont = Task.GetBarTextsFont(dataObject, ganttChartView);
			leftTextsBrush = Task.GetLeftTextsBrush(dataObject, ganttChartView);
			leftTextsFont = Task.GetLeftTextsFont(dataObject, ganttChartView);
			topTextsBrush = Task.GetTopTextsBrush(dataObject, ganttChartView);
			topTextsFont = Task.GetTopTextsFont(dataObject, ganttChartView);
			bottomTextsBrush = Task.GetBottomTextsBrush(dataObject, ganttChartView);
			bottomTextsFont = Task.GetBottomTextsFont(dataObject, ganttChartView);
			criticalRemainingsTextBrush = Task.GetCriticalRemainingsTextBrush(dataObject, ganttChartView);
			criticalRemainingsTextFont = Task.GetCriticalRemainingsTextFont(dataObject, ganttChartView);
			// The advance start, work and completed work take the actual start, work and completed
			// work as their defaults, so these reads must come after those values.
			advanceStart = Task.GetAdvanceStart(dataObject, ganttChartView, Start);
			advanceWork = Task.GetAdvanceWork(dataObject, ganttChartView, Work);
			advanceCompletedWork = Task.GetAdvanceCompletedWork(dataObject, ganttChartView, completedWork);
			// The three advance drawing objects come last. advancePen and advanceWorkBrush get
			// Index, as pen and workBrush do, while advanceCompletedWorkBrush gets only the data
			// item and chart.
			advanceCompletedWorkBrush = Task.GetAdvanceCompletedWorkBrush(dataObject, ganttChartView);
			advancePen = Task.GetAdvancePen(dataObject, ganttChartView, Index);
			advanceWorkBrush = Task.GetAdvanceWorkBrush(dataObject, ganttChartView, Index);
		}

		/// <summary>
		/// Each factory takes the chart and a row index. The private constructor also needs the
		/// data item, and GetDataItem has the same chart-and-index signature.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Task Create(GanttChartView ganttChartView, int index)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Task CreateDependency(GanttChartView ganttChartView, int index)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Task CreateWork(GanttChartView ganttChartView, int index)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataItem(GanttChartView ganttChartView, int index)
			=> null;

		/// <summary>
		/// These three helpers take a rowIndex and no data object. They are the only readers the
		/// constructor calls with the row index in place of the item.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool GetIsParent(GanttChartView ganttChartView, int rowIndex)
			=> true;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetIndentLevel(GanttChartView ganttChartView, int rowIndex)
			=> 0;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool GetIsExpanded(GanttChartView ganttChartView, int rowIndex)
			=> true;

		/// <summary>
		/// GetPropertyType and IsPropertyType both take the item, a property name and
		/// gridRowDefaultType; IsPropertyType adds the Type to compare against and returns a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetPropertyType(object data, string propertyName, Type gridRowDefaultType)
			=> null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsPropertyType(object data, string propertyName, Type gridRowDefaultType, Type type)
			=> true;

		/// <summary>
		/// With a non-null data item, the named public property is read by reflection and cast to
		/// T; with null data, defaultValue is returned, and that is the only case that uses it. The
		/// cast unboxes value types, so reading an int property as GetValue&lt;double&gt; throws
		/// InvalidCastException. A null property value throws NullReferenceException for a
		/// value-type T but yields null for a reference T. A name with no matching public property
		/// makes GetProperty return null, and the chained GetValue then throws
		/// NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static T GetValue<T>(object data, string propertyName, T defaultValue)
			=> data != null ? (T)data.GetType().GetProperty(propertyName).GetValue(data, null) : defaultValue;

		/// <summary>
		/// Takes the same data-and-property-name pair as GetValue, plus the value to write.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetValue<T>(object data, string propertyName, T value)
		{
		}

		/// <summary>
		/// The single-type-argument Add and Remove pair each take one value of type V.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddValue<V>(object data, string propertyName, V value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveValue<V>(object data, string propertyName, V value)
		{
		}

		/// <summary>
		/// The two-type-argument Add takes a key and a value, while its matching Remove takes only
		/// the key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddValue<K, V>(object data, string propertyName, K key, V value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveValue<K, V>(object data, string propertyName, K key)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetToolTip(object data, GanttChartView ganttChartView)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool GetIsVisible(object data, GanttChartView ganttChartView)
			=> true;

		/// <summary>
		/// GetStart pairs with SetStart, and the work, completed work and slack readers have
		/// matching setters as well. The planned readers have no setter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static DateTime GetStart(object data, GanttChartView ganttChartView)
			=> default(DateTime);

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetStart(object data, GanttChartView ganttChartView, DateTime value)
		{
		}

		/// <summary>
		/// Takes the start that was already read as defaultStart. GetPlannedWork,
		/// GetPlannedCompletedWork and the three advance readers use the same default-parameter
		/// shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static DateTime GetPlannedStart(object data, GanttChartView ganttChartView, DateTime defaultStart)
			=> default(DateTime);

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double GetWork(object data, GanttChartView ganttChartView)
			=> 0;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetWork(object data, GanttChartView ganttChartView, double value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double GetPlannedWork(object data, GanttChartView ganttChartView, double defaultWork)
			=> 0;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double GetCompletedWork(object data, GanttChartView ganttChartView)
			=> 0;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetCompletedWork(object data, GanttChartView ganttChartView, double value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double GetPlannedCompletedWork(object data, GanttChartView ganttChartView, double defaultCompletedWork)
			=> 0;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool GetResourcesIEnumerableEnabled(object data, GanttChartView ganttChartView)
			=> true;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool GetResourcesStringEnabled(object data, GanttChartView ganttChartView)
			=> true;

		/// <summary>
		/// Receives the two resources flags as separate bools. The neighbouring helpers take either
		/// a single resource name (AddResource, RemoveResource) or a whole collection
		/// (SetResources).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ResourceCollection GetResources(object data, GanttChartView ganttChartView, bool resourcesIEnumerableEnabled, bool resourcesStringEnabled)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddResource(object data, GanttChartView ganttChartView, string resource)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RemoveResource(object data, GanttChartView ganttChartView, string resource)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetResources(object data, GanttChartView ganttChartView, ResourceCollection resources)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetBarText(object data, GanttChartView ganttChartView)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetLeftText(object data, GanttChartView ganttChartView)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetTopText(object data, GanttChartView ganttChartView)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetBottomText(object data, GanttChartView ganttChartView)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool GetPredecessorsIEnumerableEnabled(object data, GanttChartView ganttChartView)
			=> true;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool GetPredecessorsDictionaryEnabled(object data, GanttChartView ganttChartView)
			=> true;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool GetPredecessorsCollectionEnabled(object data, GanttChartView ganttChartView)
			=> true;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool GetPredecessorsStringEnabled(object data, GanttChartView ganttChartView)
			=> true;

		/// <summary>
		/// The arguments come in the order dictionary, enumerable, string, which differs from the
		/// order the constructor reads the flags in. Swapping two of these bools still compiles
		/// without error, so check the call when editing either side.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PredecessorCollection GetPredecessors(object data, GanttChartView ganttChartView, bool predecessorsDictionaryEnabled, bool predecessorsIEnumerableEnabled, bool predecessorsStringEnabled)
		{
			return null;
		}

		/// <summary>
		/// This overload takes only the predecessor index, and the later overload adds a
		/// DependencyType. The Collection-named helpers likewise carry no DependencyType, while
		/// SetPredecessorInDictionary does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddPredecessor(object data, GanttChartView ganttChartView, int index)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RemovePredecessorFromCollection(object data, GanttChartView ganttChartView, int index)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetPredecessorInCollection(object data, GanttChartView ganttChartView, int index, int newIndex)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddPredecessor(object data, GanttChartView ganttChartView, int index, DependencyType dependencyType)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RemovePredecessorFromDictionary(object data, GanttChartView ganttChartView, int index)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetPredecessorInDictionary(object data, GanttChartView ganttChartView, int index, int newIndex, DependencyType dependencyType)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetPredecessors(object data, GanttChartView ganttChartView, PredecessorCollection predecessors)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int GetGanttImageIndex(object data, GanttChartView ganttChartView)
			=> 0;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool GetMarkersDictionaryEnabled(object data, GanttChartView ganttChartView)
			=> true;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static MarkerCollection GetMarkers(object data, GanttChartView ganttChartView, bool markersDictionaryEnabled)
		{
			return null;
		}

		/// <summary>
		/// A marker is added with a position and an image index but removed by its position alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddMarker(object data, GanttChartView ganttChartView, double position, int markerImageIndex)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RemoveMarker(object data, GanttChartView ganttChartView, double position)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool GetInterruptionsDictionaryEnabled(object data, GanttChartView ganttChartView)
			=> true;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static InterruptionCollection GetInterruptions(object data, GanttChartView ganttChartView, bool interruptionsDictionaryEnabled)
		{
			return null;
		}

		/// <summary>
		/// An interruption is added with a position and a duration but removed by its position
		/// alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddInterruption(object data, GanttChartView ganttChartView, double position, double duration)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RemoveInterruption(object data, GanttChartView ganttChartView, double position)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool GetPlannedInterruptionsDictionaryEnabled(object data, GanttChartView ganttChartView)
			=> true;

		/// <summary>
		/// Besides the flag, this receives the actual interruptions collection as
		/// defaultInterruptions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static InterruptionCollection GetPlannedInterruptions(object data, GanttChartView ganttChartView, bool plannedInterruptionsDictionaryEnabled, InterruptionCollection defaultInterruptions)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Pen GetParentPen(object data, GanttChartView ganttChartView)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Pen GetPen(object data, GanttChartView ganttChartView)
		{
			return null;
		}

		/// <summary>
		/// This is the index-taking overload, the one whose result the constructor keeps in the pen
		/// field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Pen GetPen(object data, GanttChartView ganttChartView, int index)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Pen GetPlannedPen(object data, GanttChartView ganttChartView, int index)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Pen GetInterruptionPen(object data, GanttChartView ganttChartView)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Pen GetPlannedInterruptionPen(object data, GanttChartView ganttChartView)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetParentWorkBrush(object data, GanttChartView ganttChartView)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetWorkBrush(object data, GanttChartView ganttChartView, int index)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetPlannedWorkBrush(object data, GanttChartView ganttChartView, int index)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetInterruptionBrush(object data, GanttChartView ganttChartView)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetPlannedInterruptionBrush(object data, GanttChartView ganttChartView)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetCompletedWorkBrush(object data, GanttChartView ganttChartView)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetPlannedCompletedWorkBrush(object data, GanttChartView ganttChartView)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetAssignmentsBrush(object data, GanttChartView ganttChartView)
			=> null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Font GetAssignmentsFont(object data, GanttChartView ganttChartView)
			=> null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetBarTextsBrush(object data, GanttChartView ganttChartView)
			=> null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Font GetBarTextsFont(object data, GanttChartView ganttChartView)
			=> null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetLeftTextsBrush(object data, GanttChartView ganttChartView)
			=> null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Font GetLeftTextsFont(object data, GanttChartView ganttChartView)
			=> null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetTopTextsBrush(object data, GanttChartView ganttChartView)
			=> null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Font GetTopTextsFont(object data, GanttChartView ganttChartView)
			=> null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetBottomTextsBrush(object data, GanttChartView ganttChartView)
			=> null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Font GetBottomTextsFont(object data, GanttChartView ganttChartView)
			=> null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetCriticalRemainingsTextBrush(object data, GanttChartView ganttChartView)
			=> null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Font GetCriticalRemainingsTextFont(object data, GanttChartView ganttChartView)
			=> null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double GetSlack(object data, GanttChartView ganttChartView)
			=> 0;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetSlack(object data, GanttChartView ganttChartView, double value)
		{
		}

		/// <summary>
		/// The advance readers mirror the planned ones: each receives the actual value as its
		/// default parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static DateTime GetAdvanceStart(object data, GanttChartView ganttChartView, DateTime defaultStart)
			=> default(DateTime);

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double GetAdvanceWork(object data, GanttChartView ganttChartView, double defaultWork)
			=> 0;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double GetAdvanceCompletedWork(object data, GanttChartView ganttChartView, double defaultCompletedWork)
			=> 0;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Pen GetAdvancePen(object data, GanttChartView ganttChartView, int index)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetAdvanceWorkBrush(object data, GanttChartView ganttChartView, int index)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Brush GetAdvanceCompletedWorkBrush(object data, GanttChartView ganttChartView)
			=> null;

		/// <summary>
		/// The getters below do not return the fields the constructor fills. Each one gives back a
		/// fixed value: null, zero, true or the default DateTime.
		/// </summary>
		internal GanttChartView GanttChartView
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal object Data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal bool IsParent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => true;
		}

		internal int IndentLevel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => 0;
		}

		internal bool IsExpanded
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => true;
		}

		internal string ToolTip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal bool IsVisible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => true;
		}

		/// <summary>
		/// Start, Work, CompletedWork, Slack and Index are the properties with setters. The static
		/// SetStart, SetWork, SetCompletedWork and SetSlack helpers mirror the first four, and
		/// Index has no static counterpart.
		/// </summary>
		internal DateTime Start
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => default(DateTime);

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		internal DateTime PlannedStart
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => default(DateTime);
		}

		internal double Work
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => 0;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		internal double PlannedWork
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => 0;
		}

		/// <summary>
		/// Returns true whatever the constructor computed from work, so every task reads as a
		/// milestone through this property.
		/// </summary>
		internal bool IsMilestone
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => true;
		}

		internal double CompletedWork
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => 0;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		internal double PlannedCompletedWork
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => 0;
		}

		internal ResourceCollection Resources
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		/// <summary>
		/// Instance counterpart of the static resource helpers. It takes only the resource name,
		/// not the data item or the chart.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AddResource(string resource)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RemoveResource(string resource)
		{
		}

		internal string BarText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal string LeftText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal string TopText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal string BottomText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal PredecessorCollection Predecessors
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		/// <summary>
		/// Unlike the static overloads, the instance AddPredecessor always requires a
		/// DependencyType.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AddPredecessor(int index, DependencyType dependencyType)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RemovePredecessor(int index)
		{
		}

		/// <summary>
		/// Takes an index and a newIndex with no DependencyType, the same shape as
		/// SetPredecessorInCollection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetPredecessor(int index, int newIndex)
		{
		}

		internal int GanttImageIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => 0;
		}

		internal MarkerCollection Markers
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		/// <summary>
		/// Takes a position and an image index, the same pair as the static AddMarker.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetMarker(double position, int markerImageIndex)
		{
		}

		internal InterruptionCollection Interruptions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		/// <summary>
		/// Takes a position and a duration, the same pair as the static AddInterruption.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetInterruption(double position, double duration)
		{
		}

		internal InterruptionCollection PlannedInterruptions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Pen ParentPen
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Pen Pen
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Pen PlannedPen
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Pen InterruptionPen
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Pen PlannedInterruptionPen
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Brush ParentWorkBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Brush WorkBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Brush PlannedWorkBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Brush InterruptionBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Brush PlannedInterruptionBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Brush CompletedWorkBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Brush PlannedCompletedWorkBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Brush AssignmentsBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Font AssignmentsFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Brush BarTextsBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Font BarTextsFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Brush LeftTextsBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Font LeftTextsFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Brush TopTextsBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Font TopTextsFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Brush BottomTextsBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Font BottomTextsFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Brush CriticalRemainingsTextBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Font CriticalRemainingsTextFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal double Slack
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => 0;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// The constructor assigns this property before any index-keyed lookup, and it is the only
		/// property the constructor writes; every other value goes straight into a field.
		/// </summary>
		internal int Index
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => 0;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		internal DateTime AdvanceStart
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => default(DateTime);
		}

		internal double AdvanceWork
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => 0;
		}

		internal double AdvanceCompletedWork
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => 0;
		}

		internal Brush AdvanceWorkBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Pen AdvancePen
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		internal Brush AdvanceCompletedWorkBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		/// <summary>
		/// Returns null, not the stored separator string.
		/// </summary>
		internal static string ListSeparator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetInitials(string value)
		{
			return null;
		}

		/// <summary>
		/// Both separators come from the culture of the thread that first touches this type, and
		/// they stay fixed for the life of the process after that.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Task()
		{
			// The culture's list separator can be an empty string, so the first character is read
			// only when the length is above zero; otherwise ',' is used. With a "; " separator the
			// char is ';'.
			listSeparatorChar = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator.Length > 0 ? Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator[0] : ',';
			// The full separator plus one space, so a list joins as "a; b" under a "; " separator.
			listSeparatorString = $"{Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator} ";
		}
	}
}
