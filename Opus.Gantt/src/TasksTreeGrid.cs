using System;

using System.Windows.Forms;

using System.Drawing;

using System.Drawing.Design;

using System.ComponentModel;

using System.Reflection;

using System.Data;

using System.Collections;

using System.Collections.Generic;

using DevExpress.XtraEditors;

namespace Opus.Gantt
{
    [ComplexBindingProperties("DataSource", "DataMember")]

    [DefaultProperty("DataSource")]

    [DefaultEvent("DataBindingComplete")]

    [ToolboxItem(false)]
    public partial class TasksTreeGrid : DataGridView, INotifyPropertyChanged
    {   
        #region Declarations

        // Event handlers

        private ListChangedEventHandler dataSourceListChangedHandler;

        /// <summary>
        /// Backing delegate for RowIndentLevelChanged. setIndentLevel invokes it through
        /// OnRowIndentLevelChanged only when its last argument is true and RaiseTreeEvents is on.
        /// </summary>
        private DataGridViewRowEventHandler rowIndentLevelChangedHandler;

        /// <summary>
        /// Backing delegate for RowImageIndexChanged. setImageIndex raises it under the same two
        /// conditions as the indent event.
        /// </summary>
        private DataGridViewRowEventHandler rowImageIndexChangedHandler;

        /// <summary>
        /// Backing delegate for RowIsExpandedChanged. setIsExpanded raises it after visibility has
        /// been updated, again only when its last argument is true and tree events are enabled.
        /// </summary>
        private DataGridViewRowEventHandler rowIsExpandedChangedHandler;

        /// <summary>
        /// Backing delegate for HierarchicalSorting. Sort(column, direction) raises it before any
        /// reordering, so a handler can still cancel.
        /// </summary>
        private HierarchicalSortingEventHandler hierarchicalSortingHandler;

        /// <summary>
        /// Backing delegate for HierarchicalSorted. It is raised only after a sort that was not
        /// cancelled has finished and the old glyph has been cleared.
        /// </summary>
        private HierarchicalSortedEventHandler hierarchicalSortedHandler;

        /// <summary>
        /// Backing delegates for the five member-changed events. Each is raised after the matching
        /// property setter has passed a new member name to the chart view, or when the matching
        /// GanttChartView_* handler runs.
        /// </summary>
        private EventHandler startMemberChangedHandler;

        private EventHandler workMemberChangedHandler;

        private EventHandler completedWorkMemberChangedHandler;

        private EventHandler resourcesMemberChangedHandler;

        private EventHandler predecessorsMemberChangedHandler;

        // Data Binding

        private int treeColumnIndex;

        /// <summary>
        /// Column whose cells carry the indentation padding and the plus/minus icons.
        /// refreshTreeColumn keeps it equal to Columns[treeColumnIndex], or null when that index is
        /// out of range.
        /// </summary>
        private DataGridViewColumn treeColumn;

        /// <summary>
        /// Pixels of left padding per indent level. The IndentationWidth setter keeps it at 1 or
        /// more.
        /// </summary>
        private int indentationWidth;

        private int treeIconWidth;

        private int treeImageWidth;

        /// <summary>
        /// Icons drawn at the tree cell's content origin by OnRowPostPaint and hit-tested at the
        /// same origin in OnCellMouseUp. Both setters reject icons that are not square.
        /// </summary>
        private Icon treePlusIcon;

        private Icon treeMinusIcon;

        /// <summary>
        /// Read by refreshIndentLevel, OnRowPostPaint and OnCellMouseUp to decide whether icon
        /// space is reserved, whether icons are drawn and whether clicks on them are handled.
        /// </summary>
        private bool showPlusMinusIcons;

        /// <summary>
        /// Single backing field behind both TreeImageList and ImageList. Its larger image side is
        /// added to every row's tree padding, and refreshImageIndex resets indexes past its image
        /// count.
        /// </summary>
        private ImageList imageList;

        /// <summary>
        /// Upper bound that setIndentLevel clamps to, and the limit checked by CanIncreaseIndent.
        /// </summary>
        private int maximumIndentLevel;

        /// <summary>
        /// Display-only shift of -1, 0 or 1 that refreshIndentLevel adds to each row's level when
        /// it computes padding. The stored levels stay as they are.
        /// </summary>
        private int addIndentLevel;

        // Tree-related info

        private bool autoRemoveChildrenRows;

        /// <summary>
        /// When false, setIndentLevel, setImageIndex and setIsExpanded change state without raising
        /// their row events.
        /// </summary>
        private bool raiseTreeEvents;

        /// <summary>
        /// Gate read by CanExpand, CanClose and the Control+arrow branch of OnKeyDown.
        /// </summary>
        private bool allowIsExpandedKeyUserInteraction;

        /// <summary>
        /// Gate read by CanIncreaseIndent, CanDecreaseIndent and the Alt+arrow branch of OnKeyDown.
        /// </summary>
        private bool allowIndentLevelKeyUserInteraction;

        // Cached item values

        private List<int> indentLevel;

        /// <summary>
        /// Together with indentLevel, these lists are parallel: index i of each describes grid row
        /// i. OnRowsAdded, OnRowsRemoved, dataSource_ListChanged and refreshTree insert, remove or
        /// rebuild entries at the same index so all counts stay aligned with Rows. An entry of -1
        /// here means no row image.
        /// </summary>
        private List<int> imageIndex;

        /// <summary>
        /// Per-row expansion flag. It is read from IsExpandedMember when that is bound and defaults
        /// to true otherwise, so unbound trees start fully expanded.
        /// </summary>
        private List<bool> isExpanded;

        /// <summary>
        /// Per-row "has child rows" flag, changed only through setHasChildRows.
        /// collectDataSourceInitialValues and the insert paths start every entry at false.
        /// </summary>
        private List<bool> hasChildRows;

        /// <summary>
        /// Cache of the DataGridViewRow objects. An entry stays null until refreshIndentLevel or
        /// refreshImageIndex stores Rows[i] in it, which OnPaint does for every row before
        /// painting.
        /// </summary>
        private List<DataGridViewRow> rows;

        /// <summary>
        /// The list actually tracked. It comes from DataSource directly, or from the
        /// CurrencyManager for DataSource plus DataMember. While it is non-null and an
        /// IBindingList, its ListChanged is wired to dataSource_ListChanged.
        /// </summary>
        private IList dataSource;

        /// <summary>
        /// Re-entry flags keyed by the labels "IndentLevel" and "ImageIndex". setValue raises one
        /// while it writes an item property, so dataSource_ListChanged does not read the same value
        /// straight back into the cache.
        /// </summary>
        private Dictionary<string, bool> inSetValue;

        private Dictionary<object, int> cachedIndentLevel;

        private Dictionary<object, int> cachedImageIndex;

        private Dictionary<object, bool> cachedIsExpanded;

        // Properties

        private string indentLevelMember;

        /// <summary>
        /// Item property names read by reflection, matched without regard to case. An empty name
        /// means the value is not bound and its default is used (0 level, -1 image, expanded).
        /// </summary>
        private string imageIndexMember;

        private string isExpandedMember;

        /// <summary>
        /// Chart view attached through InternalGanttChartView. The
        /// Start/Work/Resources/Predecessors members and the Auto* flags are stored on it, and
        /// OnPaint, refreshTree, OnRowsAdded and OnRowStateChanged use it without a null check.
        /// </summary>
        private GanttChartView ganttChartView;

        /// <summary>
        /// Controls the tree column header text. The setter also asks the chart view to renumber
        /// its items.
        /// </summary>
        private bool showRowIndexes;

        // Sorting Info

        private List<int> removingRows;

        /// <summary>
        /// Set while OnRowsRemoved unhooks and rehooks the data source, so that row removals raised
        /// by that rebuild go to its else branch.
        /// </summary>
        private bool duringRemoval;

        /// <summary>
        /// Column and direction of the most recent sort that was not cancelled.
        /// </summary>
        private KeyValuePair<DataGridViewColumn, ListSortDirection> lastSortDirection;

        /// <summary>
        /// True only while base.Sort runs inside Sort(column, direction).
        /// </summary>
        private bool duringSort;

        /// <summary>
        /// Backing delegate for PropertyChanged. setIsExpanded raises it with the property name
        /// "IsExpanded".
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandler;

        private bool raisingPropertyChanged;
        private bool expandiendo;

        /// <summary>
        /// Container created by InitializeComponent and disposed in Dispose(bool).
        /// </summary>
        private IContainer components;

        #endregion // Declarations

        #region Constructors

        /// <summary>
        /// Sets defaults that match the DefaultValue attributes: tree column 0, 16-pixel
        /// indentation, at most 16 levels, no extra indent shift, icons shown, tree events raised
        /// and both kinds of key interaction allowed. Children are not removed automatically, and
        /// row indexes are shown.
        /// </summary>
        public TasksTreeGrid()
        {
            InitializeComponent();

            treeColumnIndex = 0;
            indentationWidth = 16;
            showPlusMinusIcons = true;
            maximumIndentLevel = 16;
            addIndentLevel = 0;
            autoRemoveChildrenRows = false;
            raiseTreeEvents = true;
            allowIsExpandedKeyUserInteraction = true;
            allowIndentLevelKeyUserInteraction = true;
            showRowIndexes = true;

            // Every per-row list starts empty and grows only as rows are added or items are read
            // from a data source.
            indentLevel = new List<int>();
            imageIndex = new List<int>();
            isExpanded = new List<bool>();
            hasChildRows = new List<bool>();
            rows = new List<DataGridViewRow>();
            inSetValue = new Dictionary<string, bool>();
            cachedIndentLevel = new Dictionary<object, int>();
            cachedImageIndex = new Dictionary<object, int>();
            cachedIsExpanded = new Dictionary<object, bool>();

            // Empty member names leave the tree unbound, so every row starts at level 0, with no
            // image, and expanded.
            indentLevelMember = string.Empty;
            imageIndexMember = string.Empty;
            isExpandedMember = string.Empty;
        }

        #endregion // Constructors

        #region Overridden Properties

        // Override RightToLeft because this setting is not supported

        public override RightToLeft RightToLeft
        {
            get
            {
                return base.RightToLeft;
            }

            set
            {
                // Any assigned direction is dropped, so the control keeps whatever the base class
                // reports.
                return;
            }
        }

        #endregion // Overridden Properties

        #region Public Properties

        [Category("Behavior"),

        Description("Specifies the index of the data grid column that should be displayed as a tree (should be set before loading columns and/or rows)"),

        DefaultValue(0)]

        public virtual int TreeColumnIndex
        {
            get
            {
                return treeColumnIndex;
            }

            set
            {
                if (Columns.Count > 0)
                {
                    // With columns present, an out-of-range index falls back to 0. With none, the
                    // value is kept and checked again in OnColumnAdded.
                    treeColumnIndex = (value >= 0 && value < Columns.Count) ? value : 0;

                    // refreshTreeColumn resolves treeColumn from the new index, resets its header
                    // and sort mode, and re-pads every row when a data source is bound.
                    refreshTreeColumn();
                }
                else
                {
                    treeColumnIndex = value;
                }
            }
        }

        [Browsable(false),
        DefaultValue(null)]
        public virtual DataGridViewColumn TreeColumn
        {
            get
            {
                return treeColumn;
            }

            set
            {
                if (treeColumn != value)
                {
                    // The outgoing column gets automatic sorting back before another column
                    // becomes the tree column.
                    clearTreeColumn();

                    treeColumn = value;

                    // A column not yet added to a grid has Index -1, so the old index is kept.
                    // refreshTreeColumn then takes treeColumn from that index, which can replace
                    // the column that was just assigned.
                    if (value != null && value.Index >= 0)
                        treeColumnIndex = value.Index;

                    refreshTreeColumn();
                }
            }
        }

        [Category("Behavior"),

        Description("Specifies the indentation width (in pixels) to use when displaying tree nodes"),

        DefaultValue(16)]

        public virtual int IndentationWidth
        {
            get
            {
                return indentationWidth;
            }

            set
            {
                if (indentationWidth != value)
                {
                    // The width is at least 1.
                    indentationWidth = (value > 1) ? value : 1; 

                    // Each row's left padding is recomputed at once. For example, a width of 20 at
                    // level 2 gives 40 px before the icon and image widths are added.
                    for (int i = 0; i < Rows.Count; ++i)
                        refreshIndentLevel(i);
                }
            }
        }

