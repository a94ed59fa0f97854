// Stand-in for DevExpress XtraGrid: GridView, the table view of a GridControl: column headers over
// one row a record, with an indicator column. It is drawn by its painter from its view info, and
// answers the mouse and keys: clicking a header sorts by it, clicking a row focuses and selects
// it, clicking the focused cell (or F2) edits it, a right click offers the view's menu.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : ColumnView
    {
        private int topRowIndex;

        public GridView() : this(null)
        {
        }

        public GridView(GridControl grid)
        {
            if (grid != null)
            {
                GridControl = grid;
            }
        }

        protected override string ViewName { get { return "GridView"; } }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();

        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();

        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();

        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();

        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();

        /// <summary>The appearances the view is painted with.</summary>
        public GridViewAppearances PaintAppearance { get { return Appearance; } }

        public GridFormatRuleCollection FormatRules { get; } = new GridFormatRuleCollection();

        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;

        public ScrollVisibility VertScrollVisibility { get; set; }

        public BorderStyles BorderStyle { get; set; }

        public string GroupPanelText { get; set; }

        public bool FindPanelVisible { get; set; }

        public int RowHeight { get; set; } = -1;

        public int RowSeparatorHeight { get; set; }

        public int ColumnPanelRowHeight { get; set; } = -1;

        public int IndicatorWidth { get; set; } = -1;

        public GridViewInfo GridViewInfo { get { return (GridViewInfo)ViewInfo; } }

        public GridColumnReadOnlyCollection GroupedColumns
        {
            get
            {
                System.Collections.Generic.List<GridColumn> grouped = new System.Collections.Generic.List<GridColumn>();
                foreach (GridColumn column in Columns)
                {
                    if (column.GroupIndex >= 0)
                    {
                        grouped.Add(column);
                    }
                }
                grouped.Sort((a, b) => a.GroupIndex.CompareTo(b.GroupIndex));
                return new GridColumnReadOnlyCollection(this, grouped);
            }
        }

        public int GroupCount { get { return GroupedColumns.Count; } }

        /// <summary>The customization form, once ColumnsCustomization opened it.</summary>
        public CustomizationForm CustomizationForm { get; private set; }

        public int TopRowIndex
        {
            get { return topRowIndex; }
            set
            {
                topRowIndex = Math.Max(0, Math.Min(value, RowCount - 1));
                Invalidate();
            }
        }

        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event PopupMenuShowingEventHandler ShowGridMenu;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event RowClickEventHandler RowClick;

        public bool IsFilterRow(int rowHandle)
        {
            return rowHandle == GridControl.AutoFilterRowHandle;
        }

        public bool IsNewItemRow(int rowHandle)
        {
            return rowHandle == GridControl.NewItemRowHandle;
        }

        /// <summary>
        /// Always false in this stub, unlike DevExpress, which returns true for the handles of
        /// group rows.
        /// </summary>
        public bool IsGroupRow(int rowHandle)
        {
            return false;
        }

        public void Focus()
        {
            GridControl?.Focus();
        }

        protected override BaseHitInfo CalcHitInfoCore(Point pt)
        {
            return CalcHitInfo(pt.X, pt.Y);
        }

        public new GridHitInfo CalcHitInfo(Point pt)
        {
            return CalcHitInfo(pt.X, pt.Y);
        }

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            GridViewInfo info = GridViewInfo;
            info.Calc(GridControl.ClientRectangle);
            return info.CalcHitInfo(new Point(x, y));
        }

        public void ClearGrouping()
        {
            foreach (GridColumn column in Columns)
            {
                column.GroupIndex = -1;
            }
        }

        /// <summary>
        /// Only repaints in this stub; DevExpress expands every group row.
        /// </summary>
        public void ExpandAllGroups()
        {
            Invalidate();
        }

        /// <summary>
        /// Only repaints in this stub; DevExpress collapses every group row.
        /// </summary>
        public void CollapseAllGroups()
        {
            Invalidate();
        }

        /// <summary>Fits each visible column to its widest text.</summary>
        public void BestFitColumns()
        {
            if (GridControl == null)
            {
                return;
            }
            using (Graphics graphics = GridControl.CreateGraphics())
            {
                foreach (GridColumn column in VisibleColumns)
                {
                    int width = (int)graphics.MeasureString(column.Caption, GridControl.Font).Width + 12;
                    for (int handle = 0; handle < RowCount; handle++)
                    {
                        width = Math.Max(width, (int)graphics.MeasureString(GetRowCellDisplayText(handle, column), GridControl.Font).Width + 8);
                    }
                    column.Width = width;
                }
            }
        }

        /// <summary>Opens the form that lists the hidden columns; double-clicking one shows it again.</summary>
        /// <summary>Writes the visible columns' captions and every row's display texts to the stream, tab-separated, one row a line; the stream stays open.</summary>
        public void ExportToText(System.IO.Stream stream)
        {
            System.IO.StreamWriter writer = new System.IO.StreamWriter(stream, System.Text.Encoding.UTF8, 1024, true);
            string[] cells = new string[VisibleColumns.Count];
            for (int i = 0; i < cells.Length; i++)
            {
                cells[i] = VisibleColumns[i].Caption;
            }
            writer.WriteLine(string.Join("\t", cells));
            for (int row = 0; row < RowCount; row++)
            {
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = GetRowCellDisplayText(row, VisibleColumns[i]);
                }
                writer.WriteLine(string.Join("\t", cells));
            }
            writer.Flush();
        }

        public void ColumnsCustomization()
        {
            if (CustomizationForm == null || CustomizationForm.IsDisposed)
            {
                CustomizationForm = new CustomizationForm(this);
            }
            CustomizationForm.Show(GridControl?.FindForm());
        }

        public void DestroyCustomization()
        {
            CustomizationForm?.Close();
            CustomizationForm = null;
        }

        /// <summary>Asks for a filter string and applies it.</summary>
        public void ShowFilterEditor(GridColumn defaultColumn)
        {
            // defaultColumn is ignored in this stub; DevExpress opens its filter editor dialog
            // with that column chosen.
            string filter = FilterPrompt.Ask(GridControl, ActiveFilterString);
            if (filter != null)
            {
                ActiveFilterString = filter;
            }
        }

        public void CopyToClipboard()
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (int handle in GetSelectedRows())
            {
                GridColumnReadOnlyCollection visible = VisibleColumns;
                for (int i = 0; i < visible.Count; i++)
                {
                    text.Append(i > 0 ? "\t" : string.Empty).Append(GetRowCellDisplayText(handle, visible[i]));
                }
                text.AppendLine();
            }
            if (text.Length > 0)
            {
                Clipboard.SetText(text.ToString());
            }
        }

        /// <summary>Copies the columns and options of another view.</summary>
        public void Assign(BaseView view, bool copyEvents)
        {
            // Only columns are copied in this stub; options, appearances and, with copyEvents set,
            // handlers are not, unlike DevExpress, which copies them.
            if (!(view is GridView source))
            {
                return;
            }
            BeginUpdate();
            Columns.Clear();
            foreach (GridColumn column in source.Columns)
            {
                GridColumn copy = Columns.AddField(column.FieldName);
                copy.Name = column.Name;
                copy.Caption = column.Caption;
                copy.Width = column.Width;
                copy.VisibleIndex = column.VisibleIndex;
            }
            EndUpdate();
        }

        internal override void Draw(GraphicsCache cache, Rectangle bounds)
        {
            GridViewInfo info = GridViewInfo;
            info.Calc(bounds);
            ((GridPainter)Painter).Draw(new GridViewDrawArgs(cache, info, bounds));
        }

        internal override bool CanEdit(GridColumn column)
        {
            return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && base.CanEdit(column);
        }

        internal override bool GetCellBounds(int rowHandle, GridColumn column, out Rectangle bounds)
        {
            GridViewInfo info = GridViewInfo;
            info.Calc(GridControl.ClientRectangle);
            return info.GetCellBounds(rowHandle, column, out bounds);
        }

        internal override void OnFocusedRowChanged(int previous, int current)
        {
            if (GridControl == null || current < 0)
            {
                return;
            }
            int rows = Math.Max(1, GridViewInfo.VisibleRowCount(GridControl.ClientRectangle));
            if (current < topRowIndex)
            {
                topRowIndex = current;
            }
            else if (current >= topRowIndex + rows)
            {
                topRowIndex = current - rows + 1;
            }
        }

        internal void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            CustomDrawCell?.Invoke(this, e);
        }

        internal void RaiseCustomDrawRowIndicator(RowIndicatorCustomDrawEventArgs e)
        {
            CustomDrawRowIndicator?.Invoke(this, e);
        }

        internal override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            GridHitInfo hit = CalcHitInfo(e.Location);
            if (hit.HitTest == GridHitTest.Column && e.Button == MouseButtons.Left)
            {
                SortByHeader(hit.Column);
                return;
            }
            if (hit.InRow)
            {
                bool wasFocused = hit.RowHandle == FocusedRowHandle && hit.Column == FocusedColumn;
                if (OptionsSelection.MultiSelect && (Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (IsRowSelected(hit.RowHandle))
                    {
                        UnselectRow(hit.RowHandle);
                    }
                    else
                    {
                        SelectRow(hit.RowHandle);
                    }
                }
                else if (OptionsSelection.MultiSelect && (Control.ModifierKeys & Keys.Shift) == Keys.Shift && FocusedRowHandle >= 0)
                {
                    BeginSelection();
                    for (int handle = Math.Min(FocusedRowHandle, hit.RowHandle); handle <= Math.Max(FocusedRowHandle, hit.RowHandle); handle++)
                    {
                        SelectRow(handle);
                    }
                    EndSelection();
                }
                else if (!(e.Button == MouseButtons.Right && IsRowSelected(hit.RowHandle)) && OptionsSelection.MultiSelect)
                {
                    BeginSelection();
                    ClearSelection();
                    SelectRow(hit.RowHandle);
                    EndSelection();
                }
                FocusedRowHandle = hit.RowHandle;
                if (hit.Column != null)
                {
                    FocusedColumn = hit.Column;
                }
                if (e.Button == MouseButtons.Left)
                {
                    RowClick?.Invoke(this, new RowClickEventArgs(e, hit));
                    if (hit.InRowCell && (wasFocused || OptionsBehavior.EditorShowMode == EditorShowMode.MouseDown))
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

        internal override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }
            int page = Math.Max(1, GridViewInfo.VisibleRowCount(GridControl.ClientRectangle) - 1);
            switch (e.KeyCode)
            {
                case Keys.Up: MovePrev(); break;
                case Keys.Down: MoveNext(); break;
                case Keys.PageUp: FocusedRowHandle = Math.Max(0, FocusedRowHandle - page); break;
                case Keys.PageDown: FocusedRowHandle = Math.Min(RowCount - 1, FocusedRowHandle + page); break;
                case Keys.Home: MoveFirst(); break;
                case Keys.End: MoveLast(); break;
                case Keys.F2: ShowEditor(); break;
                case Keys.A:
                    if (e.Control && OptionsSelection.MultiSelect)
                    {
                        SelectAll();
                    }
                    return;
                default: return;
            }
            e.Handled = true;
        }

        internal override void OnMouseWheel(MouseEventArgs e)
        {
            TopRowIndex -= Math.Sign(e.Delta) * 3;
        }

        private void SortByHeader(GridColumn column)
        {
            if (column == null || !OptionsCustomization.AllowSort || !column.OptionsColumn.AllowSort)
            {
                return;
            }
            ColumnSortOrder order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            BeginUpdate();
            if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift)
            {
                ClearSorting();
            }
            column.SortIndex = SortedColumns.Count;
            column.SortOrder = order;
            EndUpdate();
        }

        private void ShowMenu(GridHitInfo hit, Point point)
        {
            GridViewMenu menu = hit.HitTest == GridHitTest.Column ? new GridViewColumnMenu(this, hit.Column) : null;
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(menu, hit, point);
            ShowGridMenu?.Invoke(this, args);
            PopupMenuShowing?.Invoke(this, args);
            if (args.Allow && args.Menu != null && args.Menu.Items.Count > 0)
            {
                args.Menu.ShowPopup(GridControl, point);
            }
        }
    }
}
