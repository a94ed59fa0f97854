/*
 * Declares the Gantt control's designer-facing settings as public properties: display toggles,
 * editing permissions, automatic-management switches, bar geometry, image lists, and the pens and
 * brushes used for drawing. Each one is either a plain auto-property or a getter that returns
 * null, so reading or writing one runs no logic of its own. No setter raises PropertyChanged or
 * forces a repaint; code that reads a value picks it up the next time it runs. The attributes only
 * steer the Windows Forms designer: Category and Description place a property in the property
 * grid, DefaultValue marks the value left out of generated code and restored on Reset, and
 * Browsable(false) hides a property from the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Opus.Gantt
{
    public partial class GanttChartView : global::System.Windows.Forms.UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// DefaultValue(13f) does not assign 13; it only tells the designer that 13 counts as
        /// unchanged. Whatever sets the real starting value must use 13 too, or the designer will
        /// treat the starting value as modified and Reset will jump to a different number.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(13f)]
        [Description("Especifica la altura de  la barra.")]
        public virtual float RectangleHeightValue { get; set; }

        /// <summary>
        /// The default 0.3 is written as a fraction of one, not as 30, so other values should use
        /// the same fractional scale as this default.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(0.3f)]
        [Description("Specifies the percent of the completed work height from the rectangle height, in the Gantt Chart user interface.")]
        public virtual float CompletedWorkHeightPercent { get; set; }

        /// <summary>
        /// Like CompletedWorkHeightPercent, the default 0.5 is a fraction of one rather than a
        /// value out of 100.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(0.5f)]
        [Description("Specifies the rectangle radius percent used to draw round corners in the Gantt Chart user interface.")]
        public virtual float RectangleRadiusPercent { get; set; }

        /// <summary>
        /// Hidden from the property grid, and with serialization visibility Hidden it is never
        /// written into designer-generated code, so its value can only come from code at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual DateTime CurrentDate { get; set; }

        /// <summary>
        /// Has the same two attributes as CurrentDate in the other order, which makes no
        /// difference. Unlike CurrentDate it is not virtual, so a derived control cannot override
        /// it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DateTime InitialDate { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to display the tree grid view of the split container")]
        public virtual bool ShowTasksTreeGrid { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to automatically manage showing parent tasks using bold font, and child tasks using regular font")]
        public virtual bool AutoManageParentTaskFont { get; set; }

        /// <summary>
        /// Declared independently of ShowTasksTreeGrid; nothing here stops both from being set to
        /// false at once.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to display the Gantt Chart view panel of the split container")]
        public virtual bool ShowGanttChart { get; set; }

        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("Specifies whether to display the baseline bars (planned values) in the Gantt Chart")]
        public virtual bool ShowPlannedValues { get; set; }

        /// <summary>
        /// A separate switch from ShowPlannedValues rather than a sub-option of it; both default to
        /// false in the designer.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("Specifies whether to display the baseline bars (planned values) for parent tasks in the Gantt Chart")]
        public virtual bool ShowParentPlannedValues { get; set; }

        /// <summary>
        /// Only Browsable(false) keeps it off the grid, since it lacks the Hidden serialization
        /// attribute that CurrentDate has. Its designer default of -2.5 is negative.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(-2.5f)]
        public virtual float PlannedRectangleVerticalOffset { get; set; }

        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("Specifies whether to display nonworking daytime in the Gantt Chart")]
        public virtual bool ShowNonworkingDaytime { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to display non working days in the Gantt Chart")]
        public virtual bool ShowNonworkingDays { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to display completed work marked area in the Gantt Chart")]
        public virtual bool ShowCompletedWork { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to display assigned resources in the Gantt Chart")]
        public virtual bool ShowAssignments { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to display bar texts in the Gantt Chart")]
        public virtual bool ShowBarTexts { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to display left texts in the Gantt Chart")]
        public virtual bool ShowLeftTexts { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to display top texts in the Gantt Chart")]
        public virtual bool ShowTopTexts { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to display bottom texts in the Gantt Chart")]
        public virtual bool ShowBottomTexts { get; set; }

        /// <summary>
        /// Unlike most switches in this group, which describe the Gantt Chart, this one's
        /// description refers to the tree-grid.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to display task row indexes in the tree-grid")]
        public virtual bool ShowTaskRowIndexes { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to display dependencies (predecessor links) in the Gantt Chart")]
        public virtual bool ShowDependencies { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to draw row style background in the Gantt Chart")]
        public virtual bool ShowRowStyleBackground { get; set; }

        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("Specifies whether to highlight critical tasks in the Gantt Chart; a task is critical if it would generate delays in the project in case that it wouldn't be finished on time")]
        public virtual bool HighlightCriticalTasks { get; set; }

        /// <summary>
        /// Declared separately from HighlightCriticalTasks, with its own designer default of false;
        /// neither setter reads or changes the other.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("Specifies whether to show critical task remainings in the Gantt Chart")]
        public virtual bool ShowCriticalRemainings { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to display tool-tips in the Gantt Chart")]
        public virtual bool ShowToolTips { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to display icon images in the Gantt Chart")]
        public virtual bool ShowGanttIconImages { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Specifies whether to display markers in the Gantt Chart")]
        public virtual bool ShowMarkers { get; set; }

        /// <summary>
        /// The Behavior category groups the permission flags that follow. Each flag is independent,
        /// and no setter checks one against another.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies whether to allow the user to select a task by clicking its Gantt Chart representation")]
        public virtual bool SelectTaskOnGanttChartClick { get; set; }

        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies whether to allow the user to move tasks (update start date/time) for tasks using drag and drop operations on the Gantt Chart")]
        public virtual bool AllowGanttUpdateStart { get; set; }

        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies whether to allow the user to resize tasks (update work effort) for tasks using drag and drop operations on the Gantt Chart")]
        public virtual bool AllowGanttUpdateWork { get; set; }

        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies whether to allow the user to update percent completion for tasks (update completed work effort) using drag and drop operations on the Gantt Chart")]
        public virtual bool AllowGanttUpdateCompletedWork { get; set; }

        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies whether to allow the user to add, modify, or remove markers for tasks using drag and drop operations on the Gantt Chart")]
        public virtual bool AllowGanttManageMarkers { get; set; }

        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies whether to allow the user to update marker positions for tasks using drag and drop operations on the Gantt Chart")]
        public virtual bool AllowGanttUpdateMarkerPositions { get; set; }

        /// <summary>
        /// Defaults to false while AllowGanttUpdateMarkerPositions defaults to true, so the
        /// designer baseline has the general marker flag on and this edge-case flag off.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Specifies whether to allow the user to update marker positions for tasks before the task start date using drag and drop operations on the Gantt Chart")]
        public virtual bool AllowGanttUpdateMarkerPositionBefore { get; set; }

        /// <summary>
        /// Pairs with AllowGanttUpdateMarkerPositionBefore: both default to false, and each is set
        /// on its own.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Specifies whether to allow the user to update marker positions for tasks after the task finish date using drag and drop operations on the Gantt Chart")]
        public virtual bool AllowGanttUpdateMarkerPositionAfter { get; set; }

        /// <summary>
        /// Defaults to false, while AutoManageParentTasks just below defaults to true; the two are
        /// separate flags with no link in their setters.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Specifies whether to allow the user to update parent tasks using tree-grid rows or drag and drop operations on the Gantt Chart")]
        public virtual bool AllowUpdateParentTasks { get; set; }

        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies whether to automatically control parent task start and work properties (based on the children tasks)")]
        public virtual bool AutoManageParentTasks { get; set; }

        /// <summary>
        /// This flag and the AutoManage flags on either side of it all have a designer default of
        /// true and are read and written independently.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies whether to automatically manage predecessors, when the tasks collection changes")]
        public virtual bool AutoManagePredecessors { get; set; }

        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies whether to automatically validate and correct task properties, when the task changes")]
        public virtual bool AutoManageTasks { get; set; }

        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies whether to automatically manage dependent tasks, when the dependency task changes")]
        public virtual bool AutoManageDependentTasks { get; set; }

        /// <summary>
        /// Categorized as Appearance although it sits among Behavior switches; Category only
        /// affects grouping in the property grid.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("Specifies whether to show assignments for parent tasks")]
        public virtual bool ShowParentTaskAssignments { get; set; }

        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies whether to allow the user to update dependencies between tasks (update predecessors) using drag and drop operations on the Gantt Chart")]
        public virtual bool AllowGanttUpdateDependencies { get; set; }

        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies whether to allow the user to manage task interruptions using the Gantt Chart")]
        public virtual bool AllowGanttManageInterruptions { get; set; }

        /// <summary>
        /// A getter-only expression body, so every read returns null in this class. Because it is
        /// virtual, a derived control can override it to supply a list.
        /// </summary>
        [Browsable(false)]
        public virtual List<double> AvailableInterruptionTypes => null;

        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Specifies whether to allow the user to manage task resource assignments using the Gantt Chart")]
        public virtual bool AllowGanttManageAssignments { get; set; }

        /// <summary>
        /// Returns null on every read, the same pattern as AvailableInterruptionTypes; a derived
        /// control can override it to provide a list.
        /// </summary>
        [Browsable(false)]
        public virtual List<string> AvailableResources => null;

        /// <summary>
        /// The property shares its name with its enum type. C# lets UpdateScaleType.VisibleScale in
        /// the attribute resolve to the enum constant, which attribute arguments require.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(UpdateScaleType.VisibleScale)]
        [Description("Specifies the update scale type to use for drag and drop operations on the Gantt Chart")]
        public virtual UpdateScaleType UpdateScaleType { get; set; }

        /// <summary>
        /// DefaultValue(null) means an unset image list generates no designer code; assigning one
        /// stores only the reference.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [Description("Specifies the image list to use for displaying Gantt Chart row images")]
        public virtual ImageList GanttImageList { get; set; }

        [Category("Appearance")]
        [DefaultValue(null)]
        [Description("Specifies the image list to use for displaying Gantt Chart marker images")]
        public virtual ImageList MarkersImageList { get; set; }

        /// <summary>
        /// Has no DefaultValue and no Hidden serialization attribute, only Browsable(false). The
        /// auto-property stores the Brush reference as given, with no copy or disposal.
        /// </summary>
        [Browsable(false)]
        public Brush NonworkingTimeBrush { get; set; }

        [Browsable(false)]
        public Dictionary<DayOfWeek, Brush> DayOfWeekBrushes => null;

        [Browsable(false)]
        public Dictionary<DateTime, Brush> DateBrushes => null;

        /// <summary>
        /// Each pen property stores only a reference. Assigning a new Pen does not dispose the old
        /// one, which is left to whoever created it.
        /// </summary>
        [Browsable(false)]
        public Pen PeriodLinePen { get; set; }

        [Browsable(false)]
        public Pen NowLinePen { get; set; }

        /// <summary>
        /// Parent, normal and planned bars each have their own pen property, so replacing one
        /// leaves the other two unchanged.
        /// </summary>
        [Browsable(false)]
        public Pen DefaultParentPen { get; set; }

        [Browsable(false)]
        public Pen DefaultPen { get; set; }

        [Browsable(false)]
        public Pen DefaultPlannedPen { get; set; }

        /// <summary>
        /// Like the other pens, this one has no DefaultValue and is hidden from the grid, so it is
        /// set only from code.
        /// </summary>
        [Browsable(false)]
        public Pen CriticalPen { get; set; }
    }
}
