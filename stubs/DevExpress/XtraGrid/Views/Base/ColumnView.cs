// Stand-in for DevExpress XtraGrid: ColumnView, a view that shows the records of its control's
// DataSource in columns. It keeps the rows that pass ActiveFilterString (parsed and evaluated by
// CriteriaOperator) in the order of the sorted columns; a row handle is a row's place in that
// order. It focuses, selects and edits rows, raising the matching events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class ColumnView : BaseView
    {
        private readonly List<int> rows = new List<int>();
        private readonly SortedSet<int> selected = new SortedSet<int>();
        private IList list;
        private PropertyDescriptorCollection properties;
        private int focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn focusedColumn;
        private string activeFilterString = string.Empty;
        private bool activeFilterEnabled = true;
        private int selectionLock;
        private TextEdit editor;
        private bool focusedRowModified;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get; }

        public GridColumnReadOnlyCollection VisibleColumns
        {
            get
            {
                List<GridColumn> visible = new List<GridColumn>();
                foreach (GridColumn column in Columns)
                {
                    if (column.Visible)
                    {
                        visible.Add(column);
                    }
                }
                visible.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
                return new GridColumnReadOnlyCollection(this, visible);
            }
        }

        /// <summary>The columns rows are sorted by, in SortIndex order.</summary>
        public GridColumnReadOnlyCollection SortedColumns
        {
            get
            {
                List<GridColumn> sorted = new List<GridColumn>();
                foreach (GridColumn column in Columns)
                {
                    if (column.SortOrder != ColumnSortOrder.None)
                    {
                        sorted.Add(column);
                    }
                }
                sorted.Sort((a, b) => a.SortIndex.CompareTo(b.SortIndex));
                return new GridColumnReadOnlyCollection(this, sorted);
            }
        }

        public override bool IsEmpty { get { return rows.Count == 0; } }

        public int RowCount { get { return rows.Count; } }

        /// <summary>
        /// DataRowCount equals RowCount in this stub because it has no group rows, while DevExpress
        /// counts group rows in RowCount.
        /// </summary>
        public int DataRowCount { get { return rows.Count; } }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        public BaseEdit ActiveEditor { get { return editor; } }

        public string ActiveFilterString
        {
            get { return activeFilterString; }
            set
            {
                activeFilterString = value ?? string.Empty;
                RefreshData();
            }
        }

        public bool ActiveFilterEnabled
        {
            get { return activeFilterEnabled; }
            set
            {
                activeFilterEnabled = value;
                RefreshData();
            }
        }

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set { SetFocusedRow(value); }
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set
            {
                focusedColumn = value;
                Invalidate();
            }
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event ValidateRowEventHandler ValidateRow;
        public event RowObjectEventHandler RowUpdated;
        public event SelectionChangedEventHandler SelectionChanged;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;

        #region Rows

        public object GetRow(int rowHandle)
        {
            return IsDataRow(rowHandle) ? list[rows[rowHandle]] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(focusedRowHandle);
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            return IsDataRow(rowHandle) ? rows[rowHandle] : -1;
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            int handle = rows.IndexOf(dataSourceIndex);
            return handle >= 0 ? handle : GridControl.InvalidRowHandle;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            PropertyDescriptor property = GetProperty(fieldName);
            return row == null || property == null ? null : property.GetValue(row);
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            return GetRowCellValue(focusedRowHandle, fieldName);
        }

        public object GetFocusedRowCellValue(GridColumn column)
        {
            return GetRowCellValue(focusedRowHandle, column);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return column == null ? string.Empty : GetDisplayText(rowHandle, column, GetRowCellValue(rowHandle, column));
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            GridColumn column = Columns[fieldName];
            object value = GetRowCellValue(rowHandle, fieldName);
            return column != null ? GetDisplayText(rowHandle, column, value) : Convert.ToString(value);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            PropertyDescriptor property = column == null ? null : GetProperty(column.FieldName);
            if (row == null || property == null || property.IsReadOnly)
            {
                return;
            }
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            object converted = value == null || value is DBNull || type.IsInstanceOfType(value) ? value
                : value is string text && text.Length == 0 ? null
                : type.IsEnum ? Enum.Parse(type, Convert.ToString(value))
                : Convert.ChangeType(value, type);
            property.SetValue(row, converted);
            focusedRowModified |= rowHandle == focusedRowHandle;
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, converted));
            Invalidate();
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            SetRowCellValue(rowHandle, Columns[fieldName], value);
        }

        public bool IsDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rows.Count;
        }

        /// <summary>The handle of the first row whose field holds the value.</summary>
        public int LocateByValue(string fieldName, object value)
        {
            for (int handle = 0; handle < rows.Count; handle++)
            {
                if (FormatConditionEvaluator.Compare(GetRowCellValue(handle, fieldName), value) == 0)
                {
                    return handle;
                }
            }
            return GridControl.InvalidRowHandle;
        }

        /// <summary>The handle of the first row from startRowHandle on whose column holds the value.</summary>
        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            for (int handle = Math.Max(startRowHandle, 0); handle < rows.Count; handle++)
            {
                if (FormatConditionEvaluator.Compare(GetRowCellValue(handle, column), value) == 0)
                {
                    return handle;
                }
            }
            return GridControl.InvalidRowHandle;
        }

        public void MoveFirst()
        {
            SetFocusedRow(rows.Count > 0 ? 0 : GridControl.InvalidRowHandle);
        }

        public void MoveLast()
        {
            SetFocusedRow(rows.Count - 1);
        }

        public void MoveNext()
        {
            SetFocusedRow(Math.Min(focusedRowHandle + 1, rows.Count - 1));
        }

        public void MovePrev()
        {
            SetFocusedRow(Math.Max(focusedRowHandle - 1, 0));
        }

        /// <summary>Reads the rows again from the data source, through the filter and the sort.</summary>
        public void RefreshData()
        {
            object focusedRecord = GetFocusedRow();
            rows.Clear();
            selected.Clear();
            if (list != null)
            {
                CriteriaOperator filter = activeFilterEnabled && !string.IsNullOrWhiteSpace(activeFilterString) ? CriteriaOperator.Parse(activeFilterString) : null;
                ExpressionEvaluator evaluator = filter == null ? null : new ExpressionEvaluator(properties, filter);
                for (int i = 0; i < list.Count; i++)
                {
                    if (evaluator == null || evaluator.Fit(list[i]))
                    {
                        rows.Add(i);
                    }
                }
                SortRows();
            }
            int handle = focusedRecord == null ? -1 : rows.FindIndex(i => list[i] == focusedRecord);
            focusedRowHandle = GridControl.InvalidRowHandle;
            focusedRowModified = false;
            SetFocusedRow(handle >= 0 ? handle : rows.Count > 0 ? 0 : GridControl.InvalidRowHandle);
            LayoutChanged();
        }

        public void ClearColumnsFilter()
        {
            ActiveFilterString = string.Empty;
        }

        public void ClearSorting()
        {
            foreach (GridColumn column in Columns)
            {
                column.SortIndex = -1;
                if (column.SortOrder != ColumnSortOrder.None)
                {
                    column.SortOrder = ColumnSortOrder.None;
                }
            }
        }

        /// <summary>Columns for each field of the data source.</summary>
        public void PopulateColumns()
        {
            if (properties == null)
            {
                return;
            }
            BeginUpdate();
            Columns.Clear();
            foreach (PropertyDescriptor property in properties)
            {
                GridColumn column = Columns.AddVisible(property.Name);
                column.Caption = property.DisplayName;
            }
            EndUpdate();
        }

        #endregion

        #region Selection

        public int[] GetSelectedRows()
        {
            if (selected.Count == 0)
            {
                return IsDataRow(focusedRowHandle) ? new[] { focusedRowHandle } : new int[0];
            }
            int[] result = new int[selected.Count];
            selected.CopyTo(result);
            return result;
        }

        public bool IsRowSelected(int rowHandle)
        {
            return selected.Contains(rowHandle) || (selected.Count == 0 && rowHandle == focusedRowHandle);
        }

        public void SelectRow(int rowHandle)
        {
            if (IsDataRow(rowHandle) && selected.Add(rowHandle))
            {
                RaiseSelectionChanged(CollectionChangeAction.Add, rowHandle);
            }
        }

        public void UnselectRow(int rowHandle)
        {
            if (selected.Remove(rowHandle))
            {
                RaiseSelectionChanged(CollectionChangeAction.Remove, rowHandle);
            }
        }

        public void SelectAll()
        {
            for (int handle = 0; handle < rows.Count; handle++)
            {
                selected.Add(handle);
            }
            RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        public void ClearSelection()
        {
            selected.Clear();
            RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        public void BeginSelection()
        {
            selectionLock++;
        }

        public void EndSelection()
        {
            if (selectionLock > 0 && --selectionLock == 0)
            {
                RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
            }
        }

        #endregion

        #region Editing

        /// <summary>Puts a text editor over the focused cell, when the view and the column allow editing.</summary>
        public void ShowEditor()
        {
            GridColumn column = focusedColumn;
            System.Drawing.Rectangle bounds;
            if (!IsDataRow(focusedRowHandle) || column == null || !CanEdit(column) || !GetCellBounds(focusedRowHandle, column, out bounds))
            {
                return;
            }
            CloseEditor();
            // This stub always edits through a plain TextEdit, where DevExpress uses the column's
            // repository editor.
            editor = new TextEdit { BorderStyle = BorderStyle.FixedSingle, Bounds = bounds, Tag = column };
            editor.Text = Convert.ToString(GetRowCellValue(focusedRowHandle, column));
            editor.KeyDown += EditorKeyDown;
            editor.Leave += delegate { CloseEditor(); };
            GridControl.Controls.Add(editor);
            editor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Writes the editor's text into the focused cell and closes the editor.</summary>
        public void CloseEditor()
        {
            PostEditor();
            HideEditor();
        }

        /// <summary>
        /// This stub always returns true and runs no editor validation, while DevExpress returns
        /// false when the value cannot be posted.
        /// </summary>
        public bool PostEditor()
        {
            if (editor == null)
            {
                return true;
            }
            GridColumn column = (GridColumn)editor.Tag;
            if (Convert.ToString(GetRowCellValue(focusedRowHandle, column)) != editor.Text)
            {
                SetRowCellValue(focusedRowHandle, column, editor.Text);
            }
            return true;
        }

        public void HideEditor()
        {
            if (editor == null)
            {
                return;
            }
            TextEdit closing = editor;
            editor = null;
            closing.Parent?.Controls.Remove(closing);
            closing.Dispose();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        public void RefreshEditor(bool updateEditorValue)
        {
            if (editor != null && updateEditorValue)
            {
                editor.Text = Convert.ToString(GetRowCellValue(focusedRowHandle, (GridColumn)editor.Tag));
            }
        }

        /// <summary>Ends the edit of the focused row: validates it and raises RowUpdated.</summary>
        public bool UpdateCurrentRow()
        {
            CloseEditor();
            object row = GetFocusedRow();
            if (row == null)
            {
                return true;
            }
            return EndRowEdit();
        }

        #endregion

        internal virtual bool CanEdit(GridColumn column)
        {
            return column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly;
        }

        internal virtual bool GetCellBounds(int rowHandle, GridColumn column, out System.Drawing.Rectangle bounds)
        {
            bounds = System.Drawing.Rectangle.Empty;
            return false;
        }

        internal PropertyDescriptor GetProperty(string fieldName)
        {
            return properties == null || string.IsNullOrEmpty(fieldName) ? null : properties.Find(fieldName, true);
        }

        internal string GetDisplayText(int rowHandle, GridColumn column, object value)
        {
            string text = column.DisplayFormat.FormatType != Utils.FormatType.None ? column.DisplayFormat.GetDisplayText(value)
                : column.ColumnEdit != null ? column.ColumnEdit.DisplayText(value)
                : Convert.ToString(value);
            if (CustomColumnDisplayText != null)
            {
                CustomColumnDisplayTextEventArgs args = new CustomColumnDisplayTextEventArgs(rowHandle, column, value, text);
                CustomColumnDisplayText(this, args);
                text = args.DisplayText;
            }
            return text;
        }

        internal void SetFocusedRow(int rowHandle)
        {
            if (rowHandle == focusedRowHandle || (rowHandle >= rows.Count && rowHandle >= 0))
            {
                return;
            }
            HideEditor();
            if (IsDataRow(focusedRowHandle) && !EndRowEdit())
            {
                return;
            }
            int previous = focusedRowHandle;
            focusedRowHandle = rowHandle;
            OnFocusedRowChanged(previous, rowHandle);
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, rowHandle));
            Invalidate();
        }

        internal virtual void OnFocusedRowChanged(int previous, int current)
        {
        }

        internal void RaiseSelectionChanged(CollectionChangeAction action, int rowHandle)
        {
            if (selectionLock == 0)
            {
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(action, rowHandle));
            }
            Invalidate();
        }

        internal override void OnDataSourceChanged()
        {
            if (list is IBindingList old)
            {
                old.ListChanged -= ListChanged;
            }
            list = null;
            properties = null;
            object dataSource = GridControl?.DataSource;
            if (dataSource != null)
            {
                list = ListBindingHelper.GetList(dataSource, GridControl.DataMember) as IList;
                if (list == null && dataSource is IEnumerable enumerable && !(dataSource is string))
                {
                    ArrayList items = new ArrayList();
                    foreach (object item in enumerable)
                    {
                        items.Add(item);
                    }
                    list = items;
                }
                properties = list == null ? null : ListBindingHelper.GetListItemProperties(list);
                if (list is IBindingList bindingList)
                {
                    bindingList.ListChanged += ListChanged;
                }
                if (Columns.Count == 0)
                {
                    PopulateColumns();
                }
            }
            RefreshData();
            base.OnDataSourceChanged();
        }

        internal void ClearColumnFilter(GridColumn column)
        {
            // This stub drops the whole filter when it mentions the field, while DevExpress
            // removes only that column's condition.
            if (activeFilterString.IndexOf(column.FieldName, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                ActiveFilterString = string.Empty;
            }
        }

        /// <summary>A modified focused row is validated, ended and reported updated; an unmodified one passes.</summary>
        private bool EndRowEdit()
        {
            object row = GetFocusedRow();
            if (!focusedRowModified || row == null)
            {
                return true;
            }
            if (!RaiseValidateRow(focusedRowHandle))
            {
                return false;
            }
            focusedRowModified = false;
            (row as IEditableObject)?.EndEdit();
            RowUpdated?.Invoke(this, new RowObjectEventArgs(focusedRowHandle, row));
            return true;
        }

        private bool RaiseValidateRow(int rowHandle)
        {
            if (ValidateRow == null)
            {
                return true;
            }
            ValidateRowEventArgs args = new ValidateRowEventArgs(rowHandle, GetRow(rowHandle));
            ValidateRow(this, args);
            // This stub shows a plain warning with OK, while DevExpress by default asks whether to
            // correct the value.
            if (!args.Valid && !string.IsNullOrEmpty(args.ErrorText))
            {
                MessageBox.Show(GridControl, args.ErrorText, GridControl?.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return args.Valid;
        }

        private void ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                Invalidate();
            }
            else
            {
                RefreshData();
            }
        }

        private void SortRows()
        {
            GridColumnReadOnlyCollection sorted = SortedColumns;
            if (sorted.Count == 0)
            {
                return;
            }
            List<PropertyDescriptor> keys = new List<PropertyDescriptor>();
            foreach (GridColumn column in sorted)
            {
                keys.Add(GetProperty(column.FieldName));
            }
            Comparison<int> compare = (a, b) =>
            {
                for (int k = 0; k < keys.Count; k++)
                {
                    if (keys[k] == null)
                    {
                        continue;
                    }
                    int result = FormatConditionEvaluator.Compare(keys[k].GetValue(list[a]), keys[k].GetValue(list[b]));
                    if (result != 0)
                    {
                        return sorted[k].SortOrder == ColumnSortOrder.Descending ? -result : result;
                    }
                }
                return a.CompareTo(b);
            };
            rows.Sort(compare);
        }

        private void EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CloseEditor();
                GridControl.Focus();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HideEditor();
                GridControl.Focus();
                e.Handled = true;
            }
        }
    }
}
