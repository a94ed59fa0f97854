// Stand-in for DevExpress XtraTreeList: the data of CustomColumnDisplayText, where the text shown
// for a cell may be replaced.
using System;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(TreeListNode node, TreeListColumn column, object value, string displayText)
        {
            Node = node;
            Column = column;
            Value = value;
            DisplayText = displayText;
        }

        public TreeListNode Node { get; }

        public TreeListColumn Column { get; }

        public object Value { get; }

        public string DisplayText { get; set; }
    }
}
