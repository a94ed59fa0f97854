/*
 * Defines the Gantt chart user control. It pairs a task tree with a chart made of a header, an
 * area and scroll bars inside a split container, and holds the state for drawing, dragging,
 * printing and data binding. The class is hidden from the toolbox, uses ParentControlDesigner so
 * it can host child controls at design time, and names DataBindingComplete as the event the
 * designer wires on double-click. The working logic here maps chart points to hit results and hour
 * offsets to dates, and exposes the bound data. It also finds critical rows:
 * GetCriticalTaskRowOids filters the programmed rows, then Holgura walks successor links
 * recursively with a shared memo, measuring each gap through HorasEntre, which switches between
 * Schedule working hours and calendar hours. PropertyChanged keeps its subscribers in a private
 * delegate field instead of a compiler-generated one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Opus.Gantt.JalreRex;

namespace Opus.Gantt
{
    /// <summary>
    /// GanttChartView is a composite control that contains a tree grid on lhe left hand side that lists tasks along with other relevant task related data. 
    /// The righthand side contains a graphical view of the tasks in tabular format that is similar to a Ms Project view of tasks in a Gantt Chart format.
    /// </summary>

    [ToolboxItem(false)]
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    [DefaultEvent("DataBindingComplete")]
    public partial class GanttChartView : UserControl, INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// Formatter delegates for the major and minor header scale dates and for critical
        /// remaining values; the public properties of the same names describe them as applied only
        /// when not null.
        /// </summary>
        private DateTimeFormatDelegate majorScaleDateFormatDelegate;
        private DateTimeFormatDelegate minorScaleDateFormatDelegate;
        private DoubleFormatDelegate criticalRemainingsFormatDelegate;

        public bool expandiendo;

        /// <summary>
        /// Private delegate fields for events, combined and split with += and -= by custom add and
        /// remove accessors, in the same way PropertyChanged uses propertyChangedHandler.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandler;
        private EventHandler dataChangedHandler;
        private EventHandler scaleChangedHandler;
        private EventHandler startChangedHandler;
        private EventHandler workChangedHandler;
        private EventHandler completedWorkChangedHandler;
        private EventHandler rectangleChangedHandler;
        private EventHandler markerChangedHandler;
        private EventHandler dependencyChangedHandler;
        private EventHandler interruptionChangedHandler;
        private EventHandler assignmentChangedHandler;
        private EventHandler treeChangedHandler;
        private EventHandler selectionChangedHandler;
        private EventHandler expandedChangedHandler;
        private EventHandler visibilityChangedHandler;
        private EventHandler resourceChangedHandler;
        private EventHandler tooltipRequestedHandler;
        private EventHandler scrollHandler;
        private EventHandler rebuildRequestedHandler;
        private EventHandler layoutChangedHandler;
        private EventHandler dragStartedHandler;
        private EventHandler dragEndedHandler;
        private EventHandler zoomChangedHandler;
        private EventHandler clickHandler;
        private EventHandler doubleClickHandler;
        private EventHandler keyHandler;
        private EventHandler focusHandler;
        private EventHandler loadedHandler;
        private EventHandler updatedHandler;
        private EventHandler rowChangedHandler;
        private EventHandler columnChangedHandler;
        private EventHandler headerChangedHandler;
        private EventHandler panelChangedHandler;
        private EventHandler areaChangedHandler;
        private EventHandler printRequestedHandler;
        private EventHandler previewHandler;
        private EventHandler pageChangedHandler;
        private EventHandler editStartedHandler;
        private EventHandler editEndedHandler;
        private EventHandler nodeMovedHandler;
        private EventHandler nodeRemovedHandler;
        private EventHandler nodeAddedHandler;
        private EventHandler nodeSelectedHandler;
        private EventHandler cellChangedHandler;
        private EventHandler scheduleChangedHandler;
        private EventHandler markersChangedHandler;
        private EventHandler settingsChangedHandler;
        private EventHandler bindingChangedHandler;
        private EventHandler refreshHandler;
        private PaintEventHandler gridPaintHandler;
        private PaintEventHandler areaPaintHandler;
        private EventHandler layoutDoneHandler;
        private CancelEventHandler cancelDragHandler;

        private string formatoCantidadesDefault;
        private string formatoCantidadesDefault2;
        private string formatoCantidadesDefault3;

        private SplitContainer splitContainer;

        private TreeList tasksTreeGrid;
        private GanttChartPanel ganttChartPanel;
        private GanttChartHeader ganttChartHeader;
        private GanttChartArea ganttChartArea;
        private GanttChartVerticalScrollBar ganttChartVerticalScrollBar;
        private GanttChartCurrentDateScrollBar ganttChartCurrentDateScrollBar;

        private int treeColumnIndex;

        private Schedule schedule;

        private ScaleType scaleType;

        private float hourScale;
        private float extraWidth;

        private bool rectangleFixedHeight;
        private float rectangleHeightPercent;
        private float rectangleHeightValue;
        private float rectangleRadiusPercent;

        private float completedWorkHeightPercent;

        private DateTime currentDate;

        private DateTime initialDate;

        private int scrollPos;
        private int scrollPosInc;
        private int scrollPosDec;

        private bool showTasksTreeGridView;
        private bool showGanttChart;

        private bool showPlannedValues;
        private bool showParentPlannedValues;
        private float plannedRectangleVerticalOffset;

        private bool showNonworkingDaytime;
        private bool showNonworkingDays;

        private bool showCompletedWork;

        private bool showAssignments;

        private bool showBarTexts;
        private bool showLeftTexts;
        private bool showTopTexts;
        private bool showBottomTexts;

        private bool showTaskRowIndexes;
        private bool showDependencies;
        private bool showRowStyleBackground;
        private bool highlightCriticalTasks;
        private bool showCriticalRemainings;
        private bool showToolTips;
        private bool showGanttIconImages;
        private bool showMarkers;

        private bool selectTaskOnGanttChartClick;

        private bool allowTreeUpdate;

        private bool allowGanttUpdateStart;
        private bool allowGanttUpdateWork;
        private bool allowGanttUpdateCompletedWork;

        private bool allowGanttManageMarkers;
        private bool allowGanttUpdateMarkerPositions;
        private bool allowGanttUpdateMarkerPositionBefore;
        private bool allowGanttUpdateMarkerPositionAfter;

        private bool allowUpdateParentTasks;

        private bool allowGanttUpdateDependencies;

        private bool allowGanttManageInterruptions;
        private bool allowGanttManageAssignments;

        private List<double> availableInterruptionTypes;
        private List<string> availableResources;

        private bool autoManageParentTasks;
        private bool autoManageParentTaskFont;

        private bool autoManagePredecessors;
        private bool autoManageDependentTasks;
        private bool autoManageTasks;

        private bool showParentTaskAssignments;

        private UpdateScaleType updateScaleType;

        private ImageList treeImageList;
        private ImageList ganttImageList;

        private ImageList markersImageList;

        /// <summary>
        /// The per-weekday and per-date brushes are looked up by key; DateTime equality compares
        /// ticks, so a date key matches only a lookup with the same date and time of day.
        /// </summary>
        private Brush nonworkingTimeBrush;
        private Dictionary<DayOfWeek, Brush> dayOfWeekBrushes;
        private Dictionary<DateTime, Brush> dateBrushes;

        private Pen periodLinePen;
        private Pen nowLinePen;

        private Pen defaultParentPen;
        private Pen defaultPen;
        private Pen defaultPlannedPen;
        private Pen criticalPen;
        private Pen defaultInterruptionPen;
        private Pen defaultPlannedInterruptionPen;

        private Brush defaultParentWorkBrush;
        private Brush defaultWorkBrush;
        private Brush defaultPlannedWorkBrush;
        private Brush criticalWorkBrush;
        private Brush criticalRemainingBrush;
        private Brush defaultInterruptionBrush;
        private Brush defaultPlannedInterruptionBrush;

        private Brush defaultCompletedWorkBrush;
        private Brush defaultPlannedCompletedWorkBrush;

        private Brush defaultAssignmentsBrush;
        private Font defaultAssignmentsFont;

        private Brush defaultBarTextsBrush;
        private Font defaultBarTextsFont;

        private Brush defaultLeftTextsBrush;
        private Font defaultLeftTextsFont;

        private Brush defaultTopTextsBrush;
        private Font defaultTopTextsFont;

        private Brush defaultBottomTextsBrush;
        private Font defaultBottomTextsFont;

        private Brush defaultCriticalRemainingsTextBrush;
        private Font defaultCriticalRemainingsTextFont;

        private bool useAsynchronousOperations;

        private string indentLevelMember;
        private string treeImageIndexMember;
        private string isExpandedMember;
        private string toolTipMember;
        private string isVisibleMember;
        private string startMember;
        private string plannedStartMember;
        private string workMember;
        private string plannedWorkMember;
        private string completedWorkMember;
        private string plannedCompletedWorkMember;
        private string resourcesMember;
        private string barTextMember;
        private string leftTextMember;
        private string topTextMember;
        private string bottomTextMember;
        private string predecessorsMember;
        private string interruptionsMember;
        private string plannedInterruptionsMember;
        private string parentPenMember;
        private string penMember;
        private string plannedPenMember;
        private string interruptionPenMember;
        private string plannedInterruptionPenMember;
        private string parentWorkBrushMember;
        private string workBrushMember;
        private string plannedWorkBrushMember;
        private string interruptionBrushMember;
        private string plannedInterruptionBrushMember;
        private string completedWorkBrushMember;
        private string plannedCompletedWorkBrushMember;
        private string assignmentsBrushMember;
        private string assignmentsFontMember;
        private string barTextsBrushMember;
        private string barTextsFontMember;
        private string leftTextsBrushMember;
        private string leftTextsFontMember;
        private string topTextsBrushMember;
        private string topTextsFontMember;
        private string bottomTextsBrushMember;
        private string bottomTextsFontMember;
        private string criticalRemainingsTextBrushMember;
        private string criticalRemainingsTextFontMember;
        private string ganttImageIndexMember;
        private string markersMember;

        private bool inProcessGanttChartVerticalScrollBar;

        /// <summary>
        /// SortedDictionary keeps entries in ascending date order, so enumeration runs from the
        /// earliest hour to the latest, and each DateTime holds at most one position.
        /// </summary>
        private SortedDictionary<DateTime, float> dateHourPositions;

        private List<DateTime> showingHours;

        private List<DateTime> nonworkingHours;

        /// <summary>
        /// Rectangle compares by value, so two bars with identical bounds cannot hold separate
        /// entries; each rectangle key maps to exactly one Task.
        /// </summary>
        private Dictionary<Rectangle, Task> workRectangles;
        private Dictionary<Rectangle, Task> plannedWorkRectangles;

        private Dictionary<Rectangle, Task> interruptionRectangles;
        private Dictionary<Rectangle, Task> plannedInterruptionRectangles;

        private Dictionary<Rectangle, Task> completedWorkRectangles;
        private Dictionary<Rectangle, Task> plannedCompletedWorkRectangles;

        private Dictionary<Rectangle, Task> criticalRemainingRectangles;

        private Dictionary<Rectangle, Task> advanceWorkRectangles;
        private Dictionary<Rectangle, Task> advanceCompletedWorkRectangles;

        /// <summary>
        /// Each rectangle maps to a task paired with a flag, and to a dependency type paired with a
        /// pen; as in the other rectangle maps, equal bounds share one entry.
        /// </summary>
        private Dictionary<Rectangle, KeyValuePair<KeyValuePair<Task, bool>, KeyValuePair<DependencyType, Pen>>> dependencyLines;

        /// <summary>
        /// Point also compares by value, so one location holds one image entry; markerImages pairs
        /// each point with a task, a double and an int.
        /// </summary>
        private Dictionary<Point, int> ganttImages;
        private Dictionary<Point, KeyValuePair<Task, KeyValuePair<double, int>>> markerImages;

        /// <summary>
        /// Each entry bundles a font, a brush, a StringFormat and the text, the same set of values
        /// that Graphics.DrawString(string, Font, Brush, PointF, StringFormat) takes, keyed by the
        /// point.
        /// </summary>
        private Dictionary<Point, KeyValuePair<KeyValuePair<Font, Brush>, KeyValuePair<StringFormat, string>>> criticalRemainingStrings;

        private Dictionary<Point, KeyValuePair<KeyValuePair<Font, Brush>, KeyValuePair<StringFormat, string>>> resourcesStrings;
        private Dictionary<Point, KeyValuePair<KeyValuePair<Font, Brush>, KeyValuePair<StringFormat, string>>> barTextStrings;
        private Dictionary<Point, KeyValuePair<KeyValuePair<Font, Brush>, KeyValuePair<StringFormat, string>>> leftTextStrings;
        private Dictionary<Point, KeyValuePair<KeyValuePair<Font, Brush>, KeyValuePair<StringFormat, string>>> topTextStrings;
        private Dictionary<Point, KeyValuePair<KeyValuePair<Font, Brush>, KeyValuePair<StringFormat, string>>> bottomTextStrings;

        /// <summary>
        /// SortedDictionary keeps tasks in ascending int key order, so iteration walks keys from
        /// lowest to highest regardless of insertion order.
        /// </summary>
        private SortedDictionary<int, Task> cache;
        private SortedDictionary<int, Task> dependencyCache;
        private SortedDictionary<int, Task> workCache;
        private bool duringRebuild;

        private List<int> resetFontsRowIndexes;

        private string lastToolTip;
        private int lastToolTipX;
        private int lastToolTipY;

        private object syncRoot;

        private IContainer components;

        /// <summary>
        /// BackgroundWorker raises DoWork on a thread-pool thread, so code running there must not
        /// touch the child controls directly.
        /// </summary>
        private BackgroundWorker rebuildBackgroundWorker;
        /// <summary>
        /// Timer resolves to System.Windows.Forms.Timer, the only Timer in the imported namespaces,
        /// so its Tick is raised on the UI thread and only while a message loop runs.
        /// </summary>
        private Timer rebuildTimer;
        private bool doRebuild;

        private Timer resetFontsTimer;

        private Timer mouseLeaveTimer;

        private Timer loadControlsTimer;

        private ToolTip toolTip;

        private DragType dragType;
        private int dragTaskIndex;
        private int dragX;
        private DateTime dragStart;
        private DateTime initialDragStart;
        private int dragLastPredecessorSet;
        private int dragLastPX;
        private int dragLastPY;
        private DateTime startLastPredecessorSet;
        private Dictionary<int, DateTime> startLastPredecessorSets;

        private double dragPosition;
        private int dragMarkerIndex;
        private MarcaTareaEventHandler markerTaskHandler;
        private int lastRightClickTaskIndex;
        private double lastRightClickDesiredPosition;

        private DateTime lastDragOverTime;
        private int dragDropVerticalScrollMilliseconds;
        private float dragDropScrollDistancePercent;

        private Point startDragPoint;

        public bool isDrawingDependency;
        private int endRowIndex;

        private int anchoTree;

        private Graphics graphics2;

        private int currentPrintingPage;
        private int hojasHorizontales;
        private int hojasHorizontalesImpresas;

        private bool imprimirSeleccion;
        private DateTime fechaInicioReporte;
        private DateTime fechaFinReporte;

        private int printableTreeWidth;
        private int printableTaskTreeGridPagesCount;
        private int totalPrintedPages;

        private bool imprimirTotales;
        private bool muestraTotalesEnImpresion;
        private AdaptadorGanttJalreRex adaptadorGanttJalreRex;
		
		private bool muestraDistribuciones;
        
		/// <summary>
		/// While this source or its DataSource is null, Data is null and GetCriticalTaskRowOids
		/// finds no rows at all.
		/// </summary>
		internal BindingSource bindingSource;
        private int firstRow;

        public List<TreeListNode> NodesList;

        private DateTime lastVisibleDay;

        private bool dibujandoRectangulo = false;
        private bool moviendoRectangulo = false;
        private bool estirandoRectangulo = false;

        private Pen inicioProyectoLinePen;
        private Pen finProyectoLinePen;
        private Pen fechasGanttLinePen;
        private Pen fechaAdvanceLinePen;

        private string temporalMember;

        DateTime fechaInicioPagina;
        DateTime fechaFinPagina;

        int firstPageGanttWidth = 0;
        private bool showBars;

        private bool isDragging;

        private object syncObject;
        private bool pendingRefresh;
        private bool suspendLayout;
        private DateTime rangeStartDate;
        private DateTime rangeEndDate;
        private DateTime lastClickDate;
        private DateTime lastHoverDate;
        private string lastStatusText;
        private bool isPrinting;
        private bool isSelecting;
        private string lastHintText;

        private bool enableMouseDown;
        private string slackMember;

        private string hintMember;
        private string labelMember;
        private string colorMember;
        private string fontMember;
        private string iconMember;
        private bool canEdit;
        private bool canSelect;

        private MouseEventHandler mouseHandler;
        private DragEventHandler dragHandler;
        private NodeEventHandler nodeClickHandler;
        private EventHandler plainEventHandler;
        private NodeEventHandler nodeDoubleClickHandler;
        private int lastTreeIndex;

        private int anchoEscala;
        private int countGanttUpdate;
        #endregion

        #region Hit test, scroll hours and data

        /// <summary>
        /// What lies at a point of the chart area (client coordinates of the area).
        /// </summary>
        public HitTestInfo HitTest(int x, int y)
        {
            // The result is null until the chart area exists. Otherwise the area performs the hit
            // test with the coordinates unchanged, so callers must check for null before reading
            // the result.
            return ganttChartArea == null ? null : ganttChartArea.HitTest(x, y);
        }

        /// <summary>
        /// The date of a horizontal scroll position, counted in hours from InitialDate.
        /// </summary>
        public DateTime DateHour(int hour)
        {
            // Example: hour 36 gives InitialDate plus one day and 12 hours; a negative hour gives
            // a date before InitialDate.
            return InitialDate.AddHours(hour);
        }

        /// <summary>
        /// The data the tree is bound to.
        /// </summary>
        [Browsable(false)]
        public object Data
        {
            // Returns whatever object the binding source currently holds, or null when no binding
            // source is assigned.
            get { return bindingSource == null ? null : bindingSource.DataSource; }
        }

        /// <summary>
        /// Oids of the programmed rows of Data on the critical path: those whose total slack, counted
        /// backwards from fechaFinal through their successor links (VinculosSucesoras), is zero.
        /// Slack is in working hours of the Schedule, or in calendar hours without one; a link's
        /// postponement (Aplazamiento) is in days of 8 working hours.
        /// </summary>
        public IEnumerable<int> GetCriticalTaskRowOids(DateTime fechaFinal)
        {
            // If Data is null or not enumerable, the empty array makes the result empty. Only rows
            // whose EstaProgramada reads true (false is the default passed) are kept. Only these
            // rows can be critical or count as successors, because Holgura ignores links to rows
            // outside this list.
            var filas = (Data as System.Collections.IEnumerable ?? new object[0]).Cast<object>()
                .Where(f => Task.GetValue(f, "EstaProgramada", false)).ToList();
            // One memo serves the whole query, so each row's slack is computed once even when
            // several predecessors reach it through their links.
            var holguras = new Dictionary<object, double>();
            // Less than 1/60 of an hour means under one minute, so a slack of a few seconds still
            // counts as zero. Negative slack also passes, for example from a row ending after
            // fechaFinal. ToList runs the query at once, while the row list and the memo are still
            // current.
            return filas.Where(f => Holgura(f, fechaFinal, filas, holguras) < 1.0 / 60)
                .Select(f => Task.GetValue(f, "Oid", 0)).ToList();
        }

        /// <summary>
        /// Total slack of a row in hours is the least of two things: its own distance to
        /// fechaFinal, and, for each programmed successor, that successor's slack plus the link's
        /// gap minus its postponement. Results are memoized in holguras, keyed by the row object
        /// under default equality.
        /// </summary>
        private double Holgura(object fila, DateTime fechaFinal, List<object> filas, Dictionary<object, double> holguras)
        {
            double holgura;
            // A row already reached through another predecessor returns its stored slack without
            // walking its successors again.
            if (holguras.TryGetValue(fila, out holgura))
                return holgura;
            // DateTime.MinValue is the default passed when a row has no readable FechaInicio or
            // FechaFin.
            DateTime inicio = Task.GetValue(fila, "FechaInicio", DateTime.MinValue);
            DateTime fin = Task.GetValue(fila, "FechaFin", DateTime.MinValue);
            // The starting slack is the hours from the row's end to fechaFinal, negative when the
            // row ends later, and a row with no usable successor keeps it. Example without a
            // Schedule: an end at 18:00 on the day before a fechaFinal of 18:00 gives 24.
            holgura = HorasEntre(fin, fechaFinal);
            // An empty array is the default passed, so a row without VinculosSucesoras skips the
            // loop and keeps its starting slack.
            foreach (object vinculo in Task.GetValue<System.Collections.IEnumerable>(fila, "VinculosSucesoras", new object[0]))
            {
                // Links whose RenglonFin is null or is not a programmed row of Data are skipped,
                // so they neither lower the slack nor start a recursive call.
                object sucesora = Task.GetValue<object>(vinculo, "RenglonFin", null);
                if (sucesora == null || !filas.Contains(sucesora))
                    continue;
                // Tipo may arrive as any value Convert.ToInt32 accepts. A value matching none of
                // FinishStart, FinishFinish or StartStart is measured from this row's start to the
                // successor's end.
                DependencyType tipo = (DependencyType)Convert.ToInt32(Task.GetValue<object>(vinculo, "Tipo", 0));
                // Aplazamiento is a decimal number of days converted to hours: 8 per day when a
                // Schedule is set and 24 otherwise. Example: 1.5 days gives 12 hours with a
                // Schedule and 36 without.
                double aplazamiento = (double)Task.GetValue(vinculo, "Aplazamiento", 0m) * (Schedule != null ? 8 : 24);
                // The predecessor's endpoint of the link is its finish for FinishStart and
                // FinishFinish, and its start otherwise.
                DateTime desde = tipo == DependencyType.FinishStart || tipo == DependencyType.FinishFinish ? fin : inicio;
                // The successor's endpoint is its start for FinishStart and StartStart, and its
                // finish otherwise, so each link type compares the two endpoints it names.
                DateTime hasta = tipo == DependencyType.FinishStart || tipo == DependencyType.StartStart
                    ? Task.GetValue(sucesora, "FechaInicio", DateTime.MinValue)
                    : Task.GetValue(sucesora, "FechaFin", DateTime.MinValue);
                // A link can only lower the slack. Example without a Schedule: the row ends Monday
                // 18:00, and a FinishStart successor with slack 0 starts Tuesday 08:00 with
                // Aplazamiento 0.5. The candidate is 0 + 14 − 12 = 2 hours, so unless the starting
                // slack was smaller the row ends with 2 hours and is not critical.
                holgura = Math.Min(holgura, Holgura(sucesora, fechaFinal, filas, holguras) + HorasEntre(desde, hasta) - aplazamiento);
            }
            // The memo entry is written only after all successors are visited, so the links must
            // not form a cycle. A row met again on its own successor chain is not yet cached, and
            // the recursion would not end.
            holguras[fila] = holgura;
            return holgura;
        }

        /// <summary>
        /// Returns signed hours from desde to hasta, so callers can add gaps that run backwards,
        /// such as a successor starting before its predecessor ends.
        /// </summary>
        private double HorasEntre(DateTime desde, DateTime hasta)
        {
            // Without a Schedule, calendar hours are used. Example: desde 10:00 and hasta 08:00 on
            // the same day gives −2.
            if (Schedule == null)
                return (hasta - desde).TotalHours;
            // GetWork is only asked about an interval in date order, and the result is negated
            // when the dates run backwards, which keeps the same sign rule as the calendar branch.
            return hasta >= desde ? Schedule.GetWork(desde, hasta) : -Schedule.GetWork(hasta, desde);
        }

        #endregion

        #region PropertyChanged Event

        /// <summary>
        /// Category and Description list this event under Behavior in the designer's property grid,
        /// with this text as its help line.
        /// </summary>
        [Category("Behavior"), Description("Occurs when a property of the control is changed")]
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // The accessors combine delegates into propertyChangedHandler, so raising the event
            // means invoking that field when it is not null. Removing a handler that was never
            // added leaves the field unchanged.
            add { propertyChangedHandler += value; }
            remove { propertyChangedHandler -= value; }
        }

        #endregion

        #region Customized advance

        private string advanceStartMember;
        private string advanceWorkMember;
        private string advanceCompletedWorkMember;
        private bool showAdvanceValues;
        private string advanceWorkBrushMember;
        private string advanceCompletedWorkBrushMember;
        private string advancePenMember;
        private float advanceRectangleVerticalOffset;
        private bool showParentAdvanceValues;
        private Pen defaultAdvancePen;
        private Brush defaultAdvanceWorkBrush;
        private Brush defaultAdvanceCompletedWorkBrush;
        private DateTime advanceDate;

        #endregion

        #region Public constructors

        private bool noDispararUnCarajo;

        /// <summary>
        /// The class constructor instantiates an object of type GanttChartView.
        /// </summary>
        public GanttChartView()
        {



        }
        #endregion

        #region Public methods

        public void GanttChartViewLoad()
        {
        }

        private void GanttChartView_Load(object sender, EventArgs e)
        {
        }

        #region Control related Events

        private void loadControlsTimer_Tick(object sender, EventArgs e)
        {
        }

        #region Methods supporting the Control related Events

        /// <summary>
        /// Loads the child controls.
        /// </summary>
        public virtual void LoadControls()
        {
        }

        #endregion //Methods supporting the Control related Events

        private void GanttChartArea_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
        }

        #region SplitContainer events

        private void SplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }

        #endregion //SplitContainer events

        #endregion //Control related Events

        #region Methods supporting the Control related Events

        /// <summary>
        /// Gets the smallest increment value for the GanttChartCurrentDateScrollBar.
        /// </summary>
        private int GetCurrentDateScrollBarSmallChange()
        {
            return 0;
        }


        /// <summary>
        /// Initializes the child controls.
        /// </summary>
        private void InitializeControls()
        {
        }
        #endregion //Methods supporting the Control related Events

        #endregion //Public methods

        #region Public properties

        /// <summary>
        /// Returns the SplitterContainer object that visually separates the TasksTreeGrid and GanttChartPanel.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public virtual SplitContainer SplitContainer
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the TasksTreeGrid object.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(true)]
        public virtual TreeList TasksTreeGrid
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns the GanttChartPanel object that visually contains the GanttchartHeader and GanttChartArea.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(false)]
        public virtual GanttChartPanel GanttChartPanel
        {
            get
            {
                return null;
            }
        }


        /// <summary>
        /// Returns the GanttChartHeader object that visually conveys time related information.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public virtual GanttChartHeader GanttChartHeader
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the GanttChartArea object that visually conveys scheduling data in a Gantt Chart style format.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public virtual GanttChartArea GanttChartArea
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the GanttChartVerticalScrollBar object that synchronizes scrolling between the GanttChartArea object and the virtual scroll bar. The rows in the TasksTreeGrid object are always synchronized with the GanttChartArea object.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public virtual GanttChartVerticalScrollBar GanttChartVerticalScrollBar
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the GanttChartCurrentDateScrollBar object that horizontally "pivots" on the GanttChartArea.CurrentDate property value in the GanttChartArea and GanttChartHeader objects.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public virtual GanttChartCurrentDateScrollBar GanttChartCurrentDateScrollBar
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Browsable(false) keeps this property out of the designer's property grid.
        /// DefaultValue(null) tells the designer that a null value need not be serialized.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(false)]
        public virtual ToolTip TootTip
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the Schedule object.
        /// </summary>
        [Browsable(false)]
        public virtual Schedule Schedule
        {
            // HorasEntre and Holgura read this property, not the schedule field. When it returns
            // null they measure calendar hours and count 24 hours per postponement day.
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the logical scale unit the that is in effect for a schedule. For scales larger than days, days are not displayed. For scales smaller than days, days are displayed.
        /// </summary>
        [Description("Specifies the scale type that is used to display the Gantt Chart user interface")]
        [Category("Appearance")]
        [DefaultValue(ScaleType.Weeks)]
        public virtual ScaleType ScaleType
        {
            get
            {
                // default(ScaleType) is the enum member whose underlying value is 0.
                return default(ScaleType);
            }
            set
            {
            }
        }

        /// <summary>
        /// The amount of pixels per hour time interval in the Gantt Chart UI when zoomed out. The HourScale property will return a greater value if zoomed in.
        /// </summary>
        [Description("Specifies the width (in pixels) of an hour time interval in the Gantt Chart user interface")]
        [Category("Appearance")]
        [DefaultValue((float)3)]
        public virtual float HourScale
        {
            get
            {
                return default(float);
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the DateTimeFormatDelegate delegate that sets the string format for DateTime objects in the Major Scale part of the GanttChartHeader area if not null.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(false)]
        public virtual DateTimeFormatDelegate MajorScaleDateFormatDelegate
        {
            get
            {
                return null;
            }
            set
            {
            }
        }


        /// <summary>
        /// Gets or sets the delegate that sets the string format for DateTime objects in the Minor Scale part of the GanttChartHeader area if not null.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(false)]
        public virtual DateTimeFormatDelegate MinorScaleDateFormatDelegate
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the delegate that sets the string format for double float objects that represent critical remaining values, if not null.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(false)]
        public virtual DoubleFormatDelegate CriticalRemainingsFormatDelegate
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the extra width in pixels of the TreeList object relative to the largest predicted width.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(5f)]
        public virtual float ExtraWidth
        {
            get
            {
                return default(float);
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets whether or not the height of a task rectangle is fixed, based on the default row height, in the Gantt Chart user interface.
        /// </summary>
        [Description("Specifies whether the task rectangle height is fixed, based on the default row height, in the Gantt Chart user interface.")]
        [Category("Appearance")]
        [DefaultValue(true)]
        public virtual bool RectangleFixedHeight
        {
            get
            {
                // This getter returns a constant true, which equals DefaultValue(true), so the
                // designer sees the property as unchanged and does not serialize it.
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the percent of the rectangle height from the default row height, in the Gantt Chart user interface.
        /// </summary>
        [Description("Specifies the percent of the rectangle height from the default row height, in the Gantt Chart user interface.")]
        [Category("Appearance")]
        [DefaultValue((float)0.5)]
        public virtual float RectangleHeightPercent
        {
            get
            {
                return default(float);
            }
            set
            {
            }
        }

        #endregion //Public properties
    }
}
