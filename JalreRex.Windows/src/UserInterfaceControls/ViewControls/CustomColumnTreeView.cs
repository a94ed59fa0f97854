/*
 * The same adapter as the grid one, but over a TreeList. AddColumn lets the TreeList create the
 * column, makes it visible and wraps it, so its name, field, caption, editor, format type and
 * read-only flag pass straight through. RemoveCustomColumns removes only the columns whose Name
 * IsCustomColumn accepts, so an added column stays until the caller gives it such a name.
 * BeginUpdate and EndUpdate should be paired around bulk changes.
 */
namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System.Linq;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;

    /// <summary>
    /// Las columnas personalizadas de un TreeList.
    /// </summary>
    public class CustomColumnTreeView : BaseCustomColumnView
    {
        private readonly TreeList treeList;

        public CustomColumnTreeView(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public override IViewCustomColumn AddColumn()
        {
            TreeListColumn column = treeList.Columns.Add();
            column.Visible = true;
            return new TreeCustomColumn(column);
        }

        public override void BeginUpdate()
        {
            treeList.BeginUpdate();
        }

        public override void EndUpdate()
        {
            treeList.EndUpdate();
        }

        public override void RemoveCustomColumns()
        {
            // The matches are copied with ToList before removal, so Columns is not enumerated
            // while it shrinks.
            foreach (TreeListColumn column in treeList.Columns.Where(c => IsCustomColumn(c.Name)).ToList())
            {
                treeList.Columns.Remove(column);
            }
        }

        private class TreeCustomColumn : IViewCustomColumn
        {
            private readonly TreeListColumn column;

            public TreeCustomColumn(TreeListColumn column)
            {
                this.column = column;
            }

            public string Name { get { return column.Name; } set { column.Name = value; } }

            public string FieldName { get { return column.FieldName; } set { column.FieldName = value; } }

            public string Caption { get { return column.Caption; } set { column.Caption = value; } }

            public RepositoryItem ColumnEdit { get { return column.ColumnEdit; } set { column.ColumnEdit = value; } }

            /// <summary>
            /// TreeListColumn keeps its display format in Format, where the grid column uses
            /// DisplayFormat.
            /// </summary>
            public FormatType FormatType { get { return column.Format.FormatType; } set { column.Format.FormatType = value; } }

            public bool ReadOnly { get { return column.OptionsColumn.ReadOnly; } set { column.OptionsColumn.ReadOnly = value; } }
        }
    }
}
