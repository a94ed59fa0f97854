/*
 * Adapts a DevExpress grid ColumnView to the collection view and active text editor interfaces, so
 * callers work with data items instead of row handles. An item becomes a row handle through its
 * index in the grid's data source list, and a handle becomes an item again through GetRow. The
 * grid's focused row changes are forwarded as FocusedItemChanged. When nothing is selected,
 * selection reads fall back to the focused row. Clipboard operations go to the find editor when it
 * is active, and otherwise to the grid's active text editor.
 */
namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System;
    using System.ComponentModel;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using Views;
    using Views.DataTransfer;

    public partial class XtraGridColumnView : ICollectionView, IActiveTextEditorInfo
    {
        /// <summary>
        /// The wrapped grid view, set once in the constructor; the constructor throws on null, so
        /// it is never null after that.
        /// </summary>
        private readonly ColumnView columnView;

        /// <summary>
        /// Raised each time the wrapped view's focused row changes, through
        /// columnView_FocusedRowChanged.
        /// </summary>
        public event EventHandler FocusedItemChanged;

        public event EventHandler ItemDoubleClick;

        public event EventHandler<ValidateItemEventArgs> ValidateItem;

        public event ListChangedEventHandler ListSourceChanged;

        public event EventHandler<ViewCellValueChangedEventArgs> CellValueChanged;

        public XtraGridColumnView(ColumnView columnView)
        {
            if (columnView == null)
            {
                throw new ArgumentNullException("columnView parameter must be a ColumnView object");
            }

            this.columnView = columnView;
            this.columnView.FocusedRowChanged += this.columnView_FocusedRowChanged;
        }

        protected virtual void OnFocusedItemChanged(EventArgs eventArgs)
        {
            if (this.FocusedItemChanged != null)
            {
                this.FocusedItemChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Looks up the item's index in the data source list and converts it to a row handle, since
        /// sorting or grouping can make the two differ. Returns -1 without asking the grid when the
        /// data source is not an IList.
        /// </summary>
        private int GetRowHandle<T>(T item)
        {
            var rowHandle = -1;
            if (columnView.GridControl.DataSource is System.Collections.IList dataSource)
            {
                var index = dataSource.IndexOf(item);
                rowHandle = columnView.GetRowHandle(index);
            }

            return rowHandle;
        }

        private void columnView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.OnFocusedItemChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Throws InvalidCastException when the focused row's object is not a T.
        /// </summary>
        public T GetFocusedItem<T>()
        {
            return (T)columnView.GetRow(columnView.FocusedRowHandle);
        }

        public void SetFocusedItem<T>(T item)
        {
            columnView.FocusedRowHandle = this.GetRowHandle(item);
        }

        /// <summary>
        /// The getter returns the focused column's Name, while the setter takes a field name.
        /// </summary>
        public string FocusedColumn
        {
            get
            {
                string columnName = null;
                if (this.columnView != null && this.columnView.FocusedColumn != null)
                {
                    columnName = this.columnView.FocusedColumn.Name;
                }

                return columnName;
            }

            set
            {
                if (columnView != null)
                {
                    // An unknown field name or a hidden column is ignored, and focus stays where
                    // it was.
                    GridColumn column = columnView.Columns.ColumnByFieldName(value);
                    if (column != null && column.Visible)
                    {
                        this.columnView.FocusedColumn = column;
                        // Refreshing and then showing the editor opens the newly focused cell for
                        // editing at once.
                        this.columnView.RefreshEditor(true);
                        this.columnView.ShowEditor();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the selected rows as items, in GetSelectedRows order. With none selected it
        /// returns only the focused row, and with an empty view it returns null. E.g. three rows,
        /// none selected, row 1 focused: a one-element array holding row 1's object.
        /// </summary>
        public T[] GetSelectedItems<T>()
        {
            var itemsArray = default(T[]);

            if (this.columnView.SelectedRowsCount > 0)
            {
                itemsArray = new T[this.columnView.SelectedRowsCount];
                var selectedItems = this.columnView.GetSelectedRows();

                for (var selectedItemIndex = 0; selectedItemIndex < selectedItems.Length; selectedItemIndex++)
                {
                    itemsArray[selectedItemIndex] = (T)columnView.GetRow(selectedItems[selectedItemIndex]);
                }
            }
            else if (this.columnView.RowCount > 0)
            {
                itemsArray = new T[1];
                itemsArray[0] = (T)columnView.GetRow(this.columnView.FocusedRowHandle);
            }

            return itemsArray;
        }

        public T[] GetSelectedAllItems<T>()
        {
            // Selects every row so that the copy below reads all of them. The ClearSelection at
            // the end then drops the whole selection, including any the caller had made before.
            this.SelectAllItems();

            var itemsArray = default(T[]);

            if (this.columnView.SelectedRowsCount > 0)
            {
                itemsArray = new T[this.columnView.SelectedRowsCount];
                var selectedItems = this.columnView.GetSelectedRows();

                for (var selectedItemIndex = 0; selectedItemIndex < selectedItems.Length; selectedItemIndex++)
                {
                    itemsArray[selectedItemIndex] = (T)columnView.GetRow(selectedItems[selectedItemIndex]);
                }
            }
            else if (this.columnView.RowCount > 0)
            {
                itemsArray = new T[1];
                itemsArray[0] = (T)columnView.GetRow(this.columnView.FocusedRowHandle);
            }

            columnView.ClearSelection();
            return itemsArray;
        }

        /// <summary>
        /// Replaces the current selection with the rows of the given items; a null array throws
        /// when the loop enumerates it.
        /// </summary>
        public void SetSelectedItems<T>(T[] items)
        {
            if (this.columnView != null)
            {
                this.columnView.ClearSelection();
                foreach (var item in items)
                {
                    this.columnView.SelectRow(this.GetRowHandle(item));
                }
            }
        }

        public void SetSelectedItem<T>(T item)
        {
            if (this.columnView != null)
            {
                // Clearing first leaves only this item's row selected.
                this.columnView.ClearSelection();
                this.columnView.SelectRow(this.GetRowHandle(item));
            }
        }

        public int GetSelectedItemsCount()
        {
            if (columnView != null)
            {
                return columnView.SelectedRowsCount;
            }

            return 0;
        }

        public void SelectAllItems()
        {
            columnView.SelectAll();
        }

        /// <summary>
        /// Moves to the next row; with no focused row, to the first.
        /// </summary>
        public void MoveNextVisible()
        {
            if (columnView.FocusedRowHandle >= 0) { columnView.MoveNext(); } else { columnView.MoveFirst(); }
        }

        /// <summary>
        /// Moves to the previous row; with no focused row, to the last.
        /// </summary>
        public void MovePrevVisible()
        {
            if (columnView.FocusedRowHandle >= 0) { columnView.MovePrev(); } else { columnView.MoveLast(); }
        }

        /// <summary>
        /// Builds tab-separated text from the selected rows, with the visible columns in order.
        /// Booleans are written as Si or No and other cells as their display text, with no tab
        /// after the last column and CRLF after each row. Returns null when nothing is selected.
        /// E.g. one row with visible columns Code and Active holding 7 and true gives "7\tSi\r\n".
        /// </summary>
        public string GetSelectedItemsAsText()
        {
            if (columnView.SelectedRowsCount == 0)
            {
                return null;
            }

            var selectedItemsAsText = string.Empty;

            for (var rowIndex = 0; rowIndex < columnView.SelectedRowsCount; rowIndex++)
            {
                var handle = columnView.GetSelectedRows()[rowIndex];

                for (var columnIndex = 0; columnIndex < columnView.VisibleColumns.Count; columnIndex++)
                {
                    // Checks the raw cell value, so only cells whose value is a bool get Si or No.
                    if (columnView.GetRowCellValue(handle, columnView.VisibleColumns[columnIndex]) is bool)
                    {
                        if ((bool)columnView.GetRowCellValue(handle, columnView.VisibleColumns[columnIndex]))
                        {
                            selectedItemsAsText += "Si";
                        }
                        else
                        {
                            selectedItemsAsText += "No";
                        }
                    }
                    else
                    {
                        selectedItemsAsText += columnView.GetRowCellDisplayText(handle,
                            columnView.VisibleColumns[columnIndex]);
                    }

                    if (columnIndex != columnView.VisibleColumns.Count - 1)
                    {
                        selectedItemsAsText += "\t";
                    }
                }

                selectedItemsAsText += "\r\n";
            }

            return selectedItemsAsText;
        }

        /// <summary>
        /// Returns the focused column's Name, or null when no column is focused.
        /// </summary>
        public virtual string GetSelectedColumnHeader()
        {
            return this.FocusedColumn;
        }

        public virtual bool IsEmpty()
        {
            return this.columnView.IsEmpty;
        }

        public bool IsEditorActive
        {
            get
            {
                // True only when the active editor is a TextEdit or a subclass of it; any other
                // editor, or no editor at all, gives false.
                return columnView.ActiveEditor is TextEdit;
            }
        }

        /// <summary>
        /// Null when no text editor is active.
        /// </summary>
        public string SelectedText
        {
            get
            {
                var editor = columnView.ActiveEditor as TextEdit;

                if (editor != null)
                {
                    return editor.SelectedText;
                }

                return null;
            }
        }

        /// <summary>
        /// Uses the find editor when it is active and otherwise the grid's active text editor. With
        /// neither available, or for an operation that is not one of the four handled, nothing
        /// happens.
        /// </summary>
        public void ExecuteActiveEditorOperation(DataTransferOperation operation)
        {
            TextEdit editor = null;

            if (this.IsFindEditorActive)
            {
                editor = this.ObtenerFindEditorActive();
            }
            else
            {
                editor = columnView.ActiveEditor as TextEdit;
            }

            if (editor != null)
            {
                switch (operation)
                {
                    case DataTransferOperation.Copy:
                        editor.Copy();
                        break;

                    case DataTransferOperation.Cut:
                        editor.Cut();
                        break;

                    case DataTransferOperation.Paste:
                        editor.Paste();
                        break;

                    case DataTransferOperation.SelectAll:
                        // The selection starts at position zero and spans the whole text.
                        editor.SelectionStart = 0;
                        editor.SelectionLength = editor.Text.Length;
                        break;
                }
            }
        }
    }
}
