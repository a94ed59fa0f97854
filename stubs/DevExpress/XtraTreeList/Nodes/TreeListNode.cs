// Stand-in for DevExpress XtraTreeList: TreeListNode, one row of a TreeList. A node shows either a
// record of the tree's DataSource or the values it was appended with.
using System;
using System.ComponentModel;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private bool expanded;
        private bool visible = true;
        private bool hasChildren;
        internal object record;
        internal object[] values;

        internal TreeListNode(int id, TreeListNodes owner)
        {
            Id = id;
            Owner = owner;
            Nodes = new TreeListNodes(owner.TreeList, this);
        }

        /// <summary>The node's number; unique unless code renumbers the nodes.</summary>
        public int Id { get; set; }

        internal TreeListNodes Owner { get; set; }

        public TreeListNodes Nodes { get; }

        public TreeList TreeList { get { return Owner.TreeList; } }

        public TreeListNode ParentNode { get { return Owner.ParentNode; } }

        public TreeListNode RootNode
        {
            get
            {
                TreeListNode node = this;
                while (node.ParentNode != null)
                {
                    node = node.ParentNode;
                }
                return node;
            }
        }

        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }

        /// <summary>Whether the node shows an expand button: it has child nodes, or was marked to get them when first expanded.</summary>
        public bool HasChildren
        {
            get { return hasChildren || Nodes.Count > 0; }
            set { hasChildren = value; TreeList?.LayoutChanged(); }
        }

        public object Tag { get; set; }

        /// <summary>The record of the data source, or the appended values.</summary>
        public object Data { get { return record ?? values; } }

        public int ImageIndex { get; set; } = -1;

        public int SelectImageIndex { get; set; } = -1;

        public int StateImageIndex { get; set; } = -1;

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value || (value && TreeList != null && !TreeList.RaiseBeforeExpand(this)))
                {
                    return;
                }
                expanded = value;
                TreeList?.OnNodeExpandedChanged(this);
            }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; TreeList?.LayoutChanged(); }
        }

        public bool Selected
        {
            get { return TreeList != null && TreeList.Selection.Contains(this); }
            set
            {
                if (value)
                {
                    TreeList.Selection.Add(this);
                }
                else
                {
                    TreeList.Selection.Remove(this);
                }
            }
        }

        /// <summary>The next node shown below this one, or null.</summary>
        public TreeListNode NextVisibleNode
        {
            get
            {
                var shown = TreeList.GetShownNodes();
                int index = shown.IndexOf(this);
                return index >= 0 && index + 1 < shown.Count ? shown[index + 1] : null;
            }
        }

        public object this[object columnID]
        {
            get { return GetValue(columnID); }
            set { SetValue(columnID, value); }
        }

        /// <summary>Expands this node and every node below it.</summary>
        public void ExpandAll()
        {
            TreeList.BeginUpdate();
            Expanded = true;
            TreeList.NodesIterator.DoLocalOperation(new Operations.TreeListOperationCollapseExpand(true), Nodes);
            TreeList.EndUpdate();
        }

        public bool HasAsParent(TreeListNode node)
        {
            for (TreeListNode parent = ParentNode; parent != null; parent = parent.ParentNode)
            {
                if (parent == node)
                {
                    return true;
                }
            }
            return false;
        }

        public object GetValue(object columnID)
        {
            TreeListColumn column = TreeList.Columns.Find(columnID);
            if (record != null)
            {
                PropertyDescriptor property = TreeList.GetProperty(column != null ? column.FieldName : columnID as string);
                return property == null ? null : property.GetValue(record);
            }
            int index = column != null ? column.AbsoluteIndex : -1;
            return values != null && index >= 0 && index < values.Length ? values[index] : null;
        }

        public void SetValue(object columnID, object value)
        {
            TreeListColumn column = TreeList.Columns.Find(columnID);
            if (record != null)
            {
                PropertyDescriptor property = TreeList.GetProperty(column != null ? column.FieldName : columnID as string);
                property?.SetValue(record, value == null || property.PropertyType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType));
            }
            else if (column != null)
            {
                if (values == null || values.Length <= column.AbsoluteIndex)
                {
                    object[] grown = new object[TreeList.Columns.Count];
                    values?.CopyTo(grown, 0);
                    values = grown;
                }
                values[column.AbsoluteIndex] = value;
            }
            TreeList.RaiseCellValueChanged(this, column, value);
        }

        public string GetDisplayText(object columnID)
        {
            TreeListColumn column = TreeList.Columns.Find(columnID);
            object value = GetValue(columnID);
            return column != null ? TreeList.GetDisplayText(this, column, value) : Convert.ToString(value);
        }
    }
}