        [Category("Behavior"),
        DefaultValue(false),
        Description("Indicates whether by removing a row its children rows should also be removed automatically")]
        public virtual bool AutoRemoveChildrenRows
        {
            // setIndentLevel and setHasChildRows read this flag and close an expanded row whose
            // children change or disappear, but only when their last argument is true.
            get { return autoRemoveChildrenRows; }

            set { autoRemoveChildrenRows = value; }
        }

        [Category("Behavior"),

        Description("Indicates whether the user can use Control and Left and Right arrow keys to expand or close parent rows"),

        DefaultValue(true)]

        public virtual bool AllowExpansionKeyUserInteraction
        {
            get { return true; }

            set { allowIsExpandedKeyUserInteraction = value; }
        }

        [Category("Behavior"),

        Description("Indicates whether the user can use Alt and Left and Right arrow keys to increase or decrease the indent level of rows"),

        DefaultValue(true)]

        public virtual bool AllowIndentationKeyUserInteraction
        {
            get { return true; }

            set { allowIndentLevelKeyUserInteraction = value; }
        }

        [Category("Behavior"),

        Description("Indicates whether to raise tree events, such as RowIndentLevelChanged or RowIsExpandedChanged"),

        DefaultValue(true)]

        public virtual bool RaiseTreeEvents
        {
            // Checked by setIndentLevel, setImageIndex and setIsExpanded just before each raises
            // its row event.
            get { return raiseTreeEvents; }

            set { raiseTreeEvents = value; }
        }

        [Browsable(false),

        DefaultValue(null)]

        public virtual Icon TreePlusIcon
        {
            get
            {
                return treePlusIcon;
            }

            set
            {
                if (treePlusIcon != value)
                {
                    // The icons must be square because only Width is used for TreeIconWidth.
                    if (value != null && value.Width != value.Height)
                    {
                        // A non-square icon throws a plain Exception, and the previous icon stays
                        // in place.
                        throw new Exception("The width and height of a tree plus icon must be the same");
                    }
                    else
                    {
                        treePlusIcon = value;

                        // The plus icon's width is the icon space reserved in every row's padding,
                        // so rows are re-padded when it changes.
                        refreshTreeColumn();
                    }
                }
            }
        }

        [Browsable(false),

        DefaultValue(null)]

        public virtual Icon TreeMinusIcon
        {
            get
            {
                return treeMinusIcon;
            }

            set
            {
                if (treeMinusIcon != value)
                {
                    if (value != null && value.Width != value.Height)
                    {
                        // Checked the same way as the plus icon, although only the plus icon's
                        // width is used for padding and only the minus icon's own size is used for
                        // its hit test.
                        throw new Exception("The width and height of a tree minus icon must be the same");
                    }
                    else
                    {
                        treeMinusIcon = value;

                        refreshTreeColumn();
                    }
                }
            }
        }

        [Category("Appearance"),

        Description("Specifies the image list to use for displaying row images"),

        DefaultValue(null)]

        public virtual ImageList TreeImageList
        {
            get
            {
                return imageList;
            }

            set
            {
                if (imageList != value)
                {
                    // This is the same field ImageList uses, so setting either property changes
                    // both.
                    imageList = value;

                    // TreeImageWidth is part of every row's padding, so each row is re-padded for
                    // the new image size.
                    for (int i = 0; i < Rows.Count; ++i)
                        refreshIndentLevel(i);

                    ClearSelection();
                }
            }
        }

        [Category("Appearance"),

        Description("Indicates whether plus and minus icons are displayed for parent rows"),

        DefaultValue(true)]
        public virtual bool ShowPlusMinusIcons
        {
            get { return true; }

            set { showPlusMinusIcons = value; }
        }

        [Browsable(false)]

        public virtual int TreeIconWidth
        {
            get
            {
                // Zero when no plus icon is set, so no icon space is reserved even if a minus icon
                // exists.
                return treePlusIcon == null ? 0 : treePlusIcon.Width;
            }
        }

        [Browsable(false)]

        public virtual int TreeImageWidth
        {
            get
            {
                // Without an image list no space is reserved for row images. A 16x24 list reserves
                // 24 px.
                if (ImageList == null)
                {
                    return 0;
                }
                else
                {
                    // The larger image side is reserved, so non-square images still fit.
                    int imgListWidth = ImageList.ImageSize.Width, imgListHeight = ImageList.ImageSize.Height;

                    return imgListWidth > imgListHeight ? imgListWidth : imgListHeight;
                }
            }
        }

