// Stand-in for DevExpress XtraTreeList: TreeListColumnCollection, the columns of a TreeList, found
// by index, field name or column.
using System.Collections.ObjectModel;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        private readonly TreeList treeList;

        internal TreeListColumnCollection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public TreeListColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName); }
        }

        public TreeListColumn ColumnByFieldName(string fieldName)
        {
            foreach (TreeListColumn column in this)
            {
                if (string.Equals(column.FieldName, fieldName, System.StringComparison.OrdinalIgnoreCase))
                {
                    return column;
                }
            }
            return null;
        }

        public TreeListColumn ColumnByName(string name)
        {
            foreach (TreeListColumn column in this)
            {
                if (column.Name == name)
                {
                    return column;
                }
            }
            return null;
        }

        public TreeListColumn Add()
        {
            TreeListColumn column = new TreeListColumn();
            Add(column);
            return column;
        }

        public TreeListColumn AddField(string fieldName)
        {
            TreeListColumn column = Add();
            column.FieldName = fieldName;
            return column;
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                Add(column);
            }
        }

        /// <summary>The column a node value is asked for by: a column, its field name or its index.</summary>
        internal TreeListColumn Find(object columnID)
        {
            if (columnID is TreeListColumn column)
            {
                return column;
            }
            if (columnID is int index)
            {
                return index >= 0 && index < Count ? this[index] : null;
            }
            return columnID is string name ? ColumnByFieldName(name) ?? ColumnByName(name) : null;
        }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            item.TreeList = treeList;
            base.InsertItem(index, item);
            treeList.OnColumnsChanged(item);
        }

        protected override void RemoveItem(int index)
        {
            TreeListColumn column = this[index];
            base.RemoveItem(index);
            column.TreeList = null;
            treeList.OnColumnsChanged(column);
        }

        protected override void ClearItems()
        {
            foreach (TreeListColumn column in this)
            {
                column.TreeList = null;
            }
            base.ClearItems();
            treeList.OnColumnsChanged(null);
        }
    }
}
