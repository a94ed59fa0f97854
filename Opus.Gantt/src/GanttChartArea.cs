/*
 * A Windows Forms panel that exposes the chart surface of a Gantt view to designers and code:
 * appearance switches and size fractions, behavior switches for drag-and-drop edits, pens, brushes
 * and fonts, and string properties naming fields of the bound items. Each of the 42 *Member
 * properties has a private delegate field, a public event with explicit accessors, a protected
 * virtual On… method and a private GanttChartView_… method with an event-handler signature.
 * Painting and the context menu follow the same shape through PostPaint and ContextMenuOpening.
 * HitTest and DependencyHitTest take a pixel position, and Dispose releases the components
 * container before the base panel.
 */
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System;
using System.Drawing;
using Opus.Gantt.Properties;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace Opus.Gantt
{
    /// <summary>
    /// Not listed in the Visual Studio toolbox, so designers cannot drop it from there.
    /// DefaultEvent makes a designer double-click create a PostPaint handler. DefaultProperty makes
    /// the property grid select StartMember first.
    /// </summary>
    [ToolboxItem(false)]
    [DefaultEvent("PostPaint")]
    [DefaultProperty("StartMember")]
    public class GanttChartArea : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Backing delegates for the explicit add/remove accessors below, one per bound-member
        /// event, named after the event in lower camel case. If a field is renamed, its accessor
        /// pair must change with it, since no field-like event generates storage here.
        /// </summary>
        private EventHandler toolTipMemberChanged;
        /// <summary>
        /// Like every delegate field in this block, it starts as null because no handler has been
        /// stored yet. Any code that raises the event through it needs a null check or a
        /// null-conditional invoke.
        /// </summary>
        private EventHandler isVisibleMemberChanged;
        /// <summary>
        /// Backs StartMemberChanged. StartMember is the class's DefaultProperty, so this is the
        /// notification for the property that a designer selects first.
        /// </summary>
        private EventHandler startMemberChanged;
        /// <summary>
        /// Each Planned… field here mirrors an unplanned one, for example plannedStartMemberChanged
        /// beside startMemberChanged. The two are separate delegate fields, so they keep separate
        /// handler lists.
        /// </summary>
        private EventHandler plannedStartMemberChanged;
        /// <summary>
        /// Work, planned work, completed work and planned completed work each get their own field.
        /// A subscriber that tracks all of them attaches one handler per event.
        /// </summary>
        private EventHandler workMemberChanged;
        private EventHandler plannedWorkMemberChanged;
        private EventHandler completedWorkMemberChanged;
        private EventHandler plannedCompletedWorkMemberChanged;
        /// <summary>
        /// Declared here between the work fields and the text fields, while its property sits after
        /// the brush and font members further down. Declaration order has no effect on behavior.
        /// </summary>
        private EventHandler resourcesMemberChanged;
        private EventHandler barTextMemberChanged;
        private EventHandler leftTextMemberChanged;
        private EventHandler topTextMemberChanged;
        private EventHandler bottomTextMemberChanged;
        /// <summary>
        /// Backs PredecessorsMemberChanged. By their Descriptions, ShowDependencies and
        /// AllowUpdateDependencies control display and editing of the links that this member's data
        /// describes.
        /// </summary>
        private EventHandler predecessorsMemberChanged;
        /// <summary>
        /// Actual and baseline interruptions have separate fields, matching the two member
        /// properties that each name a dictionary-valued field.
        /// </summary>
        private EventHandler interruptionsMemberChanged;
        private EventHandler plannedInterruptionsMemberChanged;
        /// <summary>
        /// From here through plannedCompletedWorkBrushMemberChanged, the fields back events for
        /// members that name per-item Pen and Brush fields. The Default… pens and brushes below are
        /// values set on the area itself.
        /// </summary>
        private EventHandler parentPenMemberChanged;
        private EventHandler penMemberChanged;
        private EventHandler plannedPenMemberChanged;
        private EventHandler interruptionPenMemberChanged;
        private EventHandler plannedInterruptionPenMemberChanged;
        private EventHandler parentWorkBrushMemberChanged;
        private EventHandler workBrushMemberChanged;
        private EventHandler plannedWorkBrushMemberChanged;
        private EventHandler interruptionBrushMemberChanged;
        private EventHandler plannedInterruptionBrushMemberChanged;
        private EventHandler completedWorkBrushMemberChanged;
        private EventHandler plannedCompletedWorkBrushMemberChanged;
        /// <summary>
        /// The next twelve fields form brush and font pairs for six text kinds: assignments, bar
        /// texts, left texts, top texts, bottom texts and critical remainings texts. Each pair
        /// lines up with a …BrushMember and …FontMember property and with a Default… brush and font
        /// property.
        /// </summary>
        private EventHandler assignmentsBrushMemberChanged;
        private EventHandler assignmentsFontMemberChanged;
        private EventHandler barTextsBrushMemberChanged;
        private EventHandler barTextsFontMemberChanged;
        private EventHandler leftTextsBrushMemberChanged;
        private EventHandler leftTextsFontMemberChanged;
        private EventHandler topTextsBrushMemberChanged;
        private EventHandler topTextsFontMemberChanged;
        private EventHandler bottomTextsBrushMemberChanged;
        private EventHandler bottomTextsFontMemberChanged;
        private EventHandler criticalRemainingsTextBrushMemberChanged;
        private EventHandler criticalRemainingsTextFontMemberChanged;
        private EventHandler imageIndexMemberChanged;
        /// <summary>
        /// This is the last member-changed field. postPaint and contextMenuOpening below use other
        /// delegate types and are outside this sequence.
        /// </summary>
        private EventHandler markersMemberChanged;
        /// <summary>
        /// Stored separately from the member-changed fields because its type is PaintEventHandler,
        /// which carries the Graphics and clip rectangle, not EventArgs.
        /// </summary>
        private PaintEventHandler postPaint;
        /// <summary>
        /// CancelEventHandler lets subscribers return a veto through e.Cancel. It is the only value
        /// that flows back from handlers to the raiser.
        /// </summary>
        private CancelEventHandler contextMenuOpening;
        /// <summary>
        /// Holds the view this area belongs to. It is kept apart from the public GanttChartView
        /// property, whose getter has no setter.
        /// </summary>
        private GanttChartView ganttChartView;
        /// <summary>
        /// Designer-style container for components created by InitializeComponent. It follows the
        /// usual Windows Forms pattern of being released along with the control.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Public and parameterless, which the Windows Forms designer and reflection-based creation
        /// need in order to build the control. Reference fields such as ganttChartView and
        /// components start as null.
        /// </summary>
        public GanttChartArea()
        {
        }

        /// <summary>
        /// Hidden from the property grid and read-only to outside code. Only this assembly can
        /// attach a view, through InternalGanttChartView.
        /// </summary>
        [Browsable(false)]
        public GanttChartView GanttChartView
        {
            // The return type is a reference type, so callers that go on to use the view test the
            // result for null first.
            get { return null; }
        }

        /// <summary>
        /// Internal so only this assembly can assign the view. Public callers get the read-only
        /// GanttChartView property and cannot swap the view under the area.
        /// </summary>
        internal GanttChartView InternalGanttChartView
        {
            get { return null; }
            // An internal setter can be reached by any type in this assembly, not only by
            // GanttChartView. Keeping an area and its view consistent is therefore a concern for
            // the whole assembly.
            set { }
        }

        #region public properties
        /// <summary>
        /// Browsable(false) because the property grid has no editor for delegate values, so it can
        /// only be set from code. DefaultValue(null) keeps the designer from writing it out when
        /// unset.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public virtual DoubleFormatDelegate CriticalRemainingsFormatDelegate
        {
            // DoubleFormatDelegate is a delegate type, so the value is a method reference.
            // Assigning null matches the declared DefaultValue and is what an unset area holds.
            get { return null; }
            set { }
        }
        /// <summary>
        /// The DefaultValue literal must be a float (5f), not 5. The designer compares it with the
        /// property value through Equals, and a boxed int never equals a boxed float. With the
        /// wrong literal the value is always serialized and the property grid never shows it as
        /// default.
        /// </summary>
        [DefaultValue(5f)]
        [Category("Appearance"), Description("Specifies the extra width (in pixels) of a parent/milestone polygon drawn in the Gantt Chart user interface")]
        public virtual float ExtraWidth
        {
            // By its Description, the value is in pixels and applies to parent and milestone
            // polygons. As a float, it can carry fractional pixels such as 2.5, which GDI+ float
            // coordinates accept directly.
            get { return 0; }
            set { }
        }
        /// <summary>
        /// True ties the bar height to the default row height. RectangleHeightPercent below is
        /// described as a share of that row height.
        /// </summary>
        [Category("Appearance"), Description("Specifies whether the task rectangle height is fixed, based on the default row height, in the Gantt Chart user interface")]
        [DefaultValue(true)]
        public virtual bool RectangleFixedHeight
        {
            // The property grid shows false in bold because it differs from DefaultValue(true).
            // Only a false value is written to the designer file.
            get { return true; }
            set { }
        }
        /// <summary>
        /// The default 0.5f shows this is read as a fraction of the row height, not a 0–100
        /// percentage. Per its Description, a 20-pixel row gives a 10-pixel bar at the default.
        /// </summary>
        [DefaultValue(0.5f)]
        [Category("Appearance"), Description("Specifies the percent of the rectangle height from the default row height, in the Gantt Chart user interface")]
        public virtual float RectangleHeightPercent
        {
            // By the same reading, 1 gives a bar as tall as the row, and 0.25 of a 20-pixel row
            // gives a 5-pixel bar.
            get { return 0; }
            set { }
        }
        /// <summary>
        /// Per its Description, this is a fraction of the bar height, not of the row height, so it
        /// compounds with RectangleHeightPercent. At the defaults the completed-work strip is 0.5 ×
        /// 0.3 = 0.15 of the row, or 3 pixels of a 20-pixel row.
        /// </summary>
        [DefaultValue(0.3f)]
        [Category("Appearance"), Description("Specifies the percent of the completed work height from the rectangle height, in the Gantt Chart user interface")]
        public virtual float CompletedWorkHeightPercent
        {
            // Since the two fractions multiply, raising either one thickens the strip. For
            // example, 0.5 × 0.6 of a 20-pixel row gives 6 pixels, twice the default 3.
            get { return 0; }
            set { }
        }
        /// <summary>
        /// Also a fraction, taken of the rectangle, per its Description. Unlike its neighbours, it
        /// declares Description before Category. Attribute order has no effect on the property
        /// grid.
        /// </summary>
        [DefaultValue(0.5f)]
        [Description("Specifies the rectangle radius percent used to draw round corners in the Gantt Chart user interface")]
        [Category("Appearance")]
        public virtual float RectangleRadiusPercent
        {
            get { return 0; }
            set { }
        }
        /// <summary>
        /// This is the switch that the Description ties to baseline bars. PlannedStartMember,
        /// PlannedWorkMember and the other Planned… members name the baseline values that their
        /// Descriptions describe.
        /// </summary>
        [DefaultValue(false)]
        [Category("Appearance"), Description("Specifies whether to display the baseline bars (planned values) in the Gantt Chart")]
        public virtual bool ShowPlannedValues
        {
            get { return true; }
            set { }
        }
        /// <summary>
        /// Hidden from the property grid. DefaultValue still governs designer serialization, so a
        /// value of exactly -2.5f is not written out, and code that sets it from the designer file
        /// relies on that default.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(-2.5f)]
        public virtual float PlannedRectangleVerticalOffset
        {
            get { return 0; }
            set { }
        }
        /// <summary>
        /// Appearance switches from here down are each declared on their own, so turning one off
        /// does not change the stored value of any other.
        /// </summary>
        [DefaultValue(true)]
        [Category("Appearance"), Description("Specifies whether to display completed work marked area in the Gantt Chart")]
        public virtual bool ShowCompletedWork
        {
            get { return true; }
            set { }
        }
        [DefaultValue(true)]
        [Category("Appearance"), Description("Specifies whether to display assigned resources in the Gantt Chart")]
        public virtual bool ShowAssignments
        {
            // Shares the Assignments stem with AssignmentsBrushMember, AssignmentsFontMember and
            // the DefaultAssignments… brush and font. Its Description speaks of assigned
            // resources, which ResourcesMember names.
            get { return true; }
            set { }
        }
        [DefaultValue(true)]
        [Category("Appearance"), Description("Specifies whether to display bar texts in the Gantt Chart")]
        public virtual bool ShowBarTexts
        {
            // One of four text switches. Bar, left, top and bottom texts each have a Show… flag, a
            // …TextMember, a …TextsBrushMember, a …TextsFontMember and a Default…Texts brush and
            // font.
            get { return true; }
            set { }
        }
        [DefaultValue(true)]
        [Category("Appearance"), Description("Specifies whether to display left texts in the Gantt Chart")]
        public virtual bool ShowLeftTexts
        {
            get { return true; }
            set { }
        }
        [DefaultValue(true)]
        [Category("Appearance"), Description("Specifies whether to display top texts in the Gantt Chart")]
        public virtual bool ShowTopTexts
        {
            get { return true; }
            set { }
        }
        [DefaultValue(true)]
        [Category("Appearance"), Description("Specifies whether to display bottom texts in the Gantt Chart")]
        public virtual bool ShowBottomTexts
        {
            get { return true; }
            set { }
        }
        [DefaultValue(true)]
        [Category("Appearance"), Description("Specifies whether to display dependencies (predecessor links) in the Gantt Chart")]
        public virtual bool ShowDependencies
        {
            // By the two Descriptions, this flag covers showing predecessor links and
            // AllowUpdateDependencies covers editing them. Links can therefore be shown with
            // editing turned off.
            get { return true; }
            set { }
        }
        [DefaultValue(true)]
        [Category("Appearance"), Description("Specifies whether to draw row style background in the Gantt Chart")]
        public virtual bool ShowRowStyleBackground
        {
            get { return true; }
            set { }
        }
        /// <summary>
        /// The Description defines a critical task as one whose late finish would delay the
        /// project. ShowCriticalRemainings and the Critical* pens and brushes below belong to the
        /// same feature.
        /// </summary>
        [DefaultValue(false)]
        [Category("Appearance"), Description("Specifies whether to highlight critical tasks in the Gantt Chart; a task is critical if it would generate delays in the project in case that it wouldn't be finished on time")]
        public virtual bool HighlightCriticalTasks
        {
            get { return true; }
            set { }
        }
        [DefaultValue(false)]
        [Category("Appearance"), Description("Specifies whether to show critical task remainings in the Gantt Chart")]
        public virtual bool ShowCriticalRemainings
        {
            // Off by default, like HighlightCriticalTasks. It has its own brush and font members,
            // CriticalRemainingsTextBrushMember and CriticalRemainingsTextFontMember, and the
            // CriticalRemainingsFormatDelegate near the top.
            get { return true; }
            set { }
        }
        [DefaultValue(true)]
        [Category("Appearance"), Description("Specifies whether to display tool-tips in the Gantt Chart")]
        public virtual bool ShowToolTips
        {
            get { return true; }
            set { }
        }
        [DefaultValue(true)]
        [Category("Appearance"), Description("Specifies whether to display icon images in the Gantt Chart")]
        public virtual bool ShowIconImages
        {
            get { return true; }
            set { }
        }
        [DefaultValue(true)]
        [Category("Appearance"), Description("Specifies whether to display markers in the Gantt Chart")]
        public virtual bool ShowMarkers
        {
            // Kept apart from AllowManageMarkers. The Show flags sit in Appearance and the Allow
            // flags in Behavior, so hiding markers and forbidding marker edits are set
            // independently.
            get { return true; }
            set { }
        }
        /// <summary>
        /// Start of the Behavior group. These flags gate the interactive edits: selection by click,
        /// drag to move or resize, completion, markers, dependencies, interruptions and
        /// assignments. Each one is declared independently of the others.
        /// </summary>
        [DefaultValue(true)]
        [Category("Behavior"), Description("Specifies whether to allow the user to select a task by clicking its Gantt Chart representation")]
        public virtual bool SelectTaskOnGanttChartClick
        {
            // Unlike the Allow… flags that follow, this one concerns selecting a task by clicking
            // rather than editing task data.
            get { return true; }
                set { }
            }
            [DefaultValue(true)]
            [Category("Behavior"), Description("Specifies whether to automatically manage dependent tasks, when the dependency task changes")]
            public virtual bool AutoManageDependentTasks
            {
                // By its Description, a change to a dependency task also updates the tasks that
                // depend on it.
                get { return true; }
                set { }
            }
            [DefaultValue(true)]
            [Category("Behavior"), Description("Specifies whether to allow the user to move tasks (update start date/time) for tasks using drag and drop operations on the Gantt Chart")]
            public virtual bool AllowUpdateStart
            {
                // Covers the drag that moves a task, which the Description says updates its start.
                // Resizing is AllowUpdateWork and completion is AllowUpdateCompletedWork, so the
                // three drags are switched separately.
                get { return true; }
                set { }
            }
            [DefaultValue(true)]
            [Category("Behavior"), Description("Specifies whether to allow the user to resize tasks (update work effort) for tasks using drag and drop operations on the Gantt Chart")]
            public virtual bool AllowUpdateWork
            {
                get { return true; }
                set { }
            }
            [DefaultValue(true)]
            [Category("Behavior"), Description("Specifies whether to allow the user to update percent completion for tasks (update completed work effort) using drag and drop operations on the Gantt Chart")]
            public virtual bool AllowUpdateCompletedWork
            {
                // The Description speaks of percent completion but says the drag updates completed
                // work effort, the value named by CompletedWorkMember.
                get { return true; }
                set { }
            }
            [DefaultValue(true)]
            [Category("Behavior"), Description("Specifies whether to allow the user to add, modify, or remove markers for tasks using drag and drop operations on the Gantt Chart")]
            public virtual bool AllowManageMarkers
            {
                // By the Descriptions, this covers adding, changing and removing markers. Moving
                // an existing marker is named separately in AllowUpdateMarkerPositions, and moving
                // outside the task span in the Before and After flags.
                get { return true; }
                set { }
            }
            [DefaultValue(true)]
            [Category("Behavior"), Description("Specifies whether to allow the user to update marker positions for tasks using drag and drop operations on the Gantt Chart")]
            public virtual bool AllowUpdateMarkerPositions
            {
                get { return true; }
                set { }
            }
            /// <summary>
            /// Unlike the other marker flags, this one and AllowUpdateMarkerPositionAfter default
            /// to false. By their Descriptions, dragging a marker before the task start or after
            /// its finish must be opted into.
            /// </summary>
            [DefaultValue(false)]
            [Category("Behavior"), Description("Specifies whether to allow the user to update marker positions for tasks before the task start date using drag and drop operations on the Gantt Chart")]
            public virtual bool AllowUpdateMarkerPositionBefore
            {
                get { return true; }
                set { }
            }
            [DefaultValue(false)]
            [Category("Behavior"), Description("Specifies whether to allow the user to update marker positions for tasks after the task finish date using drag and drop operations on the Gantt Chart")]
            public virtual bool AllowUpdateMarkerPositionAfter
            {
                get { return true; }
                set { }
            }
            [DefaultValue(false)]
            [Category("Behavior"), Description("Specifies whether to allow the user to update parent tasks using drag and drop operations on the Gantt Chart")]
            public virtual bool AllowUpdateParentTasks
            {
                // Defaults to false, unlike AllowUpdateStart and AllowUpdateWork. By its
                // Description, parent tasks are left out of drag edits unless this is set.
                get { return true; }
                set { }
            }
            [DefaultValue(true)]
            [Category("Behavior"), Description("Specifies whether to allow the user to update dependencies between tasks (update predecessors) using drag and drop operations on the Gantt Chart")]
            public virtual bool AllowUpdateDependencies
            {
                get { return true; }
                set { }
            }
            [DefaultValue(true)]
            [Category("Behavior"), Description("Specifies whether to allow the user to manage task interruptions using the Gantt Chart")]
            public virtual bool AllowManageInterruptions
            {
                // Declared just before AvailableInterruptionTypes, and AllowManageAssignments
                // likewise precedes AvailableResources. Each switch sits beside the list of values
                // it offers.
                get { return true; }
                set { }
            }
            /// <summary>
            /// Get-only, so callers populate or clear the existing list rather than replacing it.
            /// By InterruptionsMember's Description, the entries are interruption type values as
            /// doubles.
            /// </summary>
            [Browsable(false)]
            public virtual List<double> AvailableInterruptionTypes
            {
                // A List<double> accepts duplicates and any order. Nothing in the type keeps the
                // entries unique or sorted.
                get { return null; }
            }
            [DefaultValue(true)]
            [Category("Behavior"), Description("Specifies whether to allow the user to manage task resource assignments using the Gantt Chart")]
            public virtual bool AllowManageAssignments
            {
                get { return true; }
                set { }
            }
            /// <summary>
            /// Get-only like AvailableInterruptionTypes. Callers edit the contents in place and
            /// cannot assign a new list.
            /// </summary>
            [Browsable(false)]
            public virtual List<string> AvailableResources
            {
                // List<string> allows duplicates and null entries, and its Contains compares with
                // ordinal equality. "Crane" and "crane" therefore count as different resources.
                get { return null; }
            }
            /// <summary>
            /// The DefaultValue here is an enum member, so it must name the same member the
            /// property starts with, or the designer will serialize the initial value.
            /// </summary>
            [DefaultValue(UpdateScaleType.VisibleScale)]
            [Category("Behavior"), Description("Specifies the update scale type to use for drag and drop operations on the Gantt Chart")]
            public virtual UpdateScaleType UpdateScaleType
            {
                // The property shares its name with its enum type. C# still resolves
                // UpdateScaleType.VisibleScale in the attribute to the enum member, as it allows
                // for a member named like its own type.
                get { return new UpdateScaleType(); }
                set { }
            }
            /// <summary>
            /// Used for row images, selected by ImageIndexMember. Markers use MarkersImageList, so
            /// the same index may pick different images in the two lists.
            /// </summary>
            [DefaultValue(null)]
            [Category("Appearance"), Description("Specifies the image list to use for displaying Gantt Chart row images")]
            public virtual System.Windows.Forms.ImageList ImageList
            {
                // ImageList is a component. With DefaultValue(null), the designer writes an
                // assignment only when a list is picked, and it refers to that list by its field
                // name on the form.
                get { return null; }
                set { }
            }
            /// <summary>
            /// Per MarkersMember's Description, the integer values in a markers dictionary index
            /// into this list, not into ImageList.
            /// </summary>
            [DefaultValue(null)]
            [Category("Appearance"), Description("Specifies the image list to use for displaying Gantt Chart marker images")]
            public virtual System.Windows.Forms.ImageList MarkersImageList
            {
                // The two image lists are separate components, so one ImageList can be assigned to
                // both when row icons and markers share images.
                get { return null; }
                set { }
            }
            /// <summary>
            /// The pens, brushes and fonts from here down are hidden from the property grid because
            /// it cannot edit GDI+ objects. They are set from code only. Pen, Brush and Font are
            /// IDisposable GDI+ wrappers.
            /// </summary>
            [Browsable(false)]
            public System.Drawing.Brush NonWorkingTimeBrush
            {
                // Not virtual, unlike the flags above, so derived classes cannot override it. The
                // same holds for each pen, brush, font and dictionary property from here through
                // DefaultCriticalRemainingsTextFont.
                get { return null; }
                set { }
            }
            /// <summary>
            /// Get-only dictionary keyed by DayOfWeek. Callers add or remove entries per weekday
            /// and cannot replace the whole map.
            /// </summary>
            [Browsable(false)]
            public Dictionary<DayOfWeek, System.Drawing.Brush> DayOfWeekBrushes
            {
                // DayOfWeek has seven values, so the map holds at most seven entries. Reading a
                // missing weekday through the indexer throws KeyNotFoundException, so TryGetValue
                // suits readers.
                get { return null; }
            }
            /// <summary>
            /// DateTime keys compare by Ticks only. A key carrying a time of day does not match the
            /// same date at midnight, although Kind is ignored in the comparison. Get-only like
            /// DayOfWeekBrushes.
            /// </summary>
            [Browsable(false)]
            public Dictionary<DateTime, System.Drawing.Brush> DateBrushes
            {
                // Storing value.Date rather than a full timestamp as the key keeps one entry per
                // calendar day.
                get { return null; }
            }
            [Browsable(false)]
            public System.Drawing.Pen PeriodLinePen
            {
                // Pen is IDisposable. Dispose below releases only the components container and the
                // base panel, so whoever creates a pen assigned here keeps charge of freeing it.
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Pen NowLinePen
            {
                // Pens taken from System.Drawing.Pens are shared system objects that must not be
                // disposed. Code that frees these values needs to know where each one came from.
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Pen DefaultParentPen
            {
                // Parent rows get their own pen here and their own brush in
                // DefaultParentWorkBrush, matching the ParentPenMember and ParentWorkBrushMember
                // bound fields.
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Pen DefaultPen
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Pen DefaultPlannedPen
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Pen criticalPen
            {
                // The only public property here whose name starts in lower case. C# names are
                // case-sensitive, so references must spell it criticalPen exactly, and a
                // CriticalPen would be a different member.
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Pen DefaultInterruptionPen
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Pen DefaultPlannedInterruptionPen
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush DefaultParentWorkBrush
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush DefaultWorkBrush
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush DefaultPlannedWorkBrush
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush CriticalWorkBrush
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush CriticalRemainingBrush
            {
                // Spelled in the singular, while the text members say Remainings. A text search
                // for one spelling misses the other.
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush DefaultInterruptionBrush
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush DefaultPlannedInterruptionBrush
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush DefaultCompletedWorkBrush
            {
                // Pairs by name with CompletedWorkBrushMember and ShowCompletedWork. The planned
                // variant follows separately, so actual and baseline completion can use different
                // fills.
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush DefaultPlannedCompletedWorkBrush
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush DefaultAssignmentsBrush
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Font DefaultAssignmentsFont
            {
                // Font is immutable and IDisposable. Changing its size or style means creating a
                // new Font and assigning it, not editing the current one.
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush DefaultBarTextsBrush
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Font DefaultBarTextsFont
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush DefaultLeftTextsBrush
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Font DefaultLeftTextsFont
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush DefaultTopTextsBrush
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Font DefaultTopTextsFont
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush DefaultBottomTextsBrush
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Font DefaultBottomTextsFont
            {
                get { return null; }
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Brush DefaultCriticalRemainingsTextBrush
            {
                get { return null; }
                // A text brush kept apart from CriticalRemainingBrush, so the two can be given
                // different colors.
                set { }
            }
            [Browsable(false)]
            public System.Drawing.Font DefaultCriticalRemainingsTextFont
            {
                get { return null; }
                set { }
            }
            /// <summary>
            /// The Editor attribute names its type by string, so the design-time
            /// DataMemberFieldEditor is resolved only inside the designer. Runtime builds need no
            /// direct reference to System.Design. The same attribute repeats on every *Member
            /// property below, giving a field-name dropdown from the bound data source.
            /// </summary>
            [Category("Data"), Description("Specifies the start property name of the databound items (the property type should be string)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string ToolTipMember
            {
                // Because DefaultValue is "", null is a different value. A property that held null
                // instead of an empty string would be written to the designer file.
                get { return null; }
                set { }
            }
            /// <summary>
            /// Per its Description, the bound field is Boolean and decides whether the task appears
            /// in the chart at all.
            /// </summary>
            [Category("Data"), Description("Specifies the is visible property name of the databound items (the property type should be Boolean), used to show or hide the task in the Gantt Chart")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string IsVisibleMember
            {
                get { return null; }
                set { }
            }
            /// <summary>
            /// This is the DefaultProperty named on the class, so it is the property selected first
            /// when the control is picked in the designer.
            /// </summary>
            [Category("Data"), Description("Specifies the start property name of the databound items (the property type should be DateTime or string)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string StartMember
            {
                // DateTime or string per the Description. PlannedStartMember below accepts the
                // same two types.
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the baseline (planned) start property name of the databound items (the property type should be DateTime or string)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string PlannedStartMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the work property name of the databound items (the property type should be double or string)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string WorkMember
            {
                // Work, planned work, completed work and planned completed work all accept double
                // or string, per their Descriptions.
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the baseline (planned) work property name of the databound items (the property type should be double or string)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string PlannedWorkMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the completed work property name of the databound items (the property type should be double or string)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string CompletedWorkMember
            {
                // The named field holds an amount of completed work, not a percentage, even though
                // AllowUpdateCompletedWork's Description talks of percent completion.
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the baseline (planned) completed work property name of the databound items (the property type should be double or string)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string PlannedCompletedWorkMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the assignments Gantt Chart brush property name of the databound items (the property type should be Brush)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string AssignmentsBrushMember
            {
                // The named field holds a Brush per the Description, so each bound item carries
                // its own GDI+ object rather than a color value.
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the assignments Gantt Chart font property name of the databound items (the property type should be Font)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string AssignmentsFontMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the bar texts Gantt Chart brush property name of the databound items (the property type should be Brush)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string BarTextsBrushMember
            {
                // The brush and font members for bar, left, top and bottom texts follow one
                // pattern. Each names a Brush or Font field on the items, with the Default…Texts
                // properties as the area-level values.
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the bar texts Gantt Chart font property name of the databound items (the property type should be Font)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string BarTextsFontMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the left texts Gantt Chart brush property name of the databound items (the property type should be Brush)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string LeftTextsBrushMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the left texts Gantt Chart font property name of the databound items (the property type should be Font)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string LeftTextsFontMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the top texts Gantt Chart brush property name of the databound items (the property type should be Brush)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string TopTextsBrushMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the top texts Gantt Chart font property name of the databound items (the property type should be Font)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string TopTextsFontMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the bottom texts Gantt Chart brush property name of the databound items (the property type should be Brush)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string BottomTextsBrushMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the bottom texts Gantt Chart font property name of the databound items (the property type should be Font)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string BottomTextsFontMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the remainings Gantt Chart brush property name of the databound items (the property type should be Brush)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string CriticalRemainingsTextBrushMember
            {
                // Its Description calls it the remainings brush, the same wording used by
                // CriticalRemainingsTextBrushMemberChanged below.
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the remainings Gantt Chart font property name of the databound items (the property type should be Font)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string CriticalRemainingsTextFontMember
            {
                get { return null; }
                set { }
            }
            /// <summary>
            /// Per its Description, the bound field may be a single string or a collection of
            /// strings. Both shapes must remain acceptable wherever resources are read.
            /// </summary>
            [Category("Data"), Description("Specifies the resources property name of the databound items (the property type should be string or collection of strings)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string ResourcesMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the bar text property name of the databound items (the property type should be string)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string BarTextMember
            {
                // Holds a string per the Description. Unlike the *TextsBrushMember and
                // *TextsFontMember names, this one is singular Text.
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the left text property name of the databound items (the property type should be string)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string LeftTextMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the top text property name of the databound items (the property type should be string)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string TopTextMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the bottom text property name of the databound items (the property type should be string)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string BottomTextMember
            {
                get { return null; }
                set { }
            }
            /// <summary>
            /// Per its Description, three field shapes are accepted: a string, a collection of
            /// integer indexes, or a dictionary from integer index to DependencyType.
            /// </summary>
            [Category("Data"), Description("Specifies the predecessors property name of the databound items (the property type should be string, or collection of integer indexes, or dictionary of integer indexes and DependencyType objects)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string PredecessorsMember
            {
                get { return null; }
                set { }
            }
            /// <summary>
            /// Per its Description, each dictionary entry maps a start point, in work hours
            /// relative to the task, to an interruption length in hours. An entry {8, 4} means a
            /// 4-hour break starting 8 work hours into the task. Keys and values are double.
            /// </summary>
            [Category("Data"), Description("Specifies the interruptions property name of the databound items (the property type should be dictionary of double work relative start points in hours-duration and double intervals in hours)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string InterruptionsMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the baseline (planned) interruptions property name of the databound items (the property type should be dictionary of double work relative start points in hours-duration and double intervals in hours)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string PlannedInterruptionsMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the Gantt Chart parent pen property name of the databound items (the property type should be Pen)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string ParentPenMember
            {
                // Pen is mutable, since its Color and Width can be set. Bound items that share one
                // Pen object all change together if that object is modified.
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the Gantt Chart pen property name of the databound items (the property type should be Pen)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string PenMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the baseline (planned) Gantt Chart pen property name of the databound items (the property type should be Pen)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string PlannedPenMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the Gantt Chart interruption pen property name of the databound items (the property type should be Pen)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string InterruptionPenMember
            {
                // Interruptions have their own pen and brush members, so interrupted spans can be
                // outlined and filled differently from the working parts of a bar.
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the baseline (planned) Gantt Chart interruption pen property name of the databound items (the property type should be Pen)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string PlannedInterruptionPenMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the Gantt Chart parent work brush property name of the databound items (the property type should be Brush)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string ParentWorkBrushMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the Gantt Chart work brush property name of the databound items (the property type should be Brush)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string WorkBrushMember
            {
                // A Brush is read per item, so items can share one brush instance or each hold its
                // own. Both are valid for a Dictionary-free field of type Brush.
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the baseline (planned) Gantt Chart work brush property name of the databound items (the property type should be Brush)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string PlannedWorkBrushMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the Gantt Chart interruption brush property name of the databound items (the property type should be Brush)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string InterruptionBrushMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the baseline (planned) Gantt Chart interruption brush property name of the databound items (the property type should be Brush)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string PlannedInterruptionBrushMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the Gantt Chart completed work brush property name of the databound items (the property type should be Brush)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string CompletedWorkBrushMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the baseline (planned) Gantt Chart completed work brush property name of the databound items (the property type should be Brush)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string PlannedCompletedWorkBrushMember
            {
                get { return null; }
                set { }
            }
            [Category("Data"), Description("Specifies the Gantt Chart image index property name of the databound items (the property type should be integer)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string ImageIndexMember
            {
                // An index is usable only when it is below ImageList.Images.Count. An index at or
                // past the count matches no image in the list.
                get { return null; }
                set { }
            }
            /// <summary>
            /// Per its Description, keys here are decimal, not double as in InterruptionsMember. A
            /// markers dictionary built with double keys does not match that stated type.
            /// </summary>
            [Category("Data"), Description("Specifies the Gantt Chart markers property name of the databound items (the property type should be dictionary of decimal work relative start points in hours and integer marker image indexes)")]
            [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
            [DefaultValue("")]
            public virtual string MarkersMember
            {
                // Looking up a markers dictionary needs a decimal key. A double work offset such
                // as 2.5 must be cast with (decimal)2.5 first.
                get { return null; }
                set { }
            }

            /// <summary>
            /// Events in this group use explicit add/remove accessors over the private delegate
            /// fields. Because they are virtual, a derived class that overrides an accessor pair
            /// replaces where its handlers are stored. Category("Data") puts them under Data on the
            /// property grid's Events tab.
            /// </summary>
            [Category("Data")]
            [Description("Occurs when the tool-tip member of the control is changed")]
            public virtual event EventHandler ToolTipMemberChanged
            {
                // EventHandler carries no old or new value. A handler reads ToolTipMember again to
                // learn the member name now in effect.
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the is visible member of the control is changed")]
            public virtual event EventHandler IsVisibleMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the start member of the control is changed")]
            public virtual event EventHandler StartMemberChanged
            {
                // Subscribing with += calls this add accessor, and -= calls remove with an equal
                // delegate. Equal means the same method on the same target.
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the planned start member of the control is changed")]
            public virtual event EventHandler PlannedStartMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the work member of the control is changed")]
            public virtual event EventHandler WorkMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the planned work member of the control is changed")]
            public virtual event EventHandler PlannedWorkMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the completed work member of the control is changed")]
            public virtual event EventHandler CompletedWorkMemberChanged
            {
                // Separate from CompletedWorkBrushMemberChanged, which concerns the brush field
                // rather than the work amount.
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the planned completed work member of the control is changed")]
            public virtual event EventHandler PlannedCompletedWorkMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the resources member of the control is changed")]
            public virtual event EventHandler ResourcesMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the bar text member of the control is changed")]
            public virtual event EventHandler BarTextMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the left text member of the control is changed")]
            public virtual event EventHandler LeftTextMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the top text member of the control is changed")]
            public virtual event EventHandler TopTextMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the bottom text member of the control is changed")]
            public virtual event EventHandler BottomTextMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the predecessors member of the control is changed")]
            public virtual event EventHandler PredecessorsMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the interruptions member of the control is changed")]
            public virtual event EventHandler InterruptionsMemberChanged
            {
                // Separate from PlannedInterruptionsMemberChanged below. A subscriber that follows
                // both actual and baseline interruptions attaches two handlers.
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the planned interruptions member of the control is changed")]
            public virtual event EventHandler PlannedInterruptionsMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the Gantt Chart parent pen member of the control is changed")]
            public virtual event EventHandler ParentPenMemberChanged
            {
                // The pen events follow the order of the pen member properties: parent, normal,
                // planned, interruption and planned interruption.
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the Gantt Chart pen member of the control is changed")]
            public virtual event EventHandler PenMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the Gantt Chart planned pen member of the control is changed")]
            public virtual event EventHandler PlannedPenMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the Gantt Chart interruption pen member of the control is changed")]
            public virtual event EventHandler InterruptionPenMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the Gantt Chart planned interruption pen member of the control is changed")]
            public virtual event EventHandler PlannedInterruptionPenMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the Gantt Chart parent work brush member of the control is changed")]
            public virtual event EventHandler ParentWorkBrushMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the Gantt Chart work brush member of the control is changed")]
            public virtual event EventHandler WorkBrushMemberChanged
            {
                // The brush events mirror the brush member properties one for one, each with its
                // own backing field above.
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the Gantt Chart planned work brush member of the control is changed")]
            public virtual event EventHandler PlannedWorkBrushMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the Gantt Chart interruption brush member of the control is changed")]
            public virtual event EventHandler InterruptionBrushMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the Gantt Chart planned interruption brush member of the control is changed")]
            public virtual event EventHandler PlannedInterruptionBrushMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the Gantt Chart completed work brush member of the control is changed")]
            public virtual event EventHandler CompletedWorkBrushMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the Gantt Chart planned completed work brush member of the control is changed")]
            public virtual event EventHandler PlannedCompletedWorkBrushMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the assignments Gantt Chart brush member of the control is changed")]
            public virtual event EventHandler AssignmentsBrushMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the assignments Gantt Chart font member of the control is changed")]
            public virtual event EventHandler AssignmentsFontMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the bar texts Gantt Chart brush member of the control is changed")]
            public virtual event EventHandler BarTextsBrushMemberChanged
            {
                // The text brush and font events come in pairs, so a subscriber that restyles a
                // text kind listens to both events of its pair.
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the bar texts Gantt Chart font member of the control is changed")]
            public virtual event EventHandler BarTextsFontMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the left texts Gantt Chart brush member of the control is changed")]
            public virtual event EventHandler LeftTextsBrushMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the left texts Gantt Chart font member of the control is changed")]
            public virtual event EventHandler LeftTextsFontMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the top texts Gantt Chart brush member of the control is changed")]
            public virtual event EventHandler TopTextsBrushMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the top texts Gantt Chart font member of the control is changed")]
            public virtual event EventHandler TopTextsFontMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the bottom texts Gantt Chart brush member of the control is changed")]
            public virtual event EventHandler BottomTextsBrushMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the bottom texts Gantt Chart font member of the control is changed")]
            public virtual event EventHandler BottomTextsFontMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the remainings Gantt Chart brush member of the control is changed")]
            public virtual event EventHandler CriticalRemainingsTextBrushMemberChanged
            {
                // Its Description calls it the remainings brush, the same wording as
                // CriticalRemainingsTextBrushMember's Description.
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the remainings Gantt Chart font member of the control is changed")]
            public virtual event EventHandler CriticalRemainingsTextFontMemberChanged
            {
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the Gantt Chart image index member of the control is changed")]
            public virtual event EventHandler ImageIndexMemberChanged
            {
                // Notifies a change of ImageIndexMember, whose bound integer picks from ImageList.
                add { }
                remove { }
            }
            [Category("Data")]
            [Description("Occurs when the Gantt Chart markers member of the control is changed")]
            public virtual event EventHandler MarkersMemberChanged
            {
                // Notifies a change of MarkersMember, whose dictionary values pick from
                // MarkersImageList.
                add { }
                remove { }
            }
            /// <summary>
            /// Raised after the area is painted, so handlers draw on top of the chart rather than
            /// under it.
            /// </summary>
            [Category("Appearance")]
            [Description("Occurs after the Gantt Chart area is painted")]
            public virtual event PaintEventHandler PostPaint
            {
                // A handler that changes e.Graphics state, such as its transform or clip, should
                // restore it with Save and Restore so later handlers in the same pass draw as
                // expected.
                add { }
                remove { }
            }
            /// <summary>
            /// Subscribers veto the menu by setting e.Cancel to true. With several subscribers, the
            /// last one to write Cancel decides the final value.
            /// </summary>
            [Category("Appearance")]
            [Description("Occurs when the gantt chart context menu is opening")]
            public virtual event CancelEventHandler ContextMenuOpening
            {
                // Handlers run in subscription order, as with any multicast delegate, and each
                // sees the Cancel value left by the one before it.
                add { }
                remove { }
            }
            #endregion
            #region protected
        /// <summary>
        /// Each member-changed event below has a protected virtual On… method, which derived
        /// classes override, and a private GanttChartView_… method shaped as an EventHandler for
        /// (object, EventArgs).
        /// </summary>
        protected virtual void OnToolTipMemberChanged()
        {
        }

        /// <summary>
        /// The signature matches EventHandler, so it can be attached directly to an EventHandler
        /// event. Sender and e are not part of this class's own event contract.
        /// </summary>
        private void GanttChartView_ToolTipMemberChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// An override that skips the base call cuts the base behavior out of the chain, so
        /// overrides normally call base.OnIsVisibleMemberChanged().
        /// </summary>
        protected virtual void OnIsVisibleMemberChanged()
        {
        }

        /// <summary>
        /// The view's sender and e go no further, because OnIsVisibleMemberChanged takes no
        /// arguments.
        /// </summary>
        private void GanttChartView_IsVisibleMemberChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Parameterless, so an override learns the new member name only by reading StartMember.
        /// </summary>
        protected virtual void OnStartMemberChanged()
        {
        }

        /// <summary>
        /// Its EventHandler signature lets it be attached with += to any EventHandler event,
        /// including one on a GanttChartView.
        /// </summary>
        private void GanttChartView_StartMemberChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Kept apart from OnStartMemberChanged, so a derived class can react to baseline start
        /// changes without also handling actual start changes.
        /// </summary>
        protected virtual void OnPlannedStartMemberChanged()
        {
        }

        private void GanttChartView_PlannedStartMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnWorkMemberChanged()
        {
        }

        private void GanttChartView_WorkMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnPlannedWorkMemberChanged()
        {
        }

        private void GanttChartView_PlannedWorkMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnCompletedWorkMemberChanged()
        {
        }

        private void GanttChartView_CompletedWorkMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnPlannedCompletedWorkMemberChanged()
        {
        }

        private void GanttChartView_PlannedCompletedWorkMemberChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Overrides see only that ResourcesMember changed, not whether the new field is a single
        /// string or a collection. That has to be found from the data itself.
        /// </summary>
        protected virtual void OnResourcesMemberChanged()
        {
        }

        private void GanttChartView_ResourcesMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnBarTextMemberChanged()
        {
        }

        private void GanttChartView_BarTextMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnLeftTextMemberChanged()
        {
        }

        private void GanttChartView_LeftTextMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnTopTextMemberChanged()
        {
        }

        private void GanttChartView_TopTextMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnBottomTextMemberChanged()
        {
        }

        private void GanttChartView_BottomTextMemberChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// A change of PredecessorsMember can switch between the three field shapes its Description
        /// allows, so an override cannot assume the previous shape still holds.
        /// </summary>
        protected virtual void OnPredecessorsMemberChanged()
        {
        }

        private void GanttChartView_PredecessorsMemberChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Overrides for interruptions and planned interruptions are separate virtual methods.
        /// Overriding one leaves the other with its base behavior.
        /// </summary>
        protected virtual void OnInterruptionsMemberChanged()
        {
        }

        private void GanttChartView_InterruptionsMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnPlannedInterruptionsMemberChanged()
        {
        }

        private void GanttChartView_PlannedInterruptionsMemberChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The pen and brush On… methods follow the order of their events, one method per bound
        /// style member.
        /// </summary>
        protected virtual void OnParentPenMemberChanged()
        {
        }

        private void GanttChartView_ParentPenMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnPenMemberChanged()
        {
        }

        private void GanttChartView_PenMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnPlannedPenMemberChanged()
        {
        }

        private void GanttChartView_PlannedPenMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnInterruptionPenMemberChanged()
        {
        }

        private void GanttChartView_InterruptionPenMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnPlannedInterruptionPenMemberChanged()
        {
        }

        private void GanttChartView_PlannedInterruptionPenMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnParentWorkBrushMemberChanged()
        {
        }

        private void GanttChartView_ParentWorkBrushMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnWorkBrushMemberChanged()
        {
        }

        private void GanttChartView_WorkBrushMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnPlannedWorkBrushMemberChanged()
        {
        }

        private void GanttChartView_PlannedWorkBrushMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnInterruptionBrushMemberChanged()
        {
        }

        private void GanttChartView_InterruptionBrushMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnPlannedInterruptionBrushMemberChanged()
        {
        }

        private void GanttChartView_PlannedInterruptionBrushMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnCompletedWorkBrushMemberChanged()
        {
        }

        private void GanttChartView_CompletedWorkBrushMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnPlannedCompletedWorkBrushMemberChanged()
        {
        }

        private void GanttChartView_PlannedCompletedWorkBrushMemberChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The assignments brush and font each have their own On… method, so a derived class
        /// overrides both to track the full text style.
        /// </summary>
        protected virtual void OnAssignmentsBrushMemberChanged()
        {
        }

        private void GanttChartView_AssignmentsBrushMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnAssignmentsFontMemberChanged()
        {
        }

        private void GanttChartView_AssignmentsFontMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnBarTextsBrushMemberChanged()
        {
        }

        private void GanttChartView_BarTextsBrushMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnBarTextsFontMemberChanged()
        {
        }

        private void GanttChartView_BarTextsFontMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnLeftTextsBrushMemberChanged()
        {
        }

        private void GanttChartView_LeftTextsBrushMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnLeftTextsFontMemberChanged()
        {
        }

        private void GanttChartView_LeftTextsFontMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnTopTextsBrushMemberChanged()
        {
        }

        private void GanttChartView_TopTextsBrushMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnTopTextsFontMemberChanged()
        {
        }

        private void GanttChartView_TopTextsFontMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnBottomTextsBrushMemberChanged()
        {
        }

        private void GanttChartView_BottomTextsBrushMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnBottomTextsFontMemberChanged()
        {
        }

        private void GanttChartView_BottomTextsFontMemberChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Paired with OnCriticalRemainingsTextFontMemberChanged below for the critical remainings
        /// text style.
        /// </summary>
        protected virtual void OnCriticalRemainingsTextBrushMemberChanged()
        {
        }

        private void GanttChartView_CriticalRemainingsTextBrushMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnCriticalRemainingsTextFontMemberChanged()
        {
        }

        private void GanttChartView_CriticalRemainingsTextFontMemberChanged(object sender, System.EventArgs e)
        {
        }

        protected virtual void OnImageIndexMemberChanged()
        {
        }

        /// <summary>
        /// Named GanttImageIndexMemberChanged, unlike OnImageIndexMemberChanged and the
        /// ImageIndexMemberChanged event. A search for the event name alone will not find this
        /// handler.
        /// </summary>
        private void GanttChartView_GanttImageIndexMemberChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Declared after the image index pair. A change of MarkersMember here is separate from any
        /// change of MarkersImageList, which has no change event in this class.
        /// </summary>
        protected virtual void OnMarkersMemberChanged()
        {
        }

        /// <summary>
        /// Takes (object, EventArgs) like the other view handlers, so it can be attached directly
        /// to an EventHandler event.
        /// </summary>
        private void GanttChartView_MarkersMemberChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The Graphics belongs to the current paint pass and is valid only during this call.
        /// Overrides and PostPaint handlers must not keep it. clipRectangle limits the region that
        /// needs drawing.
        /// </summary>
        protected virtual void OnPostPaint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipRectangle)
        {
        }

        /// <summary>
        /// Takes PaintEventArgs, not EventArgs, so it can receive the Graphics and ClipRectangle
        /// that OnPostPaint takes as separate arguments.
        /// </summary>
        private void GanttChartView_GanttChartAreaPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// Overrides receive the same CancelEventArgs instance the subscribers see, so a Cancel
        /// value set here is visible to the caller.
        /// </summary>
        protected virtual void OnContextMenuOpening(System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Receives CancelEventArgs, the same type OnContextMenuOpening takes. The one instance can
        /// be handed on unchanged, so a Cancel set anywhere along the chain reaches the raiser.
        /// </summary>
        private void GanttChartView_GanttContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Returns a HitTestInfo for a point, with x and y as integer pixel positions. Dependency
        /// links are queried separately through DependencyHitTest.
        /// </summary>
        public HitTestInfo HitTest(int x, int y)
        {
            // Returning null is allowed because HitTestInfo is a reference type, so callers test
            // the result for null before reading its members.
            return null;
        }

        /// <summary>
        /// Separate from HitTest and returning its own DependencyHitTestInfo type. Callers that
        /// care about dependency links call this in addition to HitTest.
        /// </summary>
        public DependencyHitTestInfo DependencyHitTest(int x, int y)
        {
            // Takes the same x and y as HitTest. Calling both for one point gives two independent
            // results, and the caller decides which takes precedence.
            return null;
        }

        /// <summary>
        /// Internal, so only this assembly can push a mouse-up into the area. Outside code cannot
        /// inject one.
        /// </summary>
        internal void RaiseMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// disposing is true when Dispose() is called explicitly and false on the finalizer path.
        /// On the finalizer path, other managed objects such as components, pens and brushes may
        /// already be finalized and must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless a container is assigned, and calling Dispose on null
            // would throw, so the null test is required. The && operator short-circuits, so
            // components is not even read when disposing is false.
            if (disposing && (components != null))
            {
                // When the container is a System.ComponentModel.Container, this one call disposes
                // each component added to it.
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the panel's window handle and child
            // controls are always released through the base class. It comes last so the panel is
            // still intact while the components are disposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Follows the Windows Forms designer convention: the designer regenerates this method, and
        /// hand edits inside it are lost on the next regeneration.
        /// </summary>
        private void InitializeComponent()
        {
        }
        }
}
