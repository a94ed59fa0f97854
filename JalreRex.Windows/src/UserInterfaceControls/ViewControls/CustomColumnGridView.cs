/*
 * Adapts an XtraGrid ColumnView to BaseCustomColumnView, so custom columns are handled the same
 * way as for a TreeList. AddColumn creates a visible GridColumn and returns a wrapper whose
 * properties read and write straight through to it. RemoveCustomColumns drops only the columns
 * whose Name is accepted by IsCustomColumn, so callers must give each added column such a Name for
 * it to be removable later. BeginUpdate and EndUpdate forward to the view and should be paired
 * around bulk changes.
 */
namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System.Linq;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;

    /// <summary>
    /// Las columnas personalizadas de una vista de XtraGrid.
    /// </summary>
    public class CustomColumnGridView : BaseCustomColumnView
    {
        private readonly ColumnView columnView;

        public CustomColumnGridView(ColumnView columnView)
        {
            this.columnView = columnView;
        }

        public override IViewCustomColumn AddColumn()
        {
            // The column is added to the view and then made visible; the caller fills in its name,
            // field and caption afterwards through the returned wrapper.
            GridColumn column = new GridColumn();
            columnView.Columns.Add(column);
            column.Visible = true;
            return new GridCustomColumn(column);
        }

        public override void BeginUpdate()
        {
            columnView.BeginUpdate();
        }

        public override void EndUpdate()
        {
            columnView.EndUpdate();
        }

        public override void RemoveCustomColumns()
        {
            // ToList copies the matches first, so the loop does not enumerate Columns while
            // removing from it.
            foreach (GridColumn column in columnView.Columns.Where(c => IsCustomColumn(c.Name)).ToList())
            {
                columnView.Columns.Remove(column);
            }
        }

        private class GridCustomColumn : IViewCustomColumn
        {
            private readonly GridColumn column;

            public GridCustomColumn(GridColumn column)
            {
                this.column = column;
            }

            public string Name { get { return column.Name; } set { column.Name = value; } }

            public string FieldName { get { return column.FieldName; } set { column.FieldName = value; } }

            public string Caption { get { return column.Caption; } set { column.Caption = value; } }

            public RepositoryItem ColumnEdit { get { return column.ColumnEdit; } set { column.ColumnEdit = value; } }

            /// <summary>
            /// Maps to the grid column's DisplayFormat.
            /// </summary>
            public FormatType FormatType { get { return column.DisplayFormat.FormatType; } set { column.DisplayFormat.FormatType = value; } }

            public bool ReadOnly { get { return column.OptionsColumn.ReadOnly; } set { column.OptionsColumn.ReadOnly = value; } }
        }
    }
}
