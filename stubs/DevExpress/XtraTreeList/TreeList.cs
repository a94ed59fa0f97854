// Stand-in for DevExpress XtraTreeList: TreeList, a control that holds a tree of nodes and draws
// them as rows under column headers. Nodes come from a DataSource (linked by KeyFieldName and
// ParentFieldName) or are appended one by one. The control draws itself, raising the custom draw
// events as it paints each part; it focuses, selects, expands, edits and scrolls nodes with the
// mouse and keyboard, raising the matching events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Painter;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    public class TreeList : Control, ISupportInitialize
    {
        private const int LevelIndent = 18;
        private readonly VScrollBar scrollBar = new VScrollBar();
        private object dataSource;
        private IList list;
        private PropertyDescriptorCollection properties;
        private TreeListNode focusedNode;
        private TreeListColumn focusedColumn;
        private TreeListPainter painter;
        private TextEdit editor;
        private int nextId;
        private int updateCount;
        private int topVisibleNodeIndex;
        private int columnPanelRowHeight = -1;
        private List<TreeListNode> shownNodes;
        private TreeListOptionsView optionsView;
        private string activeFilterString = string.Empty;
        private bool focusedNodeModified;

        public TreeList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            NodesIterator = new TreeListNodesIterator(this);
            Selection = new TreeListMultiSelection(this);
            ViewInfo = new TreeListViewInfo(this);
            BackColor = SystemColors.Window;
            scrollBar.Dock = DockStyle.Right;
            scrollBar.Visible = false;
            scrollBar.ValueChanged += delegate { TopVisibleNodeIndex = scrollBar.Value; };
            Controls.Add(scrollBar);
        }

        #region Events

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event BeforeExpandEventHandler BeforeExpand;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event CellValueChangedEventHandler CellValueChanged;
        public event ValidateNodeEventHandler ValidateNode;
        public event ColumnChangedEventHandler ColumnChanged;
        public event ColumnChangedEventHandler ColumnWidthChanged;
        public event EventHandler LayoutUpdated;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawNodeIndicatorEventHandler CustomDrawNodeIndicator;
        public event CustomDrawEmptyAreaEventHandler CustomDrawEmptyArea;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event GetSelectImageEventHandler GetSelectImage;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
        public event RowClickEventHandler RowClick;
        public event EventHandler SelectionChanged;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event EventHandler TopVisibleNodeIndexChanged;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        #endregion

        #region Properties

        public TreeListColumnCollection Columns { get; }

        public TreeListNodes Nodes { get; }

        public TreeListNodesIterator NodesIterator { get; }

        public TreeListMultiSelection Selection { get; }

        public TreeListViewInfo ViewInfo { get; }

        public TreeListPainter Painter { get { return painter ?? (painter = CreatePainter()); } }

        public TreeListOptionsView OptionsView { get { return optionsView ?? (optionsView = CreateOptionsView()); } }

        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

        public TreeListOptionsNavigation OptionsNavigation { get; } = new TreeListOptionsNavigation();

        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();

        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();

        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();

        public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();

        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();

        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public object SelectImageList { get; set; }

        public object StateImageList { get; set; }

        public object ColumnsImageList { get; set; }

        public object MenuManager { get; set; }

        public ToolTipController ToolTipController { get; set; }

        /// <summary>The customization form, once ColumnsCustomization opened it.</summary>
        public TreeListCustomizationForm CustomizationForm { get; private set; }

        /// <summary>The filter nodes must meet to be shown; a node is shown too when a node below it is.</summary>
        public string ActiveFilterString
        {
            get { return activeFilterString; }
            set
            {
                activeFilterString = value ?? string.Empty;
                ApplyFilter();
            }
        }

        public string KeyFieldName { get; set; } = "ID";

        public string ParentFieldName { get; set; } = "ParentID";

        public string DataMember { get; set; } = string.Empty;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Bind();
            }
        }

        /// <summary>The visible columns, ordered by VisibleIndex.</summary>
        public VisibleColumnsList VisibleColumns
        {
            get
            {
                VisibleColumnsList visible = new VisibleColumnsList();
                foreach (TreeListColumn column in Columns)
                {
                    if (column.Visible)
                    {
                        visible.Add(column);
                    }
                }
                visible.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
                return visible;
            }
        }

        public int AllNodesCount { get { return GetNodeList().Count; } }

        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set { SetFocusedNode(value); }
        }

        /// <summary>The in-place editor open on the focused cell, or null.</summary>
        public BaseEdit ActiveEditor { get { return editor; } }

        public TreeListColumn FocusedColumn
        {
            get { return focusedColumn; }
            set { focusedColumn = value; Invalidate(); }
        }

        public int RowHeight { get; set; } = -1;

        /// <summary>The least height of a row: the text height with its padding.</summary>
        public int MinRowHeight { get { return Font.Height + 6; } }

        public int ColumnPanelRowHeight
        {
            get { return columnPanelRowHeight; }
            set { columnPanelRowHeight = value; LayoutChanged(); }
        }

        public int TopVisibleNodeIndex
        {
            get { return topVisibleNodeIndex; }
            set
            {
                int top = Math.Max(0, Math.Min(value, GetShownNodes().Count - 1));
                if (top == topVisibleNodeIndex)
                {
                    return;
                }
                topVisibleNodeIndex = top;
                if (scrollBar.Visible && top <= scrollBar.Maximum)
                {
                    scrollBar.Value = top;
                }
                TopVisibleNodeIndexChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
            }
        }

        internal int RowHeightOrMin { get { return RowHeight > MinRowHeight ? RowHeight : MinRowHeight; } }

        internal int HeaderHeight { get { return !OptionsView.ShowColumns ? 0 : ColumnPanelRowHeight > 0 ? ColumnPanelRowHeight : Font.Height + 8; } }

        private int indicatorWidth = -1;

        /// <summary>The width of the node indicator column; -1 gives the default width, and a hidden indicator takes none.</summary>
        public int IndicatorWidth
        {
            get { return !OptionsView.ShowIndicator ? 0 : indicatorWidth >= 0 ? indicatorWidth : 30; }
            set { indicatorWidth = value; }
        }

        /// <summary>
        /// This is only stored: no find panel is shown and FindFilterText filters nothing.
        /// DevExpress shows the panel and filters nodes by that text.
        /// </summary>
        public bool FindPanelVisible { get; set; }

        public string FindFilterText { get; set; }

        /// <summary>The visible column at the index, or null.</summary>
        public TreeListColumn GetColumnByVisibleIndex(int visibleIndex)
        {
            VisibleColumnsList visible = VisibleColumns;
            return visibleIndex >= 0 && visibleIndex < visible.Count ? visible[visibleIndex] : null;
        }

        /// <summary>Ends the pending edit of the focused node's record in its data source.</summary>
        public void EndCurrentEdit()
        {
            (focusedNode?.record as System.ComponentModel.IEditableObject)?.EndEdit();
        }

        #endregion

        #region Nodes

        /// <summary>
        /// BeginInit and EndInit are empty in this stub, so nothing is held back between them.
        /// DevExpress TreeList defers layout and data loading until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
            {
                LayoutChanged();
            }
        }

        public void BeginUnboundLoad()
        {
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            EndUpdate();
        }

        /// <summary>Adds a node holding the given values (an object[] in column order) under a parent, or at the root.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNodes owner = parentNode == null ? Nodes : parentNode.Nodes;
            TreeListNode node = CreateNode(owner);
            // Only an object[] becomes the node's values; any other nodeData leaves them null.
            // Unlike DevExpress, this stub never adds a record to a bound data source when a node
            // is appended.
            node.values = nodeData as object[];
            owner.Add(node);
            OnNodeAdded(node);
            return node;
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            return AppendNode(nodeData, FindNodeByID(parentNodeId));
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            TreeListNode node = AppendNode(nodeData, parentNodeId);
            node.ImageIndex = imageIndex;
            node.SelectImageIndex = selectImageIndex;
            node.StateImageIndex = stateImageIndex;
            return node;
        }

        public void DeleteNode(TreeListNode node)
        {
            if (node == null)
            {
                return;
            }
            foreach (TreeListNode child in new ArrayList((ICollection)ToList(node.Nodes)))
            {
                DeleteNode(child);
            }
            if (node.record != null && list != null && !list.IsReadOnly && !list.IsFixedSize)
            {
                list.Remove(node.record);
            }
            node.Owner.Remove(node);
            Selection.Remove(node);
            if (focusedNode == node)
            {
                focusedNode = null;
            }
            LayoutChanged();
        }

        public void ClearNodes()
        {
            Nodes.Clear();
            Selection.Clear();
            focusedNode = null;
            topVisibleNodeIndex = 0;
            LayoutChanged();
        }

        /// <summary>Every node of the tree, parents before their children.</summary>
        public List<TreeListNode> GetNodeList()
        {
            return new List<TreeListNode>(AllNodes());
        }

        public TreeListNode FindNodeByID(int nodeID)
        {
            return GetNodeList().Find(node => node.Id == nodeID);
        }

        /// <summary>The node whose KeyFieldName value equals the key.</summary>
        public TreeListNode FindNodeByKeyID(object keyID)
        {
            return FindNodeByFieldValue(KeyFieldName, keyID);
        }

        public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue)
        {
            foreach (TreeListNode node in AllNodes())
            {
                if (SameValue(node.GetValue(fieldName), cellValue))
                {
                    return node;
                }
            }
            return null;
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node == null ? null : node.Data;
        }

        public TreeListNode GetNodeByVisibleIndex(int visibleIndex)
        {
            List<TreeListNode> shown = GetShownNodes();
            return visibleIndex >= 0 && visibleIndex < shown.Count ? shown[visibleIndex] : null;
        }

        public int GetVisibleIndexByNode(TreeListNode node)
        {
            return GetShownNodes().IndexOf(node);
        }

        public void SetFocusedNode(TreeListNode node)
        {
            if (node == focusedNode)
            {
                return;
            }
            TreeListNode oldNode = focusedNode;
            BeforeFocusNodeEventArgs before = new BeforeFocusNodeEventArgs(oldNode, node);
            BeforeFocusNode?.Invoke(this, before);
            if (!before.CanFocus)
            {
                return;
            }
            CloseEditor();
            if (editor != null || !ValidateFocusedNode())
            {
                return;
            }
            focusedNode = node;
            focusedNodeModified = false;
            for (TreeListNode parent = node?.ParentNode; parent != null; parent = parent.ParentNode)
            {
                parent.Expanded = true;
            }
            MakeNodeVisible(node);
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(oldNode, node));
            Invalidate();
        }

        public void ExpandAll()
        {
            BeginUpdate();
            NodesIterator.DoOperation(new Nodes.Operations.TreeListOperationCollapseExpand(true));
            EndUpdate();
        }

        public void CollapseAll()
        {
            BeginUpdate();
            NodesIterator.DoOperation(new Nodes.Operations.TreeListOperationCollapseExpand(false));
            EndUpdate();
        }

        /// <summary>Columns for every field of the data source, when none were given.</summary>
        public void PopulateColumns()
        {
            if (properties == null)
            {
                return;
            }
            BeginUpdate();
            foreach (PropertyDescriptor property in properties)
            {
                if (property.Name != KeyFieldName && property.Name != ParentFieldName && Columns[property.Name] == null)
                {
                    TreeListColumn column = Columns.AddField(property.Name);
                    column.Caption = property.DisplayName;
                    column.Visible = true;
                }
            }
            EndUpdate();
        }

        public void RefreshDataSource()
        {
            Bind();
        }

        /// <summary>Fits each visible column to its widest text.</summary>
        public void BestFitColumns()
        {
            using (Graphics graphics = CreateGraphics())
            {
                foreach (TreeListColumn column in VisibleColumns)
                {
                    BestFit(graphics, column);
                }
            }
            LayoutChanged();
        }

        /// <summary>Opens the form that lists the hidden columns; double-clicking one shows it again.</summary>
        public void ColumnsCustomization()
        {
            if (CustomizationForm == null || CustomizationForm.IsDisposed)
            {
                CustomizationForm = new TreeListCustomizationForm(this);
            }
            CustomizationForm.Show(FindForm());
        }

        public void DestroyCustomization()
        {
            CustomizationForm?.Close();
            CustomizationForm = null;
        }

        /// <summary>Asks for a filter string and applies it.</summary>
        public void ShowFilterEditor(TreeListColumn defaultColumn)
        {
            // defaultColumn is ignored, and a plain text prompt asks for the filter in place of
            // the DevExpress filter editor dialog.
            string filter = XtraGrid.FilterPrompt.Ask(this, ActiveFilterString);
            if (filter != null)
            {
                ActiveFilterString = filter;
            }
        }

        public void ClearColumnsFilter()
        {
            ActiveFilterString = string.Empty;
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            return ViewInfo.CalcHitInfo(point);
        }

        /// <summary>Puts a text editor over the focused cell.</summary>
        public void ShowEditor()
        {
            if (focusedNode == null || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly)
            {
                return;
            }
            TreeListColumn column = focusedColumn ?? (VisibleColumns.Count > 0 ? VisibleColumns[0] : null);
            if (column == null || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly)
            {
                return;
            }
            RepositoryItem item = GetColumnEdit(focusedNode, column);
            if (item != null && item.ReadOnly)
            {
                return;
            }
            ColumnInfo columnInfo = ViewInfo.ColumnsInfo[column];
            RowInfo rowInfo = ViewInfo.RowsInfo[focusedNode];
            if (columnInfo == null || rowInfo == null)
            {
                return;
            }
            CloseEditor();
            focusedColumn = column;
            // The editor is always a TextEdit, whatever repository item the column or
            // CustomNodeCellEdit gives. DevExpress builds the in-place editor from that repository
            // item.
            editor = new TextEdit { BorderStyle = BorderStyle.FixedSingle, Text = Convert.ToString(focusedNode.GetValue(column)), Tag = column };
            editor.Bounds = new Rectangle(columnInfo.Bounds.Left, rowInfo.Bounds.Top, columnInfo.Bounds.Width, rowInfo.Bounds.Height);
            editor.KeyDown += EditorKeyDown;
            editor.Leave += delegate { PostEditor(); };
            Controls.Add(editor);
            editor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Writes the editor's text into the focused cell.</summary>
        public void PostEditor()
        {
            if (editor == null)
            {
                return;
            }
            TextEdit closing = editor;
            editor = null;
            TreeListColumn column = (TreeListColumn)closing.Tag;
            if (!Equals(Convert.ToString(focusedNode.GetValue(column)), closing.Text))
            {
                BaseContainerValidateEditorEventArgs validate = new BaseContainerValidateEditorEventArgs(closing.Text);
                ValidatingEditor?.Invoke(this, validate);
                if (!validate.Valid)
                {
                    editor = closing;
                    if (!string.IsNullOrEmpty(validate.ErrorText))
                    {
                        MessageBox.Show(this, validate.ErrorText, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }
                focusedNode.SetValue(column, validate.Value);
            }
            RemoveEditor(closing);
        }

        public void CloseEditor()
        {
            PostEditor();
        }

        public void CancelCurrentEdit()
        {
            if (editor != null)
            {
                TextEdit closing = editor;
                editor = null;
                RemoveEditor(closing);
            }
        }

        public void LayoutChanged()
        {
            if (updateCount > 0)
            {
                return;
            }
            shownNodes = null;
            UpdateScrollBar();
            Invalidate();
            LayoutUpdated?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Overridables

        protected virtual TreeListOptionsView CreateOptionsView()
        {
            return new TreeListOptionsView();
        }

        protected virtual TreeListPainter CreatePainter()
        {
            return new TreeListPainter();
        }

        protected virtual void RaiseCustomDrawEmptyArea(CustomDrawEmptyAreaEventArgs e)
        {
            CustomDrawEmptyArea?.Invoke(this, e);
        }

        /// <summary>The data source's list changed: the nodes are built again (after a reset, with the
        /// item properties read again, since a binding source may now hold another list).</summary>
        protected virtual void OnDataListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset)
            {
                properties = ListBindingHelper.GetListItemProperties(list);
            }
            BuildNodes();
        }

        protected virtual void OnLostCapture()
        {
        }

        protected override void OnMouseCaptureChanged(EventArgs e)
        {
            base.OnMouseCaptureChanged(e);
            if (!Capture)
            {
                OnLostCapture();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBar();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                ViewInfo.Calc();
                Painter.Draw(this, cache);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (hit.HitInfoType == HitInfoType.Button && e.Button == MouseButtons.Left)
            {
                hit.Node.Expanded = !hit.Node.Expanded;
                return;
            }
            if (hit.Node != null)
            {
                // The node is focused before the selection changes, so SelectionChanged handlers read the clicked node as focused.
                bool wasFocused = hit.Node == focusedNode && hit.Column == focusedColumn;
                SetFocusedNode(hit.Node);
                if (OptionsSelection.MultiSelect && (ModifierKeys & Keys.Control) == Keys.Control && e.Button == MouseButtons.Left)
                {
                    if (hit.Node.Selected)
                    {
                        Selection.Remove(hit.Node);
                    }
                    else
                    {
                        Selection.Add(hit.Node);
                    }
                }
                else if (!(e.Button == MouseButtons.Right && hit.Node.Selected))
                {
                    Selection.Set(new[] { hit.Node });
                }
                if (hit.Column != null)
                {
                    FocusedColumn = hit.Column;
                }
                if (e.Button == MouseButtons.Left)
                {
                    RowClick?.Invoke(this, new RowClickEventArgs(hit.Node));
                    if (hit.Column != null && (wasFocused || OptionsBehavior.EditorShowMode == TreeListEditorShowMode.MouseDown))
                    {
                        ShowEditor();
                    }
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                ShowMenu(hit, e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ToolTipController?.OnMouseMove(this, e.Location);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            TopVisibleNodeIndex -= Math.Sign(e.Delta) * 3;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }
            List<TreeListNode> shown = GetShownNodes();
            int index = shown.IndexOf(focusedNode);
            int page = Math.Max(1, ViewInfo.RowsInfo.Rows.Count - 1);
            switch (e.KeyCode)
            {
                case Keys.Up: index--; break;
                case Keys.Down: index++; break;
                case Keys.PageUp: index -= page; break;
                case Keys.PageDown: index += page; break;
                case Keys.Home: index = 0; break;
                case Keys.End: index = shown.Count - 1; break;
                case Keys.Right:
                    if (focusedNode != null)
                    {
                        focusedNode.Expanded = true;
                    }
                    return;
                case Keys.Left:
                    if (focusedNode != null)
                    {
                        focusedNode.Expanded = false;
                    }
                    return;
                case Keys.F2:
                    ShowEditor();
                    return;
                default:
                    return;
            }
            if (shown.Count > 0)
            {
                TreeListNode node = shown[Math.Max(0, Math.Min(index, shown.Count - 1))];
                Selection.Set(new[] { node });
                SetFocusedNode(node);
            }
            e.Handled = true;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            TreeListNode node = CalcHitInfo(PointToClient(new Point(e.X, e.Y))).Node;
            CalcNodeDragImageIndex?.Invoke(this, new CalcNodeDragImageIndexEventArgs(node, e));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnbindList();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Internals used by nodes, columns, view info and painter

        internal PropertyDescriptor GetProperty(string fieldName)
        {
            return properties == null || string.IsNullOrEmpty(fieldName) ? null : properties.Find(fieldName, true);
        }

        /// <summary>The nodes shown as rows: the visible nodes whose parents are all expanded.</summary>
        internal List<TreeListNode> GetShownNodes()
        {
            if (shownNodes == null)
            {
                shownNodes = new List<TreeListNode>();
                AddShown(Nodes, shownNodes);
            }
            return shownNodes;
        }

        internal string GetDisplayText(TreeListNode node, TreeListColumn column, object value)
        {
            string text = column.Format.FormatType != FormatType.None ? column.Format.GetDisplayText(value)
                : column.ColumnEdit != null ? column.ColumnEdit.DisplayText(value)
                : Convert.ToString(value);
            if (CustomColumnDisplayText != null)
            {
                CustomColumnDisplayTextEventArgs args = new CustomColumnDisplayTextEventArgs(node, column, value, text);
                CustomColumnDisplayText(this, args);
                text = args.DisplayText;
            }
            return text;
        }

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        internal int GetIndent(TreeListNode node)
        {
            return node.Level * LevelIndent + LevelIndent;
        }

        internal AppearanceObject GetCellAppearance(TreeListNode node, TreeListColumn column, int rowIndex)
        {
            AppearanceObject appearance = new AppearanceObject();
            appearance.Assign(OptionsView.EnableAppearanceEvenRow && rowIndex % 2 == 1 ? Appearance.EvenRow : Appearance.Row);
            XtraGrid.AppearanceMerge.Over(appearance, column.AppearanceCell);
            foreach (StyleFormatCondition condition in FormatConditions)
            {
                if (condition.Applies(node, column))
                {
                    XtraGrid.AppearanceMerge.Over(appearance, condition.Appearance);
                }
            }
            if (node.Selected || node == focusedNode)
            {
                XtraGrid.AppearanceMerge.Over(appearance, node == focusedNode ? Appearance.FocusedRow : Appearance.SelectedRow);
            }
            NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(node, column, appearance));
            return appearance;
        }

        internal int GetSelectImageIndex(TreeListNode node)
        {
            GetSelectImageEventArgs args = new GetSelectImageEventArgs(node, node == focusedNode, node == focusedNode && node.SelectImageIndex >= 0 ? node.SelectImageIndex : node.ImageIndex);
            GetSelectImage?.Invoke(this, args);
            return args.NodeImageIndex;
        }

        internal void RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e)
        {
            CustomDrawNodeCell?.Invoke(this, e);
        }

        internal void RaiseCustomDrawNodeIndicator(CustomDrawNodeIndicatorEventArgs e)
        {
            CustomDrawNodeIndicator?.Invoke(this, e);
        }

        internal void DrawEmptyArea(CustomDrawEmptyAreaEventArgs e)
        {
            RaiseCustomDrawEmptyArea(e);
        }

        internal RepositoryItem GetColumnEdit(TreeListNode node, TreeListColumn column)
        {
            GetCustomNodeCellEditEventArgs args = new GetCustomNodeCellEditEventArgs(node, column, column.ColumnEdit);
            CustomNodeCellEdit?.Invoke(this, args);
            return args.RepositoryItem;
        }

        internal bool RaiseBeforeExpand(TreeListNode node)
        {
            BeforeExpandEventArgs args = new BeforeExpandEventArgs(node);
            BeforeExpand?.Invoke(this, args);
            return args.CanExpand;
        }

        internal void OnNodeExpandedChanged(TreeListNode node)
        {
            (node.Expanded ? AfterExpand : AfterCollapse)?.Invoke(this, new NodeEventArgs(node));
            LayoutChanged();
        }

        internal void RaiseCellValueChanged(TreeListNode node, TreeListColumn column, object value)
        {
            focusedNodeModified |= node == focusedNode;
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
            Invalidate();
        }

        internal void RaiseColumnChanged(TreeListColumn column)
        {
            ColumnChanged?.Invoke(this, new ColumnChangedEventArgs(column));
            LayoutChanged();
        }

        internal void RaiseColumnWidthChanged(TreeListColumn column)
        {
            ColumnWidthChanged?.Invoke(this, new ColumnChangedEventArgs(column));
            LayoutChanged();
        }

        internal void OnColumnsChanged(TreeListColumn column)
        {
            if (column != null)
            {
                ColumnChanged?.Invoke(this, new ColumnChangedEventArgs(column));
            }
            LayoutChanged();
        }

        internal void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        internal IEnumerable<TreeListNode> AllNodes()
        {
            List<TreeListNode> all = new List<TreeListNode>();
            AddAll(Nodes, all);
            return all;
        }

        #endregion

        private TreeListNode CreateNode(TreeListNodes owner)
        {
            return new TreeListNode(nextId++, owner);
        }

        private void OnNodeAdded(TreeListNode node)
        {
            if (OptionsBehavior.AutoFocusNewNode || OptionsNavigation.AutoFocusNewNode)
            {
                SetFocusedNode(node);
            }
            LayoutChanged();
        }

        private bool ValidateFocusedNode()
        {
            if (focusedNode == null || ValidateNode == null || !focusedNodeModified)
            {
                return true;
            }
            ValidateNodeEventArgs args = new ValidateNodeEventArgs(focusedNode);
            ValidateNode(this, args);
            if (!args.Valid && !string.IsNullOrEmpty(args.ErrorText))
            {
                MessageBox.Show(this, args.ErrorText, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            focusedNodeModified = !args.Valid;
            return args.Valid;
        }

        private void MakeNodeVisible(TreeListNode node)
        {
            int index = GetVisibleIndexByNode(node);
            int rows = Math.Max(1, (ClientSize.Height - HeaderHeight) / (RowHeightOrMin + 1));
            if (index >= 0 && index < topVisibleNodeIndex)
            {
                TopVisibleNodeIndex = index;
            }
            else if (index >= topVisibleNodeIndex + rows)
            {
                TopVisibleNodeIndex = index - rows + 1;
            }
        }

        private void ShowMenu(TreeListHitInfo hit, Point point)
        {
            // The empty area below the rows has no menu of the tree's own: a program shows its popup
            // there from MouseDown.
            if (hit.HitInfoType == HitInfoType.Empty)
            {
                return;
            }
            TreeListMenu menu = hit.Node != null ? new TreeListNodeMenu(this, hit.Node)
                : hit.HitInfoType == HitInfoType.Column ? new TreeListColumnMenu(this, hit.Column)
                : new TreeListMenu(this, TreeListMenuType.User);
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(menu, point);
            PopupMenuShowing?.Invoke(this, args);
            if (args.Allow && args.Menu != null && args.Menu.Items.Count > 0)
            {
                args.Menu.ShowPopup(this, point);
            }
        }

        private void BestFit(Graphics graphics, TreeListColumn column)
        {
            int width = (int)graphics.MeasureString(column.Caption, Font).Width + 12;
            foreach (TreeListNode node in GetShownNodes())
            {
                int indent = VisibleColumns.IndexOf(column) == 0 ? GetIndent(node) : 0;
                width = Math.Max(width, indent + (int)graphics.MeasureString(node.GetDisplayText(column), Font).Width + 8);
            }
            column.Width = width;
        }

        private void EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                PostEditor();
                Focus();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                CancelCurrentEdit();
                Focus();
                e.Handled = true;
            }
        }

        private void RemoveEditor(TextEdit closing)
        {
            Controls.Remove(closing);
            closing.Dispose();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateScrollBar()
        {
            int count = GetShownNodes().Count;
            int rows = Math.Max(1, (ClientSize.Height - HeaderHeight) / (RowHeightOrMin + 1));
            scrollBar.Visible = count > rows;
            scrollBar.Maximum = Math.Max(0, count - 1);
            scrollBar.LargeChange = rows;
            if (!scrollBar.Visible)
            {
                topVisibleNodeIndex = 0;
            }
        }

        private void Bind()
        {
            UnbindList();
            list = dataSource == null ? null : ListBindingHelper.GetList(dataSource, DataMember) as IList;
            if (list == null && dataSource is IEnumerable enumerable && !(dataSource is string))
            {
                list = new ArrayList();
                foreach (object item in enumerable)
                {
                    list.Add(item);
                }
            }
            properties = list == null ? null : ListBindingHelper.GetListItemProperties(list);
            if (list is IBindingList bindingList)
            {
                bindingList.ListChanged += ListChanged;
            }
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns)
            {
                PopulateColumns();
            }
            BuildNodes();
        }

        private void UnbindList()
        {
            if (list is IBindingList bindingList)
            {
                bindingList.ListChanged -= ListChanged;
            }
        }

        private void ListChanged(object sender, ListChangedEventArgs e)
        {
            OnDataListChanged(sender, e);
        }

        /// <summary>A node for each record, put under the node whose key is the record's parent value.</summary>
        private void BuildNodes()
        {
            object focusedRecord = focusedNode?.record;
            HashSet<object> expanded = new HashSet<object>();
            foreach (TreeListNode node in AllNodes())
            {
                if (node.Expanded && node.record != null)
                {
                    expanded.Add(node.record);
                }
            }
            Nodes.Clear();
            Selection.Clear();
            focusedNode = null;
            if (list == null)
            {
                LayoutChanged();
                return;
            }
            PropertyDescriptor key = GetProperty(KeyFieldName);
            PropertyDescriptor parent = GetProperty(ParentFieldName);
            List<TreeListNode> created = new List<TreeListNode>();
            Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();
            foreach (object record in list)
            {
                TreeListNode node = CreateNode(Nodes);
                node.record = record;
                created.Add(node);
                object keyValue = key?.GetValue(record);
                if (keyValue != null && keyValue != DBNull.Value && !byKey.ContainsKey(keyValue))
                {
                    byKey.Add(keyValue, node);
                }
            }
            foreach (TreeListNode node in created)
            {
                object parentValue = parent?.GetValue(node.record);
                TreeListNode parentNode;
                if (parentValue != null && parentValue != DBNull.Value && byKey.TryGetValue(parentValue, out parentNode) && parentNode != node && !parentNode.HasAsParent(node) && parentNode.ParentNode != node)
                {
                    parentNode.Nodes.Add(node);
                }
                else
                {
                    Nodes.Add(node);
                }
            }
            foreach (TreeListNode node in created)
            {
                if (expanded.Contains(node.record))
                {
                    node.Expanded = true;
                }
            }
            if (activeFilterString.Length > 0)
            {
                ApplyFilter();
            }
            LayoutChanged();
            TreeListNode focus = created.Find(n => n.record == focusedRecord) ?? (Nodes.Count > 0 ? Nodes[0] : null);
            if (focus != null)
            {
                SetFocusedNode(focus);
            }
        }

        /// <summary>Shows the nodes whose record meets the filter, with their parents; unbound nodes stay shown.</summary>
        private void ApplyFilter()
        {
            CriteriaOperator criteria = CriteriaOperator.Parse(activeFilterString);
            ExpressionEvaluator evaluator = criteria == null ? null : new ExpressionEvaluator(properties, criteria);
            BeginUpdate();
            Filter(Nodes, evaluator);
            EndUpdate();
        }

        private static bool Filter(TreeListNodes nodes, ExpressionEvaluator evaluator)
        {
            bool any = false;
            foreach (TreeListNode node in nodes)
            {
                bool childShown = Filter(node.Nodes, evaluator);
                node.Visible = evaluator == null || node.record == null || childShown || evaluator.Fit(node.record);
                any |= node.Visible;
            }
            return any;
        }

        private static bool SameValue(object a, object b)
        {
            if (Equals(a, b))
            {
                return true;
            }
            return a != null && b != null && a is IConvertible && b is IConvertible && string.Equals(Convert.ToString(a), Convert.ToString(b));
        }

        private static List<TreeListNode> ToList(TreeListNodes nodes)
        {
            List<TreeListNode> result = new List<TreeListNode>();
            foreach (TreeListNode node in nodes)
            {
                result.Add(node);
            }
            return result;
        }

        private static void AddShown(TreeListNodes nodes, List<TreeListNode> shown)
        {
            foreach (TreeListNode node in nodes)
            {
                if (node.Visible)
                {
                    shown.Add(node);
                    if (node.Expanded)
                    {
                        AddShown(node.Nodes, shown);
                    }
                }
            }
        }

        private static void AddAll(TreeListNodes nodes, List<TreeListNode> all)
        {
            foreach (TreeListNode node in nodes)
            {
                all.Add(node);
                AddAll(node.Nodes, all);
            }
        }
    }
}