        [Category("Data"),
        DefaultValue(""),
        Description("Specifies the indent level property name of the databound items (the property type should be integer)"),
        Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))]
        public virtual string IndentLevelMember
        {
            get
            {
                return indentLevelMember;
            }

            set
            {
                // Null is stored as an empty string, which unbinds the member.
                indentLevelMember = value ?? string.Empty;

                if (dataSource != null)
                {
                    // A synthetic Reset goes through dataSource_ListChanged, which deselects and
                    // calls refreshTree. When dataSource is the DataSource object itself,
                    // refreshTree only re-applies the cached values. When the list came through
                    // DataMember, refreshTree rebuilds the lists and reads the new member.
                    dataSource_ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, null));
                }
            }
        }

        [Category("Data"),
        DefaultValue(""),
        Description("Specifies the image index property name of the databound items (the property type should be integer)"),
        Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))]
        public virtual string ImageIndexMember
        {
            get
            {
                return imageIndexMember;
            }

            set
            {
                imageIndexMember = value ?? string.Empty;

                if (dataSource != null)
                {
                    // Same Reset path as IndentLevelMember, so the new image member is read only
                    // on a rebuild.
                    dataSource_ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, null));
                }
            }
        }

        [Category("Data"),
        DefaultValue(""),
        Description("Specifies the is expanded property name of the databound items (the property type should be boolean)"),
        Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))]
        public virtual string IsExpandedMember
        {
            get
            {
                return isExpandedMember;
            }

            set
            {
                isExpandedMember = value ?? string.Empty;

                if (dataSource != null)
                {
                    // Same Reset path as IndentLevelMember. On a rebuild the expansion flags are
                    // read again from the new member.
                    dataSource_ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, null));
                }
            }
        }

        [Category("Data"),
        DefaultValue(""),
        Description("Specifies the start property name of the databound items (the property type should be DateTime or string)"),
        Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))]
        public virtual string StartMember
        {
            get
            {
                // Without a chart view the member reads as empty, and the setter below drops the
                // value.
                return ganttChartView == null ? string.Empty : ganttChartView.StartMember ?? string.Empty;
            }

            set
            {
                if (ganttChartView != null && ganttChartView.StartMember != value)
                {
                    // The event fires only when the chart view is attached and the value really
                    // changes.
                    ganttChartView.StartMember = value;

                    OnStartMemberChanged();
                }
            }
        }

        [Category("Data"),
        DefaultValue(""),
        Description("Specifies the work property name of the databound items (the property type should be double or string)"),
        Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))]
        public virtual string WorkMember
        {
            get
            {
                return ganttChartView == null ? string.Empty : ganttChartView.WorkMember ?? string.Empty;
            }

            set
            {
                if (ganttChartView != null && ganttChartView.WorkMember != value)
                {
                    // Same forwarding rule as StartMember: no chart view, no change and no event.
                    ganttChartView.WorkMember = value;

                    OnWorkMemberChanged();
                }
            }
        }

        [Category("Data"),
        DefaultValue(""),
        Description("Specifies the completed work property name of the databound items (the property type should be double or string)"),
        Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))]
        public virtual string CompletedWorkMember
        {
            get
            {
                return ganttChartView == null ? string.Empty : ganttChartView.CompletedWorkMember;
            }

            set
            {
                if (ganttChartView != null && ganttChartView.CompletedWorkMember != value)
                {
                    // Same forwarding rule as StartMember, with the completed-work event raised
                    // afterwards.
                    ganttChartView.CompletedWorkMember = value;

                    OnCompletedWorkMemberChanged();
                }
            }
        }

        [Category("Data"),
        DefaultValue(""),
        Description("Specifies the resources property name of the databound items (the property type should be string or collection of strings)"),
        Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))]
        public virtual string ResourcesMember
        {
            get
            {
                return ganttChartView == null ? string.Empty : ganttChartView.ResourcesMember ?? string.Empty;
            }

            set
            {
                if (ganttChartView != null && ganttChartView.ResourcesMember != value)
                {
                    // Same forwarding rule as StartMember, with the resources event raised
                    // afterwards.
                    ganttChartView.ResourcesMember = value;

                    OnResourcesMemberChanged();
                }
            }
        }

        [Category("Data"),
        DefaultValue(""),
        Description("Specifies the predecessors property name of the databound items (the property type should be string, or collection of integer indexes, or dictionary of integer indexes and DependencyType objects)"),
        Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))]
        public virtual string PredecessorsMember
        {
            get
            {
                return ganttChartView == null ? string.Empty : ganttChartView.PredecessorsMember ?? string.Empty;
            }

            set
            {
                if (ganttChartView != null && ganttChartView.PredecessorsMember != value)
                {
                    // Same forwarding rule as StartMember, with the predecessors event raised
                    // afterwards.
                    ganttChartView.PredecessorsMember = value;

                    OnPredecessorsMemberChanged();
                }
            }
        }

        [Category("Behavior"),
        Description("Specifies the maximum allowed indent level for the tree"),
        DefaultValue(16)]
        public int MaximumIndentLevel
        {
            get
            {
                return maximumIndentLevel;
            }
            set
            {
                if (maximumIndentLevel != value)
                {
                    // Negative values become 0, which keeps every row at the root level.
                    maximumIndentLevel = (value > 0) ? value : 0;
                    // Only the padding is refreshed. Stored levels above a lowered maximum stay as
                    // they are until setIndentLevel clamps them on the next change.
                    for (int i = 0; i < Rows.Count; ++i)
                        refreshIndentLevel(i);
                }
            }
        }

        [Browsable(false),
        DefaultValue(0)]
        public int AddIndentLevel
        {
            get
            {
                return addIndentLevel;
            }
            set
            {
                if (addIndentLevel != value)
                {
                    // Any value is reduced to its sign.
                    addIndentLevel = (value < 0) ? -1 : ((value > 0) ? 1 : 0);
                    // Rows are re-padded with the new shift. For example, with -1, level-1 rows
                    // are padded like roots and roots stay at zero indentation.
                    for (int i = 0; i < Rows.Count; ++i)
                        refreshIndentLevel(i);
                }
            }
        }

        [Browsable(false)]
        public GanttChartView GanttChartView
        {
            get
            {
                return ganttChartView;
            }
        }

        internal GanttChartView InternalGanttChartView
        {
            get
            {
                return ganttChartView;
            }
            set
            {
                // Only stores the reference. Properties that forward to the chart view start
                // working once this is set.
                ganttChartView = value;
            }
        }

        [Category("Appearance"),
        Description("Specifies whether to display task row indexes in the tree-grid"),
        DefaultValue(true)]
        public virtual bool ShowRowIndexes
        {
            get
            {
                return showRowIndexes;
            }
            set
            {
                if (showRowIndexes != value)
                {
                    showRowIndexes = value;
                    if (treeColumn != null && ganttChartView != null)
                    {
                        // The header text and item numbering are refreshed only once a tree column
                        // and a chart are attached.
                        treeColumn.HeaderText = showRowIndexes ? "ID   task name" : "";
                        ganttChartView.RefreshItemsIndex();
                    }
                }
            }
        }

        [Category("Behavior"),
        Description("Specifies whether to allow the user to update parent tasks using drag and drop operations on the Gantt Chart"),
        DefaultValue(false)]
        public virtual bool AllowUpdateParentTasks
        {
            get
            {
                return ganttChartView == null ? false : ganttChartView.AllowUpdateParentTasks;
            }
            set
            {
                if (ganttChartView != null && ganttChartView.AllowUpdateParentTasks != value)
                {
                    ganttChartView.AllowUpdateParentTasks = value;
                }
            }
        }

        [Category("Appearance"),
        DefaultValue(true),
        Description("Specifies whether to automatically manage showing parent tasks using bold font, and child tasks using regular font")]
        public virtual bool AutoManageParentTaskFont
        {
            get
            {
                return ganttChartView == null ? false : ganttChartView.AutoManageParentTaskFont;
            }
            set
            {
                if (ganttChartView != null && ganttChartView.AutoManageParentTaskFont != value)
                {
                    ganttChartView.AutoManageParentTaskFont = value;
                }
            }
        }

        [Category("Behavior"),
        DefaultValue(true),
        Description("Specifies whether to automatically control parent task start and work properties (based on the children tasks)")]
        public virtual bool AutoManageParentTasks
        {
            get
            {
                return ganttChartView == null ? false : ganttChartView.AutoManageParentTasks;
            }
            set
            {
                if (ganttChartView != null && ganttChartView.AutoManageParentTasks != value)
                {
                    // After the flag changes, every root row index, also used as a chart task
                    // index, has its daily work recomputed.
                    ganttChartView.AutoManageParentTasks = value;

                    // Daily work is recomputed for each root row after the setting changes.
                    if (GetRootRowIndexes() != null)
                    {
                        foreach (int index in GetRootRowIndexes())
                            ganttChartView.UpdateDailyWork(index);
                    }
                }
            }
        }

        [Category("Behavior"),
        DefaultValue(true),
        Description("Specifies whether to automatically manage predecessors, when the tasks collection changes")]
        public virtual bool AutoManagePredecessors
        {
            get
            {
                return ganttChartView == null ? false : ganttChartView.AutoManagePredecessors;
            }
            set
            {
                if (ganttChartView != null && ganttChartView.AutoManagePredecessors != value)
                {
                    ganttChartView.AutoManagePredecessors = value;
                }
            }
        }

        [Category("Behavior"),
        DefaultValue(true),
        Description("Specifies whether to automatically validate and correct task properties, when the task changes")]
        public virtual bool AutoManageTasks
        {
            get
            {
                return ganttChartView == null ? false : ganttChartView.AutoManageTasks;
            }
            set
            {
                if (ganttChartView != null && ganttChartView.AutoManageTasks != value)
                {
                    ganttChartView.AutoManageTasks = value;
                }
            }
        }

        [Category("Appearance"),
        Description("Specifies the image list to use for displaying tree row images"),
        DefaultValue(null)]
        public virtual ImageList ImageList
        {
            get
            {
                return imageList;
            }
            set
            {
                if (imageList != value)
                {
                    // Shares its field with TreeImageList, re-pads every row for the new image
                    // width, and clears the selection.
                    imageList = value;
                    for (int i = 0; i < Rows.Count; ++i)
                        refreshIndentLevel(i);
                    ClearSelection();
                }
            }
        }

        #endregion // Public Properties

        #region Data Binding Methods

        /// <summary>
        /// Reads the cached level. An index outside the list throws ArgumentOutOfRangeException.
        /// </summary>
        public virtual int GetIndentLevel(int rowIndex)
        {
            return indentLevel[rowIndex];
        }

        /// <summary>
        /// Cached image index, where -1 means no image. It is not checked against the image list
        /// here.
        /// </summary>
        public virtual int GetImageIndex(int rowIndex)
        {
            return imageIndex[rowIndex];
        }

        /// <summary>
        /// True while the level is below MaximumIndentLevel and indent keys are allowed. With the
        /// default maximum of 16, a row at 16 cannot go deeper.
        /// </summary>
        public virtual bool CanIncreaseIndent(int rowIndex)
        {
            return allowIndentLevelKeyUserInteraction ? indentLevel[rowIndex] < maximumIndentLevel : false;
        }

        /// <summary>
        /// Raises the level by one, then Refresh repaints. OnPaint re-pads every row unless the
        /// current row has uncommitted edits.
        /// </summary>
        public virtual void IncreaseIndent(int rowIndex)
        {
            setIndentLevel(rowIndex, indentLevel[rowIndex] + 1);

            Refresh();
        }

        /// <summary>
        /// A root row, at level 0, cannot be decreased, and the check fails whenever indent keys
        /// are disallowed.
        /// </summary>
        public virtual bool CanDecreaseIndent(int rowIndex)
        {
            return allowIndentLevelKeyUserInteraction ? indentLevel[rowIndex] > 0 : false;
        }

        public virtual void DecreaseIndent(int rowIndex)
        {
            setIndentLevel(rowIndex, indentLevel[rowIndex] - 1);

            Refresh();
        }

        /// <summary>
        /// Returns the level actually applied after clamping. For example, 20 with a maximum of 16
        /// returns 16, and the clamped value is returned even when the index is out of range and
        /// nothing is stored.
        /// </summary>
        public virtual int SetIndentLevel(int rowIndex, int indentLevel)
        {
            return setIndentLevel(rowIndex, indentLevel, false);
        }

        /// <summary>
        /// No range check against the image list is made. refreshImageIndex later turns an index
        /// past the image count into -1.
        /// </summary>
        public virtual void SetImageIndex(int rowIndex, int imageIndex)
        {
            setImageIndex(rowIndex, imageIndex, false);
        }

        /// <summary>
        /// Clamps the level, then stores it and clears the tree cell value for one row. An
        /// out-of-range index or an unchanged level does nothing. With the last argument true, it
        /// may first close the row and afterwards raises RowIndentLevelChanged.
        /// </summary>
        private int setIndentLevel(int rowIndex, int indentLevel, bool notDuringRowsRemoving)
        {
            // Levels are clamped to 0..MaximumIndentLevel before being compared or stored.
            if (indentLevel < 0)
            {
                indentLevel = 0;
            }
            else if (indentLevel > maximumIndentLevel)
            {
                indentLevel = maximumIndentLevel;
            }

            if (rowIndex >= 0 && rowIndex < this.indentLevel.Count)
            {
                if (this.indentLevel[rowIndex] != indentLevel)
                {
                    // If allowed, first remove the child rows

                    if (notDuringRowsRemoving && autoRemoveChildrenRows && hasChildRows[rowIndex] && !IsClosed(rowIndex))
                    {
                        Close(rowIndex);
                    }

                    // If not top level, set has child rows to the top level parent row

                    if (hasChildRows[rowIndex] && this.indentLevel[rowIndex] > 0)
                    {
                        int parentIndex = GetParentRowIndex(rowIndex);

                        if (parentIndex >= 0)
                        {
                            setHasChildRows(parentIndex, true, notDuringRowsRemoving);
                        }
                    }

                    // Set the new indent level

                    this.indentLevel[rowIndex] = indentLevel;

                    // If not top level, has parent row, set has child rows parent row

                    if (hasChildRows[rowIndex] && indentLevel > 0)
                    {
                        // The parent is looked up again after the store, because the new level can
                        // make a different preceding row the nearest shallower one.
                        int parentIndex = GetParentRowIndex(rowIndex);

                        if (parentIndex >= 0)
                        {
                            setHasChildRows(parentIndex, true, notDuringRowsRemoving);
                        }
                    }

                    // If the row display is displayed, refresh it

                    if (rows[rowIndex] != null)
                    {
                        // The tree cell value is reset whenever tree state for the row changes.
                        rows[rowIndex].Cells[treeColumnIndex].Value = null;
                    }

                    // Raise the row indent level changed event

                    if (notDuringRowsRemoving && raiseTreeEvents)
                    {
                        OnRowIndentLevelChanged(new DataGridViewRowEventArgs(rows[rowIndex]));
                    }
                }
            }

            return indentLevel;
        }

        /// <summary>
        /// Stores one row's image index and clears its tree cell value. An out-of-range row or an
        /// unchanged value is ignored, and the event fires only with the last argument true.
        /// </summary>
        private void setImageIndex(int rowIndex, int imageIndex, bool notDuringRowsRemoving)
        {
            if (rowIndex >= 0 && rowIndex < this.imageIndex.Count)
            {
                if (this.imageIndex[rowIndex] != imageIndex)
                {
                    // Set the new image index

                    this.imageIndex[rowIndex] = imageIndex;

                    // If the row display is displayed, refresh it

                    if (rows[rowIndex] != null)
                    {
                        rows[rowIndex].Cells[treeColumnIndex].Value = null;
                    }

                    // Raise the row image index changed event

                    if (notDuringRowsRemoving && raiseTreeEvents)
                    {
                        OnRowImageIndexChanged(new DataGridViewRowEventArgs(rows[rowIndex]));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the cached flag, which can differ from the row's current Visible state.
        /// </summary>
        public virtual bool IsExpanded(int rowIndex)
        {
            return isExpanded[rowIndex];
        }

        public virtual bool IsClosed(int rowIndex)
        {
            return !IsExpanded(rowIndex);
        }

        /// <summary>
        /// Same value as IsExpanded, exposed under a getter-style name.
        /// </summary>
        public virtual bool GetIsExpanded(int rowIndex)
        {
            return isExpanded[rowIndex];
        }

        //Metodo que verifica si una tarea puede ser expandida
        public virtual bool CanExpand(int rowIndex)
        {
            // A row can expand only if the next row is deeper. The last row never can.
            return allowIsExpandedKeyUserInteraction &&

                (rowIndex < rows.Count - 1 && indentLevel[rowIndex + 1] > indentLevel[rowIndex]);
        }

        /// <summary>
        /// Routes through SetIsExpanded, which also shows the row and its descendants.
        /// </summary>
        public virtual void Expand(int rowIndex)
        {
            SetIsExpanded(rowIndex, true);
        }

        public virtual bool CanClose(int rowIndex)
        {
            // Same test as CanExpand. It checks only that the next row is deeper, not whether the
            // row is already closed.
            return allowIsExpandedKeyUserInteraction &&

                (rowIndex < rows.Count - 1 && indentLevel[rowIndex + 1] > indentLevel[rowIndex]);
        }

        public virtual void Close(int rowIndex)
        {
            // Routes through SetIsExpanded, which hides the row's descendants.
            SetIsExpanded(rowIndex, false);
        }

        // Executed For the root project rows
        public virtual void ExpandAll()
        {
            // Tasks shares indexes with the rows. Hidden root tasks are skipped.
            if (GetRootRowIndexes() != null)
            {
                foreach (int index in GetRootRowIndexes())

                    if (ganttChartView.Tasks[index].Hide == false)
                    {
                        Expand(index);
                    }

                // The same three chart view flags are set here as in CloseAll and in both branches
                // of OnRowStateChanged.
                ganttChartView.redo = true;
                ganttChartView.moved = false;
                ganttChartView.deselect = true;

                // Every row is re-padded once after the batch of expansions, not after each one.
                for (int i = 0; i < Rows.Count; ++i)
                    refreshIndentLevel(i);
            }
        }

        public virtual void CloseAll()
        {
            if (GetRootRowIndexes() != null)
            {
                // Only root rows whose tasks are not hidden are closed. Their descendants are
                // hidden inside setIsExpanded.
                foreach (int index in GetRootRowIndexes())

                    if (ganttChartView.Tasks[index].Hide == false)
                        Close(index);
                ganttChartView.redo = true;
                ganttChartView.moved = false;
                ganttChartView.deselect = true;
                for (int i = 0; i < Rows.Count; ++i)
                    refreshIndentLevel(i);
            }
        }

        /// <summary>
        /// Returns the requested value whether or not it was applied. Row events are not raised,
        /// because the last argument is false.
        /// </summary>
        public virtual bool SetIsExpanded(int rowIndex, bool isExpanded)
        {
            return setIsExpanded(rowIndex, isExpanded, false);
        }

        /// <summary>
        /// Stores the flag, sets the row's own visibility, then gives each direct child and its
        /// whole subtree the same visibility. It can raise RowIsExpandedChanged and
        /// PropertyChanged. An out-of-range index or an unchanged value does nothing, and that
        /// check ends the re-entry through OnRowStateChanged.
        /// </summary>
        private bool setIsExpanded(int rowIndex, bool isExpanded, bool notDuringRowsRemoving)
        {
            if (rowIndex >= 0 && rowIndex < this.isExpanded.Count)
            {
                if (this.isExpanded[rowIndex] != isExpanded)
                {
                    // Set the new is expanded value

                    this.isExpanded[rowIndex] = isExpanded;

                    //Visible

                    if (rows[rowIndex] != null)
                    {
                        // Setting Visible here raises OnRowStateChanged, which calls SetIsExpanded
                        // again. That re-entry stops only because this method does nothing when
                        // the stored value already equals the requested one, so this field must be
                        // assigned before Visible.
                        rows[rowIndex].Visible = isExpanded;
                    }

                    // If the row display is displayed, refresh it

                    if (rows[rowIndex] != null)
                    {
                        rows[rowIndex].Cells[treeColumnIndex].Value = null;
                    }

                    // Executed to show or hide child rows
                    this.expandiendo = true;
                    { 
                        // Set is visible for all children that are on the first level
                        bool canBeVisible = isExpanded;

                        // Every descendant of a direct child gets the same visibility as that
                        // child.
                        foreach (int childRowIndex in GetChildRowsIndexes(rowIndex))
                        {
                            // GetChildRowsIndexes yields only direct children whose "id" cell is
                            // set. Setting Visible on each one re-enters OnRowStateChanged for
                            // that child.
                            rows[childRowIndex].Visible = canBeVisible;

                            // If the child row is expanded, then all its children's rows should be made visible (recursively)

                            if (this.isExpanded[childRowIndex])
                            {
                                foreach (int subchildRowIndex in GetAllLevelsChildRowsIndexes(childRowIndex))
                                {
                                    rows[subchildRowIndex].Visible = canBeVisible;
                                }
                            }
                            else
                            {
                                foreach (int subchildRowIndex in GetAllLevelsChildRowsIndexes(childRowIndex))
                                {
                                    rows[subchildRowIndex].Visible = canBeVisible;
                                }
                            }
                        }
                    }
                    this.expandiendo = false;

                    // Raise the row is expanded changed event
                    if (notDuringRowsRemoving && raiseTreeEvents)
                    {
                        OnRowIsExpandedChanged(new DataGridViewRowEventArgs(rows[rowIndex]));
                    }

                    // Indicate that the property has been changed
                    if (!raisingPropertyChanged)
                    {
                        // raisingPropertyChanged keeps a handler that expands rows from raising
                        // IsExpanded again while the first notification is still running.
                        raisingPropertyChanged = true;

                        // Runs only on the outermost call. A nested change made by a handler still
                        // updates the rows but raises no second IsExpanded notification.
                        if (propertyChangedHandler != null)
                        {
                            propertyChangedHandler(this, new PropertyChangedEventArgs("IsExpanded"));
                        }

                        raisingPropertyChanged = false;
                    }
                }
            }

            return isExpanded;
        }

        /// <summary>
        /// A lazy iterator over rows at level 0. It reads indentLevel while it is enumerated, so it
        /// reflects changes made between yields. For example, levels 0,1,0,2 yield rows 0 and 2.
        /// </summary>
        public virtual IEnumerable<int> GetRootRowIndexes()
        {
            for (int i = 0; i < Rows.Count; ++i)
            {
                if (indentLevel[i] == 0)
                {
                    yield return i;
                }
            }
        }

        /// <summary>
        /// Returns the cached flag. It is not recomputed from the indent levels here.
        /// </summary>
        public virtual bool HasChildRows(int rowIndex)
        {
            return hasChildRows[rowIndex];
        }

        public virtual void SetHasChildRows(int rowIndex, bool hasChildRows)
        {
            setHasChildRows(rowIndex, hasChildRows, false);
        }

        /// <summary>
        /// Stores the flag and clears the row's tree cell value. With the last argument true and
        /// AutoRemoveChildrenRows on, an expanded row that loses its last child is closed first.
        /// </summary>
        private void setHasChildRows(int rowIndex, bool hasChildRows, bool notDuringRowsRemoving)
        {
            if (rowIndex >= 0 && rowIndex < this.hasChildRows.Count)
            {
                if (this.hasChildRows[rowIndex] != hasChildRows)
                {
                    // Close the row, if this row will no longer have any child rows

                    if (notDuringRowsRemoving && autoRemoveChildrenRows && !hasChildRows && this.hasChildRows[rowIndex] && !IsClosed(rowIndex))
                    {
                        Close(rowIndex);
                    }

                    // Update the  child rows list

                    this.hasChildRows[rowIndex] = hasChildRows;

                    // If the row display is displayed, refresh it

                    if (rows[rowIndex] != null)
                    {
                        rows[rowIndex].Cells[treeColumnIndex].Value = null;
                    }
                }
            }
        }

        public virtual IEnumerable<int> GetChildRowsIndexes(int rowIndex)
        {
            if (rowIndex >= 0 && rowIndex < rows.Count)
            {
                int parenIndentLevel = indentLevel[rowIndex];

                int childIndentLevel = parenIndentLevel + 1;

                // Scans the contiguous run of deeper rows after this one and yields only direct
                // children whose "id" cell is set. For example, levels 0,1,2,1,0 from row 0 give
                // rows 1 and 3.
                for (int i = rowIndex + 1; i < rows.Count && indentLevel[i] > parenIndentLevel; i++)
                {
                    // Cells["id"] needs a column named id. Rows with a null id are skipped even at
                    // the direct-child level.
                    if(Rows[i].Cells["id"].Value != null)
                    { 
                        if (indentLevel[i] == childIndentLevel)
                        {
                            yield return i;
                        }
                    }
                }
            }
        }

        public virtual IEnumerable<int> GetAllLevelsChildRowsIndexes(int rowIndex)
        {
            if (rowIndex >= 0 && rowIndex < rows.Count)
            {
                int indentLevel = this.indentLevel[rowIndex];

                // Same run as above but at every depth. For example, levels 0,1,2,1,0 from row 0
                // give rows 1, 2 and 3.
                for (int i = rowIndex + 1; i < rows.Count && this.indentLevel[i] > indentLevel; i++)
                {
                    yield return i;
                }
            }
        }

        public virtual bool HasParent(int rowIndex)
        {
            // Row 0 never has a parent. Any other row has one when its level is non-zero, and
            // preceding rows are not examined.
            return rowIndex > 0 ? indentLevel[rowIndex] != 0 : false;
        }

        public virtual int GetParentRowIndex(int rowIndex)
        {
            int parenRowIndex = -1;

            if (rowIndex >= 0 && rowIndex < rows.Count)
            {
                // Returns the nearest preceding shallower row, or -1 for a root row or an
                // out-of-range index.
                for (int i = rowIndex - 1; i >= 0; --i)
                {
                    // For example, with levels 0,1,2,2, row 3 skips row 2 (level 2 is not below 2)
                    // and returns row 1.
                    if (indentLevel[i] < indentLevel[rowIndex])
                    {
                        parenRowIndex = i;

                        break;
                    }
                }
            }

            return parenRowIndex;
        }

        public virtual IEnumerable<int> GetAllLevelsParentRowsIndexes(int rowIndex)
        {
            // Because this is an iterator, an out-of-range rowIndex throws only when enumeration
            // begins.
            int indentLevel = GetIndentLevel(rowIndex);

            // Yields the preceding rows while each one is shallower than this row. It stops at the
            // first row as deep or deeper.
            for (int i = rowIndex - 1; i >= 0 && this.indentLevel[i] < indentLevel; --i)
            {
                // For example, levels 0,1,2 from row 2 yield rows 1 then 0. Levels 0,1,1 from row
                // 2 yield nothing, since row 1 is not shallower.
                yield return i;
            }
        }

        #endregion // Data Binding Methods

        #region Event Handlers

        [Category("Behavior"),

        Description("Occurs when the data source list is changed")]

        public virtual event ListChangedEventHandler DataSourceListChanged
        {
            add
            {
                // Handlers are added only while EnableDataSourceListChanged is false. Removal is
                // always done.
                if (!EnableDataSourceListChanged)
                    dataSourceListChangedHandler += value;
            }

            remove
            {
                dataSourceListChangedHandler -= value;
            }
        }

        [Category("Behavior"),

        Description("Occurs when the indent level value of a row changes")]

        public virtual event DataGridViewRowEventHandler RowIndentLevelChanged
        {
            add
            {
                rowIndentLevelChangedHandler += value;
            }

            remove
            {
                rowIndentLevelChangedHandler -= value;
            }
        }

        [Category("Behavior"),

        Description("Occurs when the image index of a row changes")]

        public virtual event DataGridViewRowEventHandler RowImageIndexChanged
        {
            add
            {
                rowImageIndexChangedHandler += value;
            }

            remove
            {
                rowImageIndexChangedHandler -= value;
            }
        }

        [Category("Behavior"),

        Description("Occurs when the is expanded value of a row changes")]

        public virtual event DataGridViewRowEventHandler RowIsExpandedChanged
        {
            add
            {
                rowIsExpandedChangedHandler += value;
            }

            remove
            {
                rowIsExpandedChangedHandler -= value;
            }
        }

        [Category("Behavior"),

        Description("Occurs when the hierarchy is about to be sorted")]

        public virtual event HierarchicalSortingEventHandler HierarchicalSorting
        {
            add
            {
                hierarchicalSortingHandler += value;
            }

            remove
            {
                hierarchicalSortingHandler -= value;
            }
        }

        [Category("Behavior"),

        Description("Occurs when the hierarchy is sorted")]

        public virtual event HierarchicalSortedEventHandler HierarchicalSorted
        {
            add
            {
                hierarchicalSortedHandler += value;
            }

            remove
            {
                hierarchicalSortedHandler -= value;
            }
        }

        /// <summary>
        /// Raised at the end of every dataSource_ListChanged call, after any tree refresh and
        /// before the repaint.
        /// </summary>
        protected virtual void OnDataSourceListChanged(ListChangedEventArgs e)
        {
            // Call the event, if exists

            if (dataSourceListChangedHandler != null)
            {
                dataSourceListChangedHandler(this, e);
            }
        }

        /// <summary>
        /// Invoked by setIndentLevel with the row's cached DataGridViewRow, which may be null if
        /// the row was never cached.
        /// </summary>
        protected virtual void OnRowIndentLevelChanged(DataGridViewRowEventArgs e)
        {
            // Call the event, if exists

            if (rowIndentLevelChangedHandler != null)
            {
                rowIndentLevelChangedHandler(this, e);
            }
        }

        protected virtual void OnRowImageIndexChanged(DataGridViewRowEventArgs e)
        {
            // Call the event, if exists

            if (rowImageIndexChangedHandler != null)
            {
                rowImageIndexChangedHandler(this, e);
            }
        }

        protected virtual void OnRowIsExpandedChanged(DataGridViewRowEventArgs e)
        {
            // Call the event, if exists

            if (rowIsExpandedChangedHandler != null)
            {
                rowIsExpandedChangedHandler(this, e);
            }
        }

        /// <summary>
        /// A handler can set Cancel on the arguments to stop Sort before the base grid reorders
        /// anything.
        /// </summary>
        protected virtual void OnHierarchicalSorting(HierarchicalSortingEventArgs e)
        {
            // Call the event, if exists

            if (hierarchicalSortingHandler != null)
            {
                hierarchicalSortingHandler(this, e);
            }
        }

        /// <summary>
        /// Raised last in Sort, after the old sort glyph has been cleared.
        /// </summary>
        protected virtual void OnHierarchicalSorted(HierarchicalSortedEventArgs e)
        {
            // Call the event, if exists

            if (hierarchicalSortedHandler != null)
            {
                hierarchicalSortedHandler(this, e);
            }
        }

        #region GanttChartView-related events

        [Category("Data"),

        Description("Occurs when the start member of the control is changed")]

        public virtual event EventHandler StartMemberChanged
        {
            add
            {
                startMemberChangedHandler += value;
            }

            remove
            {
                startMemberChangedHandler -= value;
            }
        }

        protected virtual void OnStartMemberChanged()
        {
            // Call the event, if exists

            if (startMemberChangedHandler != null)
            {
                startMemberChangedHandler(this, EventArgs.Empty);
            }
        }

        // Metodo que avisa si el miembro de comienzo fue cambiado
        private void GanttChartView_StartMemberChanged(object sender, EventArgs e)
        {
            // Passes the chart view's notification on as this control's StartMemberChanged event.
            OnStartMemberChanged();
        }

        [Category("Data"),

        Description("Occurs when the work member of the control is changed")]

        public virtual event EventHandler WorkMemberChanged
        {
            add
            {
                workMemberChangedHandler += value;
            }

            remove
            {
                workMemberChangedHandler -= value;
            }
        }

        protected virtual void OnWorkMemberChanged()
        {
            // Call the event, if exists

            if (workMemberChangedHandler != null)
            {
                workMemberChangedHandler(this, EventArgs.Empty);
            }
        }

        private void GanttChartView_WorkMemberChanged(object sender, EventArgs e)
        {
            // Passes the chart view's work-member notification on to WorkMemberChanged
            // subscribers.
            OnWorkMemberChanged();
        }

        [Category("Data"),

        Description("Occurs when the completed work member of the control is changed")]

        public virtual event EventHandler CompletedWorkMemberChanged
        {
            add
            {
                completedWorkMemberChangedHandler += value;
            }

            remove
            {
                completedWorkMemberChangedHandler -= value;
            }
        }

        protected virtual void OnCompletedWorkMemberChanged()
        {
            // Call the event, if exists

            if (completedWorkMemberChangedHandler != null)
            {
                completedWorkMemberChangedHandler(this, EventArgs.Empty);
            }
        }

        private void GanttChartView_CompletedWorkMemberChanged(object sender, EventArgs e)
        {
            // Passes the chart view's completed-work notification on to this control's
            // subscribers.
            OnCompletedWorkMemberChanged();
        }

        [Category("Data"),

        Description("Occurs when the resources member of the control is changed")]

        public virtual event EventHandler ResourcesMemberChanged
        {
            add
            {
                resourcesMemberChangedHandler += value;
            }

            remove
            {
                resourcesMemberChangedHandler -= value;
            }
        }

        protected virtual void OnResourcesMemberChanged()
        {
            // Call the event, if exists

            if (resourcesMemberChangedHandler != null)
            {
                resourcesMemberChangedHandler(this, EventArgs.Empty);
            }
        }

        private void GanttChartView_ResourcesMemberChanged(object sender, EventArgs e)
        {
            // Passes the chart view's resources notification on to this control's subscribers.
            OnResourcesMemberChanged();
        }

        [Category("Data"),

        Description("Occurs when the predecessors member of the control is changed")]

        public virtual event EventHandler PredecessorsMemberChanged
        {
            add
            {
                predecessorsMemberChangedHandler += value;
            }

            remove
            {
                predecessorsMemberChangedHandler -= value;
            }
        }

        protected virtual void OnPredecessorsMemberChanged()
        {
            // Call the event, if exists

            if (predecessorsMemberChangedHandler != null)
            {
                predecessorsMemberChangedHandler(this, EventArgs.Empty);
            }
        }

        private void GanttChartView_PredecessorsMemberChanged(object sender, EventArgs e)
        {
            // Passes the chart view's predecessors notification on to this control's subscribers.
            OnPredecessorsMemberChanged();
        }

        #endregion // GanttChartView-related events

        // Override the OnColumn event handlers to verify that the treeColumnIndex value is always a valid index
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            // The index is checked after the base class has added the column, so Columns.Count
            // already includes it.
            base.OnColumnAdded(e);

            if (treeColumnIndex < 0 || treeColumnIndex >= Columns.Count)
            {
                treeColumnIndex = 0;
            }
        }

        protected override void OnColumnRemoved(DataGridViewColumnEventArgs e)
        {
            // After a removal, an index that now points past the last column falls back to 0.
            // treeColumn is not re-resolved here.
            base.OnColumnRemoved(e);

            if (treeColumnIndex < 0 || treeColumnIndex >= Columns.Count)
            {
                treeColumnIndex = 0;
            }
        }

        // Override the data binding complete to first add all rows, and after that refresh the tree
        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            ((ISupportInitialize)this).BeginInit();

            // The base handling and refreshTree run between BeginInit and EndInit, so the tree
            // state is applied to the new rows as one batch.
            base.OnDataBindingComplete(e);

            // refreshTree runs after base completion, so every bound row exists before the cached
            // tree values are applied.
            refreshTree();

            ((ISupportInitialize)this).EndInit();
        }

        /// <summary>
        /// Keeps the parallel lists in step with new grid rows, handling only e.RowIndex. Unbound,
        /// the row gets level 0, no image, expanded and no children, then padding and chart setup.
        /// Bound, only the row cache gains an entry, because the other lists are filled by
        /// dataSource_ListChanged or refreshTree.
        /// </summary>
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);

            // Captured after the base call. It is true only when the grid has no rows at all at
            // this point.
            bool allRowsRemoved = Rows.Count == 0;

            // With no tracked list, the new row's defaults are inserted here at its index.
            if (dataSource == null)
            {
                // Insert null values to the lists

                indentLevel.Insert(e.RowIndex, 0);

                imageIndex.Insert(e.RowIndex, -1);

                isExpanded.Insert(e.RowIndex, true);

                hasChildRows.Insert(e.RowIndex, false);

                rows.Insert(e.RowIndex, null);

                // Refresh the row

                refreshIndentLevel(e.RowIndex);

                // refreshImageIndex caches the row, and an image index of -1 needs no further
                // checks.
                refreshImageIndex(e.RowIndex);

                // Add the predecessors
                if (AutoManagePredecessors && !IsCurrentRowDirty)
                {
                    ganttChartView.SetPredecessors(e.RowIndex);
                }

                //Metodo que indica que la tarea inicial es padre
                this.ganttChartView.SetInitParentTask(e.RowIndex);
            }
            else
            {
                // Insert the row list item
                if (e.RowIndex >= 0 && e.RowIndex <= rows.Count)
                {
                    // Indexes past the end of the cache are not inserted, which leaves the cache
                    // shorter than Rows.
                    rows.Insert(e.RowIndex, null);
                }

                // Set the row display

                if (imageList != null && indentLevel[e.RowIndex] == 0 && imageIndex[e.RowIndex] >= 0 && imageIndex[e.RowIndex] < imageList.Images.Count && ganttChartView.WorkMember != string.Empty)
                {
                    // For a root row with a valid image index and a work member set, the image is
                    // copied, scaled to the chart's day width by the row height, and stored as the
                    // tree cell's value.
                    Image img = new Bitmap(imageList.Images[imageIndex[e.RowIndex]]);

                    // Resize

                    Bitmap b = new Bitmap(img, new Size(ganttChartView.GetDayWidth(), ganttChartView.TaskDisplayInfos[e.RowIndex].RowHeight));

                    Rows[e.RowIndex].Cells[treeColumnIndex].Value = b;
                }
            }

            // Remove all rows, if the allRowsRemoved variable is set to true
            // This is a hack to refresh the columns with the separator added
            if (allRowsRemoved)
            {
                ((ISupportInitialize)this).BeginInit();
                Rows.Clear();
                ((ISupportInitialize)this).EndInit();
                Refresh();
            }
        }

        /// <summary>
        /// Removes the entries of the deleted rows from the parallel lists and clears the child
        /// flag of a parent that lost its last child. Outside a rebuild, it then unhooks and
        /// rehooks the data source, which runs refreshTree, and re-pads every row.
        /// </summary>
        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            base.OnRowsRemoved(e);

            if (!duringRemoval)
            {
                if (removingRows == null)
                {
                    removingRows = new List<int>();
                }

                // The loop clears the cached entries at e.RowIndex. The parent check runs before
                // the entries are removed, so the removed row still counts as a child at that
                // point.
                for (int rowIndex = e.RowIndex + (e.RowIndex == rows.Count ? -1 : 0); rowIndex >= e.RowIndex && rowIndex < rows.Count && rowIndex >= 0; --rowIndex)
                {
                    // Ensure the parent has no more child rows

                    int parentIndex = GetParentRowIndex(rowIndex);

                    // A root row has no parent (-1), so only its own entries are removed.
                    if (parentIndex >= 0)
                    {
                        List<int> childRows = new List<int>(GetChildRowsIndexes(parentIndex));

                        if (childRows.Count == 0)
                        {
                            // Warning: the event handler should NOT modify the indexes of the rows

                            removingRows.Add(parentIndex);

                            // The parent index is pushed onto removingRows for the duration of the
                            // call. Any removal it triggers then takes the nested branch below
                            // instead of rebuilding the tree. Handlers must not shift row indexes
                            // while it is listed.
                            SetHasChildRows(parentIndex, false);

                            removingRows.Remove(parentIndex);
                        }
                    }

                    // Remove the row data

                    this.indentLevel.RemoveAt(rowIndex);

                    this.imageIndex.RemoveAt(rowIndex);

                    this.isExpanded.RemoveAt(rowIndex);

                    this.hasChildRows.RemoveAt(rowIndex);

                    this.rows.RemoveAt(rowIndex);
                }

                // Ensure no more rows are left

                if (removingRows.Count == 0)
                {
                    // duringRemoval stays true while the source is unhooked and the tree rebuilt,
                    // so removals raised by that work do not re-enter this block.
                    duringRemoval = true;

                    clearDataSource();

                    setDataSource();

                    duringRemoval = false;

                    // Re-pads the remaining rows for their levels after the source has been
                    // rehooked.
                    for (int i = 0; i < Rows.Count; ++i)
                        refreshIndentLevel(i);
                }
            }
            else
            {
                // Remove the added row

                removingRows.RemoveRange(0, removingRows.Count - e.RowCount);

                if (removingRows.Count == 0)
                {
                    int parentIndex = GetParentRowIndex(e.RowIndex);

                    if (parentIndex >= 0)
                    {
                        setIndentLevel(parentIndex, indentLevel[parentIndex], true);

                        setImageIndex(parentIndex, imageIndex[parentIndex], true);

                        setIsExpanded(parentIndex, isExpanded[parentIndex], true);

                        // The parent keeps its child flag only if at least one direct child still
                        // follows it.
                        setHasChildRows(parentIndex, GetChildRowsIndexes(parentIndex).GetEnumerator().MoveNext(), true);
                    }
                }
            }
        }

        /// <summary>
        /// Unhooks the old list, lets the base grid switch sources, then resolves and hooks the new
        /// list. This is all done inside BeginInit/EndInit.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            ((ISupportInitialize)this).BeginInit();
            // The old list is unhooked before the base class switches sources, so its ListChanged
            // no longer reaches this grid.
            clearDataSource();

            base.OnDataSourceChanged(e);

            // setDataSource resolves the new list, subscribes to its ListChanged when it is a
            // binding list, and runs refreshTree.
            setDataSource();
            ((ISupportInitialize)this).EndInit();
        }

        /// <summary>
        /// Same unhook, base change and rehook order as OnDataSourceChanged, but without
        /// BeginInit/EndInit around it.
        /// </summary>
        protected override void OnDataMemberChanged(EventArgs e)
        {
            clearDataSource();

            base.OnDataMemberChanged(e);

            setDataSource();
        }

        /// <summary>
        /// Before each paint, every row is re-padded and any image index past the image list is
        /// reset. This also fills the row cache that other methods read.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            ((ISupportInitialize)this).BeginInit();

            // While the chart is managing data, only the base paint runs and no cached tree state
            // is refreshed.
            if (ganttChartView.Managing)
            {
                ((ISupportInitialize)this).EndInit();
                base.OnPaint(e);

                return;
            }
            SetEnableDataSourceListChanged(false);

            // Indents are not refreshed while the current row has uncommitted edits.
            if (!IsCurrentRowDirty)
            {
                for (int i = 0; i < Rows.Count; ++i)
                    refreshIndentLevel(i);
            }

            // Image indexes are checked on every paint, even while the current row has uncommitted
            // edits.
            for (int i = 0; i < Rows.Count; ++i)
                refreshImageIndex(i);

            base.OnPaint(e);

            SetEnableDataSourceListChanged(true);
            ((ISupportInitialize)this).EndInit();
        }

        /// <summary>
        /// After the base row paint, draws the minus icon for an expanded row or the plus icon for
        /// a collapsed one at the tree cell's content origin, when icons are shown and the cell is
        /// displayed.
        /// </summary>
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);

            if (treeColumnIndex >= 0 && e.RowIndex >= 0)
            {
                DataGridViewCell treeGridCell = Rows[e.RowIndex].Cells[treeColumnIndex];

                if (showPlusMinusIcons && treeGridCell.Displayed)
                {
                    int rowIndex = e.RowIndex;

                    // The icon is chosen by the expansion flag alone, so a row without children
                    // still gets one.
                    if (isExpanded[rowIndex] && treeMinusIcon != null)
                    {
                        e.Graphics.DrawIcon(treeMinusIcon, treeGridCell.ContentBounds.Left, treeGridCell.ContentBounds.Top);
                    }
                    else if (!isExpanded[rowIndex] && treePlusIcon != null)
                    {
                        e.Graphics.DrawIcon(treePlusIcon, treeGridCell.ContentBounds.Left, treeGridCell.ContentBounds.Top);
                    }
                }
            }
        }

        /// <summary>
        /// When the current cell moves, the cached indent level and image index of the new current
        /// row are written back into its item. Each write is flagged, so the ItemChanged it raises
        /// is ignored.
        /// </summary>
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);

            if (CurrentCell == null)
            {
                return;
            }

            // rows[CurrentCell.RowIndex] is used directly, so that row must already have been
            // cached by a paint or padding refresh.
            if (indentLevelMember.Length > 0)
            {
                // Pushes the cached indent level of the current row back to its item, then
                // refreshes the chart.
                setValue(rows[CurrentCell.RowIndex].DataBoundItem, indentLevelMember, indentLevel[CurrentCell.RowIndex], "IndentLevel");
                // The chart items are refreshed after the level write, which can change the
                // hierarchy the chart shows.
                ganttChartView.RefreshItems();
            }
            if (imageIndexMember.Length > 0)
            {
                // Same write-back for the image index, flagged under "ImageIndex".
                setValue(rows[CurrentCell.RowIndex].DataBoundItem, imageIndexMember, imageIndex[CurrentCell.RowIndex], "ImageIndex");
            }
        }

        //Metodo para detectar click en cierre de fila
        protected override void OnCellMouseUp(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseUp(e);

            // Perform expand/close if the user clicked on an applicable tree icon

            if (e.Button == MouseButtons.Left && e.ColumnIndex == treeColumnIndex && e.RowIndex >= 0 && showPlusMinusIcons)
            {
                DataGridViewCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex];

                // The hit test is relative to the content bounds, the same origin OnRowPostPaint
                // draws the icon at.
                int x = e.X - cell.ContentBounds.Left;

                int y = e.Y - cell.ContentBounds.Top;

                // For example, with a 16-px icon and the content starting 20 px into the cell, a
                // click at X 30 gives x 10, inside the icon, while X 40 gives 20, outside it.
                bool onPlus = treePlusIcon != null && x >= 0 && x < treePlusIcon.Width && y >= 0 && y < treePlusIcon.Height;

                bool onMinus = treeMinusIcon != null && x >= 0 && x < treeMinusIcon.Width && y >= 0 && y < treeMinusIcon.Height;

                // Only the icon that matches the current state is acted on, and CanClose or
                // CanExpand must also find deeper rows after the row.
                if (isExpanded[e.RowIndex] && onMinus && CanClose(e.RowIndex))
                {
                    this.expandiendo = true;
                    Close(e.RowIndex);

                    this.expandiendo = false;
                }
                else if (!isExpanded[e.RowIndex] && onPlus && CanExpand(e.RowIndex))
                {
                    this.expandiendo = true;
                    Expand(e.RowIndex);
                    this.expandiendo = false;
                }
            }

            // Clear the selection
            if (!DesignMode)
            {
                // Selection is cleared after every mouse-up at run time, not only after tree
                // clicks.
                ClearSelection();
            }
        }

        /// <summary>
        /// Alt+Left/Right raises or lowers the current row's indent, and Control+Left/Right expands
        /// or closes it. Each happens only if its Can* check passes, and the key is then passed to
        /// base.OnKeyDown.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // IncreaseIndent / DecreaseIndent
            if (allowIndentLevelKeyUserInteraction && e.Modifiers == Keys.Alt && (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right))
            {
                // CurrentCell is dereferenced, so this key handling needs a current cell.
                int rowIndex = CurrentCell.RowIndex;

                // IncreaseIndent
                if (e.KeyCode == Keys.Right && CanIncreaseIndent(rowIndex))
                {
                    IncreaseIndent(rowIndex);
                }

                // DecreaseIndent
                else if (e.KeyCode == Keys.Left && CanDecreaseIndent(rowIndex))
                {
                    DecreaseIndent(rowIndex);
                }
            }

            // Expand/Close
            else if (allowIsExpandedKeyUserInteraction && e.Modifiers == Keys.Control && (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right))
            {
                // Same requirement: Control+arrow needs a current cell.
                int rowIndex = CurrentCell.RowIndex;

                // Expand
                if (e.KeyCode == Keys.Right && CanExpand(rowIndex))
                {
                    Expand(rowIndex);
                }

                // Close
                else if (e.KeyCode == Keys.Left && CanClose(rowIndex))
                {
                    Close(rowIndex);
                }
            }

            // Call base.OnKeyDown

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Right-clicks, and any click on the tree column header, never reach the base handler, so
        /// they neither sort nor raise ColumnHeaderMouseClick.
        /// </summary>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Disable sorting by clicking on the tree column

            if (e.Button == MouseButtons.Left && e.ColumnIndex != treeColumnIndex)
            {
                base.OnColumnHeaderMouseClick(e);
            }
        }

        #endregion // Event Handlers

        #region Sort Methods

        /// <summary>
        /// Raises HierarchicalSorting and, unless it is cancelled, lets the base grid sort. It then
        /// records the column and direction, clears the previous column's glyph and raises
        /// HierarchicalSorted.
        /// </summary>
        public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
        {
            HierarchicalSortingEventArgs e = new HierarchicalSortingEventArgs(dataGridViewColumn, direction);

            OnHierarchicalSorting(e);

            if (!e.Cancel)
            {
                DataGridViewColumn oldDataGridViewColumn = SortedColumn;

                // duringSort covers only the base sort call.
                duringSort = true;

                base.Sort(dataGridViewColumn, direction);

                duringSort = false;

                lastSortDirection = new KeyValuePair<DataGridViewColumn, ListSortDirection>(dataGridViewColumn, direction);

                if (oldDataGridViewColumn != null)
                {
                    // Only the glyph of the previously sorted column is cleared.
                    oldDataGridViewColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                OnHierarchicalSorted(new HierarchicalSortedEventArgs(dataGridViewColumn, direction));
            }
        }

        /// <summary>
        /// Starts the hierarchical sort at index -1, which stands for the invisible root, so the
        /// level-0 rows are sorted first.
        /// </summary>
        public override void Sort(IComparer comparer)
        {
            Sort(-1, comparer);
        }

        /// <summary>
        /// Orders one sibling group, either the roots or the direct children of parentIndex, by
        /// data-bound item with the given comparer. It writes the items back into the source slots
        /// and recurses into each member. DataSource must be an IList that can be written to.
        /// </summary>
        private void Sort(int parentIndex, IComparer comparer)
        {
            List<KeyValuePair<int, object>> childRows = new List<KeyValuePair<int, object>>();

            // findRows is a lazy iterator. It is enumerated again for the recursion below, after
            // levels and items have changed.
            IEnumerable<int> findRows = parentIndex < 0 ? GetRootRowIndexes() : GetChildRowsIndexes(parentIndex);

            // Collect the child rows

            foreach (int index in findRows)
            {
                // Each pair keeps the row index next to the item bound to it at collection time.
                childRows.Add(new KeyValuePair<int, object>(index, Rows[index].DataBoundItem));
            }

            // The rows are sorted by their data-bound items, while each pair keeps its original
            // row index, so the sorted items can be written back into the same slots.
            childRows.Sort(new Comparison<KeyValuePair<int, object>>((a, b) => comparer.Compare(a.Value, b.Value)));

            // Reset the child rows indent levels to one level below their parent's indent level

            int noChildIndentLevel = parentIndex < 0 ? -1 : indentLevel[parentIndex];

            // Each sibling is set exactly one level below its parent. For example, under a parent
            // at level 1 every child becomes level 2, and at the root -1 + 1 gives 0.
            foreach (KeyValuePair<int, object> child in childRows)
            {
                indentLevel[child.Key] = noChildIndentLevel + 1;
            }

            // Replace the data source values

            IList source = (IList)DataSource;

            // Writes the sorted items back into the source slots, starting at the index of the
            // first collected row.
            int start = 0, end = childRows.Count;

            while (start < end)
            {
                int index = childRows[start].Key;

                while (start < end && childRows[start].Key == index)
                {
                    foreach (KeyValuePair<int, object> child in childRows)
                    {
                        if (index == child.Key)
                        {
                            source[index++] = child.Value;

                            ++start;

                            break;
                        }
                    }
                }
            }

            // Sort all the children

            foreach (int index in findRows)
            {
                // Only rows still deeper than the base level are recursed into, so each branch is
                // sorted independently.
                if (indentLevel[index] > noChildIndentLevel)
                {
                    // The recursion uses the same comparer, so every branch is sorted by the same
                    // rule.
                    Sort(index, comparer);
                }
            }
        }

        #endregion // Sort Methods

        #region Non Public Data Binding Methods

        /// <summary>
        /// Caches Rows[rowIndex] and sets the tree cell's left padding from the row's level. An
        /// out-of-range row, a mismatched list, or a tree column index outside the columns returns
        /// without any change.
        /// </summary>
        private void refreshIndentLevel(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= Rows.Count || rowIndex >= rows.Count || rowIndex >= indentLevel.Count || treeColumnIndex < 0 || treeColumnIndex >= Columns.Count)
            {
                return;
            }

            // Cache the displayed row

            rows[rowIndex] = Rows[rowIndex];

            // Indent the tree cell content according to the row indent level

            DataGridViewCellStyle style = rows[rowIndex].Cells[treeColumnIndex].Style;

            // AddIndentLevel is only ever -1, 0 or 1, so it shifts every row by at most one level
            // without changing the stored levels.
            int level = indentLevel[rowIndex] + addIndentLevel;

            // The left padding reserves room for the indent, the plus/minus icon and the row
            // image. For example, level 2, indentation 16, a 16-px icon and a 16-px image give
            // 2*16 + 16 + 16 = 64 px. A level pushed below zero by AddIndentLevel counts as 0.
            int left = (level > 0 ? level : 0) * indentationWidth + (showPlusMinusIcons ? TreeIconWidth : 0) + TreeImageWidth;

            // Padding is assigned only when the left value differs, so an unchanged row keeps its
            // style as it is on every paint.
            if (style.Padding.Left != left)
            {
                style.Padding = new Padding(left, style.Padding.Top, style.Padding.Right, style.Padding.Bottom);
            }
        }

        /// <summary>
        /// Caches the row and resets an image index that is past the image list to -1. Values of -1
        /// or below are kept, and nothing is reset when there is no image list.
        /// </summary>
        private void refreshImageIndex(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= Rows.Count || rowIndex >= rows.Count || rowIndex >= imageIndex.Count)
            {
                return;
            }

            // Cache the displayed row

            rows[rowIndex] = Rows[rowIndex];

            // Reset image indexes that are not available in the image list

            if (imageList != null && imageIndex[rowIndex] >= imageList.Images.Count)
            {
                // An image index beyond the image list becomes -1.
                imageIndex[rowIndex] = -1;
            }
        }

        /// <summary>
        /// Reads one row's expansion flag from its item again when IsExpandedMember is set. Rows
        /// past the end of the list keep their cached value.
        /// </summary>
        private void refreshIsExpanded(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= Rows.Count || rowIndex >= isExpanded.Count)
            {
                return;
            }

            // Read the is expanded value of the databound item

            if (isExpandedMember.Length > 0 && dataSource != null && rowIndex < dataSource.Count)
            {
                isExpanded[rowIndex] = getValue<bool>(dataSource[rowIndex], isExpandedMember);
            }
        }

        /// <summary>
        /// Gives the current tree column automatic sorting back. With no tree column it does
        /// nothing.
        /// </summary>
        private void clearTreeColumn()
        {
            if (treeColumn != null)
            {
                treeColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            }
        }

        /// <summary>
        /// Takes treeColumn from the index, or null if the index is out of range. The tree column
        /// gets the fixed header text and is made unsortable, and rows are re-padded only when a
        /// list is tracked.
        /// </summary>
        private void refreshTreeColumn()
        {
            treeColumn = (treeColumnIndex >= 0 && treeColumnIndex < Columns.Count) ? Columns[treeColumnIndex] : null;

            if (treeColumn != null)
            {
                treeColumn.HeaderText = "ID   task name";
                treeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            if (dataSource != null)
            {
                for (int i = 0; i < Rows.Count; ++i)
                    refreshIndentLevel(i);
            }
        }

        /// <summary>
        /// With no tracked list it does nothing. Otherwise it either re-applies the cached values
        /// or rebuilds every parallel list from the bound items.
        /// </summary>
        private void refreshTree()
        {
            if (dataSource == null)
            {
                return;
            }

            // For the same source, the cached values are pushed back through the setters, which
            // leaves unchanged entries untouched. Any other source is rebuilt from scratch.
            if (dataSource != null && DataSource == dataSource)
            {
                for (int indentLevelIndex = 0; indentLevelIndex < indentLevel.Count; ++indentLevelIndex)
                {
                    setIndentLevel(indentLevelIndex, indentLevel[indentLevelIndex], false);
                }

                for (int imageIndexIndex = 0; imageIndexIndex < imageIndex.Count; ++imageIndexIndex)
                {
                    setImageIndex(imageIndexIndex, imageIndex[imageIndexIndex], false);
                }

                for (int isExpandedIndex = 0; isExpandedIndex < isExpanded.Count; ++isExpandedIndex)
                {
                    setIsExpanded(isExpandedIndex, isExpanded[isExpandedIndex], false);
                }
            }
            else
            {
                // Clear properties

                indentLevel.Clear();

                imageIndex.Clear();

                isExpanded.Clear();

                hasChildRows.Clear();

                rows.Clear();

                // Store the new data source

                dataSource = DataSource as IList;

                if (dataSource == null && DataMember.Length > 0)
                {
                    // When DataSource is a container and not a list, the CurrencyManager for
                    // DataSource plus DataMember supplies the list.
                    CurrencyManager manager = BindingContext[DataSource, DataMember] as CurrencyManager;

                    if (manager != null)
                    {
                        dataSource = manager.List;
                    }
                }

                // Initialize row properties

                if (dataSource != null)
                {
                    collectDataSourceInitialValues(dataSource);

                    // Rows and ganttChartView.Tasks share indexes here. Root rows whose task is
                    // hidden start out invisible.
                    if (GetRootRowIndexes() != null)
                    {
                        foreach (int index in GetRootRowIndexes())
                        {
                            // Tasks is indexed like the rows, so each root row index must also be
                            // a valid task index.
                            if (ganttChartView.Tasks[index].Hide == true)
                            {
                                Rows[index].Visible = false;
                            }
                        }

                        // The chart view's IgnoreEvent flag is cleared once the root rows have
                        // been set up.
                        ganttChartView.IgnoreEvent = false;
                    }
                }
            }
        }

        private void clearDataSource()
        {
            if (dataSource != null)
            {
                IBindingList bindingList = dataSource as IBindingList;

                if (bindingList != null)
                {
                    // Removing a newly created delegate still unsubscribes, because delegates
                    // compare by target and method.
                    bindingList.ListChanged -= new ListChangedEventHandler(dataSource_ListChanged);
                }

                dataSource = null;
            }
        }

        /// <summary>
        /// Resolves the list in the same way as refreshTree, subscribes to ListChanged for binding
        /// lists, then calls refreshTree. For a plain IList source, dataSource now equals
        /// DataSource, so refreshTree takes its re-apply path. Only a list reached through
        /// DataMember is rebuilt.
        /// </summary>
        private void setDataSource()
        {
            dataSource = DataSource as IList;

            if (dataSource == null && DataMember.Length > 0)
            {
                CurrencyManager manager = BindingContext[DataSource, DataMember] as CurrencyManager;

                if (manager != null)
                {
                    dataSource = manager.List;
                }
            }

            if (dataSource != null)
            {
                IBindingList bindingList = dataSource as IBindingList;

                if (bindingList != null)
                {
                    bindingList.ListChanged += new ListChangedEventHandler(dataSource_ListChanged);
                }

                refreshTree();
            }
        }

        /// <summary>
        /// Checks the bound member types on the first item, then appends one entry per item to the
        /// indent, expansion, child and image lists. An empty list adds nothing and does not change
        /// the selection colors.
        /// </summary>
        private void collectDataSourceInitialValues(System.Collections.IList dataSource)
        {
            // Validate data bindings

            if (dataSource.Count > 0)
            {
                object firstObject = dataSource[0];

                #region Validate indent level data member
                // Without both tree icons and an image list, selection is drawn transparent with
                // black text.
                if (treeMinusIcon == null || treePlusIcon == null || imageList == null)
                {
                    this.DefaultCellStyle.SelectionBackColor = Color.Transparent;
                    this.DefaultCellStyle.SelectionForeColor = Color.Black;
                }

                if (indentLevelMember.Length != 0)
                {
                    // Only the first item's property type is checked. Items are assumed to share
                    // that type.
                    if (firstObject.GetType().GetProperty(indentLevelMember, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase).PropertyType != typeof(int))
                    {
                        throw new NotSupportedException("The datasource IndentLevelMember property should be integer");
                    }
                }

                #endregion // Validate indent level data member

                #region Validate image index data member

                if (imageIndexMember.Length != 0)
                {
                    // The image member must be exactly int on the first item, or
                    // NotSupportedException is thrown.
                    if (firstObject.GetType().GetProperty(imageIndexMember, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase).PropertyType != typeof(int))
                    {
                        throw new NotSupportedException("The datasource ImageIndexMember property should be integer");
                    }
                }

                #endregion // Validate image index data member

                #region Validate is expanded data member

                if (isExpandedMember.Length != 0)
                {
                    // The expansion member must be exactly bool on the first item, or
                    // NotSupportedException is thrown.
                    if (firstObject.GetType().GetProperty(isExpandedMember, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase).PropertyType != typeof(bool))
                    {
                        throw new NotSupportedException("The datasource IsExpandedMember property should be boolean");
                    }
                }

                #endregion // Validate is expanded data member
                // Managing stays true while values are collected, and OnPaint skips its tree
                // refresh during that time.
                this.ganttChartView.Managing = true;
                // Collect the item values

                for (int i = 0; i < dataSource.Count; ++i)
                {
                    // Indent level
                    if (indentLevelMember.Length > 0)
                    {
                        // getValue throws when an item lacks the property, and its unboxing cast
                        // throws when the value is not an int.
                        indentLevel.Add(getValue<int>(dataSource[i], indentLevelMember));
                    }
                    else
                    {
                        indentLevel.Add(0);
                    }

                    // Is expanded and has child rows
                    if (isExpandedMember.Length > 0)
                    {
                        // Expansion flags come straight from the items. A null value becomes
                        // false, so that row starts collapsed.
                        isExpanded.Add(getValue<bool>(dataSource[i], isExpandedMember));

                        hasChildRows.Add(false);
                    }
                    else
                    {
                        isExpanded.Add(true);

                        hasChildRows.Add(false);
                    }

                    // Image index

                    imageIndex.Add(imageIndexMember.Length > 0 ? getValue<int>(dataSource[i], imageIndexMember) : -1);
                }

                // Managing is cleared only if every item has been read. An exception thrown above
                // leaves it set.
                this.ganttChartView.Managing = false;
            }
        }

        /// <summary>
        /// An empty property name yields default(T) and a null value yields default(T). A missing
        /// property throws. The cast unboxes, so the property must hold exactly T.
        /// </summary>
        private T getValue<T>(object obj, string propertyName) where T : struct
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return default(T);
            }

            PropertyInfo pi = obj.GetType().GetProperty(propertyName, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);

            if (pi == null)
            {
                throw new NotSupportedException(string.Format("The datasource does not have a \"{0}\" public property", propertyName));
            }
            else
            {
                // A property getter that throws surfaces here as a TargetInvocationException from
                // reflection.
                object val = pi.GetValue(obj, null);

                return val == null ? default(T) : (T)val;
            }
        }

        /// <summary>
        /// Writes one struct value to a public property found by reflection, without regard to
        /// case. A missing property throws NotSupportedException before any flag is set.
        /// </summary>
        private void setValue<T>(object obj, string propertyName, T value, string setInSetValue) where T : struct
        {
            // Validate property name

            PropertyInfo pi = obj.GetType().GetProperty(propertyName, BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);

            if (pi == null)
            {
                throw new NotSupportedException(string.Format("The datasource does not have a \"{0}\" public property", propertyName));
            }

            // The flag is keyed by the label so that dataSource_ListChanged ignores the
            // ItemChanged raised by this write. finally clears it even if the setter throws.
            try
            {
                // Ensure setValue will not be recalled

                inSetValue[setInSetValue] = true;

                pi.SetValue(obj, value, null);
            }
            finally
            {
                inSetValue[setInSetValue] = false;
            }
        }

        /// <summary>
        /// Handles binding-list notifications. ItemAdded inserts entries, ItemChanged re-reads the
        /// level and image of one item unless setValue is writing it, and Reset only deselects.
        /// Those three request refreshTree. Every call, whatever its type, ends by clearing the
        /// selection, raising DataSourceListChanged and repainting.
        /// </summary>
        private void dataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            bool refresh = false;

            switch (e.ListChangedType)
            {
                #region ItemAdded

                case ListChangedType.ItemAdded:
                    {
                        // NewIndex up to rows.Count inserts at that position. A larger index
                        // appends the entries instead.
                        if (e.NewIndex >= 0 && e.NewIndex <= rows.Count)
                        {
                            indentLevel.Insert(e.NewIndex, getValue<int>(dataSource[e.NewIndex], indentLevelMember) != null ? (int)getValue<int>(dataSource[e.NewIndex], indentLevelMember) : 0);

                            imageIndex.Insert(e.NewIndex, getValue<int>(dataSource[e.NewIndex], imageIndexMember) != null ? (int)getValue<int>(dataSource[e.NewIndex], imageIndexMember) : 0);

                            // New items start expanded with no children, whatever IsExpandedMember
                            // holds.
                            isExpanded.Insert(e.NewIndex, true);

                            hasChildRows.Insert(e.NewIndex, false);

                            rows.Insert(e.NewIndex, null);
                        }
                        else
                        {
                            indentLevel.Add(getValue<int>(dataSource[e.NewIndex], indentLevelMember) != null ? (int)getValue<int>(dataSource[e.NewIndex], indentLevelMember) : 0);

                            imageIndex.Add((int)(getValue<int>(dataSource[e.NewIndex], imageIndexMember) != null ? (int)getValue<int>(dataSource[e.NewIndex], imageIndexMember) : 0));

                            isExpanded.Add(true);

                            hasChildRows.Add(false);

                            rows.Add(null);
                        }

                        refresh = true;

                        break;
                    }

                #endregion // ItemAdded

                #region ItemChanged

                case ListChangedType.ItemChanged:
                    {
                        // An index outside the list leaves refresh false, so only the common tail
                        // below runs.
                        if (e.NewIndex >= 0 && e.NewIndex < dataSource.Count)
                        {
                            // indentLevel --> NewIndex is rowIndex from row added
                            if (!inSetValue.ContainsKey("IndentLevel") || inSetValue["IndentLevel"] == false)
                            {
                                // The value passes through setIndentLevel, so a level beyond
                                // MaximumIndentLevel is clamped before it is cached.
                                setIndentLevel(e.NewIndex, getValue<int>(dataSource[e.NewIndex], indentLevelMember) != null ? (int)getValue<int>(dataSource[e.NewIndex], indentLevelMember) : 0, false);
                            }

                            // imageIndex
                            if (!inSetValue.ContainsKey("ImageIndex") || inSetValue["ImageIndex"] == false)
                            {
                                setImageIndex(e.NewIndex, getValue<int>(dataSource[e.NewIndex], imageIndexMember) != null ? (int)getValue<int>(dataSource[e.NewIndex], imageIndexMember) : 0, false);
                            }

                            // refreshTree then re-applies every cached value for the same list, or
                            // rebuilds when the list came through DataMember.
                            refresh = true;
                        }

                        break;
                    }

                #endregion // ItemChanged

                #region Reset

                case ListChangedType.Reset:
                    {
                        // The selection is read into a collection first, then each row in it is
                        // deselected.
                        DataGridViewSelectedRowCollection selectedRows = this.SelectedRows;

                        // Every selected row is deselected before a reset rebuilds the tree.
                        foreach (DataGridViewRow dataRow in selectedRows)
                        {
                            dataRow.Selected = false;
                        }

                        refresh = true;

                        break;
                    }

                #endregion // Reset
            }

            if (refresh)
            {
                refreshTree();
            }

            // The selection is cleared for every notification type, including those that do not
            // refresh the tree.
            ClearSelection();

            // Subscribers are notified after the tree state has been updated, then the grid is
            // repainted.
            OnDataSourceListChanged(e);
            Refresh();
        }

        #endregion // Non Public Data Binding Methods

        [Category("Behavior"),

        Description("Occurs when a property of the control is changed")]

        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                propertyChangedHandler += value;
            }

            remove
            {
                propertyChangedHandler -= value;
            }
        }

        private bool enableDataSourceListChanged = false;

        internal void SetEnableDataSourceListChanged(bool enable)
        {
            if (!enable)
            {
                enableDataSourceListChanged = enable;
            }
        }

        public bool EnableDataSourceListChanged
        {
            get { return enableDataSourceListChanged; }

            set
            {
                // Set the enableDataSourceListChanged flag
                enableDataSourceListChanged = value;
            }
        }

        public void CambioDataSource()
        {
            // Runs the data-source change sequence again for the current DataSource: unhook, base
            // handling, rehook and tree refresh, all inside BeginInit/EndInit.
            OnDataSourceChanged(new EventArgs());
        }

        private void Test()
        {
            Rows[0].Visible = false;
        }

        /// <summary>
        /// Sets special visibility of child rows of row with given
        /// rowIndex, taking into account whether parent row is
        /// currently expanded (show child rows), or collapsed (hide
        /// child rows).
        /// </summary>
        /// <param name="rowIndex">Currently expanded, or collapsed, parent row index.</param>
        /// <param name="expanded">True if expanding; false if collapsing.</param>
        public void SetIsVisible(
            int rowIndex,
            bool expanded)
        {
            {
                // Set is visible for all children that are on the first level
                bool canBeVisible = expanded;

                // Descendants of collapsed children are left as they are. Only branches under
                // expanded children follow the parent.
                foreach (int childRowIndex in GetChildRowsIndexes(rowIndex))
                {
                    rows[childRowIndex].Visible = canBeVisible;

                    // If the child row is expanded, then all its children's rows should be made visible (recursively)

                    if (isExpanded[childRowIndex])
                    {
                        foreach (int subchildRowIndex in GetAllLevelsChildRowsIndexes(childRowIndex))
                        {
                            rows[subchildRowIndex].Visible = canBeVisible;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Performs necessary updates when row state has changed
        /// </summary>
        /// <param name="rowIndex">Changed row index.</param>
        /// <param name="e">Event arguments.</param>
        protected override void OnRowStateChanged(int rowIndex, System.Windows.Forms.DataGridViewRowStateChangedEventArgs e)
        {
            // The base handling runs first, so the row's new state is already in place when it is
            // read below.
            base.OnRowStateChanged(rowIndex, e);

            // Only Visible changes are handled. Selection and other state changes pass through to
            // the base class alone.
            if (e.StateChanged == DataGridViewElementStates.Visible &&
                GetAllLevelsParentRowsIndexes(rowIndex) != null)
            {
                // Visibility is the trigger: a row that becomes visible is treated as expanded and
                // one that becomes hidden as collapsed.
                bool show = (rows[rowIndex].State & DataGridViewElementStates.Visible) != 0;
                // DataSource must be an IList, or this cast throws.
                IList source = (IList)DataSource;

                // Every preceding row shallower than this one takes the same visibility, so
                // showing a deep row also shows the rows above it.
                foreach (int parentRowIndex in
                    GetAllLevelsParentRowsIndexes(rowIndex))
                {
                    // Setting Visible on each ancestor raises OnRowStateChanged for that row as
                    // well, so the handling below runs again for each one.
                    rows[parentRowIndex].Visible = show;
                }

                //When row expansion occurs, rows are visible, when collapsing they're not visible
                if (show)
                {
                    // Makes the expansion flag match the visibility. setIsExpanded then changes
                    // the child rows' visibility, which re-enters this method for each child.
                    SetIsExpanded(rowIndex, true);

                    // topLevel is consumed on the first expansion only. It records the task id of
                    // this row and marks that task as a parent, and then it is cleared.
                    if (ganttChartView.topLevel == true)
                    {
                        ganttChartView.initBranch[rowIndex] = ganttChartView.Tasks[rowIndex].Id;
                        ganttChartView.topLevel = false;
                        if (ganttChartView.initBranch[rowIndex] > 0)
                            ganttChartView.SetParentTask(ganttChartView.initBranch[rowIndex]);
                    }

                    if (GetAllLevelsParentRowsIndexes(rowIndex) == null)
                        ganttChartView.initBranch[rowIndex] = 0;
                    else
                        ganttChartView.initBranch[rowIndex] = Rows[ganttChartView.initBranch[rowIndex]].Cells["id"].RowIndex;

                    // The chart's parent recalculation runs only when the row is expanded, the
                    // chart's ExpandAll is off and init is set.
                    if (isExpanded[rowIndex] && !ganttChartView.ExpandAll && ganttChartView.init)
                    {
                        ganttChartView.DeleteParentTask(Tasks.TaskTransitions.CurrentTask.Id);
                        ganttChartView.DoParentWorkProcess();
                        ganttChartView.DoParentStartProcess();
                        ganttChartView.RefreshItems();
                    }

                    // Same three chart view flags as in ExpandAll and CloseAll.
                    ganttChartView.redo = true;
                    ganttChartView.moved = false;
                    ganttChartView.deselect = true;
                }
                else
                {
                    // On collapse, parent work is recalculated before the flag is cleared, but
                    // only while init is false.
                    if (isExpanded[rowIndex] && !ganttChartView.init)

                        ganttChartView.DoParentWorkProcess();

                    SetIsExpanded(rowIndex, false);

                    // Deselects the first and last cells of a collapsed row so that no highlight
                    // stays on it.
                    rows[rowIndex].Cells[0].Selected = false;
                    // Cambio para ocultar resalto gris de las filas de la grid hacia abajo
                    rows[rowIndex].Cells[rows[rowIndex].Cells.Count - 1].Selected = false;
                    ganttChartView.redo = true;
                    ganttChartView.moved = false;
                    ganttChartView.deselect = true;
                }

                // The chart items are refreshed for every visibility change, expand or collapse.
                ganttChartView.RefreshItems();
                //Code to display message that progress can no longer be managed when expanded parent tasks change state
                int currentRowIndex = GetParentRowIndex(rowIndex);
                string state = show ? "Expand" : "Collapse";

                if (show)//Passes parent task
                {
                    //Gets parentrowindex
                    currentRowIndex = GetParentRowIndex(rowIndex);
                    // A root row has no parent, so the scan starts at the row itself.
                    if (currentRowIndex == -1)
                        currentRowIndex = rowIndex;
                }
                else
                {
                    currentRowIndex = rowIndex;
                }

                // The scan starts at the parent row on expand, or at the row itself on collapse.
                // It stops at the first level-0 item that matches the current state, so at most
                // one dialog is shown per state change.
                for (int i = currentRowIndex; i < source.Count; i++)
                {
                    // Without IndentLevelMember the loop does nothing, so no dialog is ever shown.
                    if (indentLevelMember.Length > 0)
                    {
                        // Each level is read by reflection from the bound item, not from the
                        // cached indentLevel list.
                        if (getValue<int>(source[i], indentLevelMember) == 0 && state == "Collapse")
                        {
                            //Line to display message box
                            DialogResult operationResult = DialogResult.No;

                            // No dialog is shown while the form is closing, and operationResult
                            // then stays No without any row being re-expanded.
                            if (!ganttChartView.FormClosing)
                            {
                                // The dialog offers Yes and Cancel, with Yes as the default
                                // button.
                                XtraInputBoxArgs args = new XtraInputBoxArgs();
                                args.Caption = "Administrar el avance de las tareas internas";
                                args.Prompt = "Cuando una tarea se oculta, el avance se maneja de manera independiente. Seleccionar 'Sí' para continuar con esta configuración o seleccionar 'Cancelar' para restaurar el estado anterior. ";
                                args.DefaultButtonIndex = 0;
                                args.Buttons = new DialogResult[] { DialogResult.Yes, DialogResult.Cancel };

                                DialogResult dialog = XtraInputBox.Show(args);

                                // SetPendingDate is set whenever the dialog was shown, whichever
                                // button was pressed.
                                ganttChartView.SetPendingDate = true;

                                if (dialog == DialogResult.Yes)
                                    ganttChartView.AutoSetPending = true;
                                else
                                    operationResult = DialogResult.Cancel;

                                // Choosing Cancel sets operationResult to Cancel, so this branch
                                // re-expands the row. Yes takes the else branch, which removes
                                // the row from boldList and records it as expanded.
                                if (operationResult == DialogResult.Cancel)
                                {
                                    //If data is not saved, expand row and break for loop
                                    SetIsExpanded(currentRowIndex, true);

                                    break;
                                }
                                else
                                {
                                    //Else just take out current row from bold list and expand the row
                                    ganttChartView.boldList.Remove(currentRowIndex);

                                    // state is switched, but the break right below ends the loop
                                    // before it could be used.
                                    state = "Expand";

                                    // Records the row as expanded in the chart view's own
                                    // collection after a Yes.
                                    ganttChartView.isExpanded.Add(currentRowIndex, true);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (getValue<int>(source[i], indentLevelMember) == 0 && state == "Expand")
                            {
                                // Runs only when the row is in boldList and AutoSetPending is on.
                                // The value read is not stored.
                                if (ganttChartView.boldList.Contains(currentRowIndex) && ganttChartView.AutoSetPending)
                                    getValue<bool>(source[currentRowIndex], ganttChartView.IsManualMember);

                                // The first level-0 item met on an Expand ends the scan whether or
                                // not the read above ran.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the components container first, then the base grid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Carries the requested column and direction to HierarchicalSorting handlers. A handler
        /// sets Cancel to true to stop Sort before anything is reordered.
        /// </summary>
        public class HierarchicalSortingEventArgs : EventArgs
        {
            private DataGridViewColumn column;
            private ListSortDirection sortDirection;
            private bool cancel;

            public HierarchicalSortingEventArgs(DataGridViewColumn column, ListSortDirection sortDirection)
            {
                this.column = column;
                this.sortDirection = sortDirection;
            }

            public DataGridViewColumn Column
            {
                get { return column; }
            }

            public ListSortDirection SortDirection
            {
                get { return sortDirection; }
            }

            public bool Cancel
            {
                get { return cancel; }
                set { cancel = value; }
            }
        }

        /// <summary>
        /// Passed to HierarchicalSorted with the column and direction that were actually used.
        /// </summary>
        public class HierarchicalSortedEventArgs : EventArgs
        {
            private DataGridViewColumn column;
            private ListSortDirection sortDirection;

            public HierarchicalSortedEventArgs(DataGridViewColumn column, ListSortDirection sortDirection)
            {
                this.column = column;
                this.sortDirection = sortDirection;
            }

            public DataGridViewColumn Column
            {
                get { return column; }
            }

            public ListSortDirection SortDirection
            {
                get { return sortDirection; }
            }
        }

        /// <summary>
        /// Compares two items by the value of one public property, found by reflection without
        /// regard to case. The stored direction decides whether the result is negated.
        /// </summary>
        internal class Comparer : IComparer
        {
            private string propertyName;
            private ListSortDirection direction;

            public Comparer(string propertyName, ListSortDirection direction)
            {
                this.propertyName = propertyName;
                this.direction = direction;
            }

            public int Compare(object x, object y)
            {
                // A value that does not implement IComparable is treated as null.
                IComparable valueX = GetValue(x, propertyName) as IComparable;
                object valueY = GetValue(y, propertyName);

                int result;

                if (valueX == null)
                {
                    result = valueY == null ? 0 : -1;
                }
                else if (valueY == null)
                {
                    result = 1;
                }
                else
                {
                    // CompareTo receives the other value as an object, so both values must be of
                    // compatible types. For example, an int compared with a string throws
                    // ArgumentException.
                    result = valueX.CompareTo(valueY);
                }

                // Ascending order puts nulls first. Descending negates the result, which puts them
                // last.
                return direction == ListSortDirection.Ascending ? result : -result;
            }

            /// <summary>
            /// A null item or a missing property yields null, which Compare orders before every
            /// non-null value when ascending.
            /// </summary>
            private static object GetValue(object obj, string propertyName)
            {
                if (obj == null)
                {
                    return null;
                }

                PropertyInfo pi = obj.GetType().GetProperty(propertyName, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);

                return pi == null ? null : pi.GetValue(obj, null);
            }
        }
    }
}
