// Stand-in for DevExpress XtraTreeList: StyleFormatCondition, an appearance a TreeList applies to
// the cells (or whole rows) whose column value meets the condition.
using System;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    public class StyleFormatCondition
    {
        public StyleFormatCondition()
        {
        }

        public StyleFormatCondition(FormatConditionEnum condition, TreeListColumn column, object tag, object value1)
        {
            Condition = condition;
            Column = column;
            Tag = tag;
            Value1 = value1;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public FormatConditionEnum Condition { get; set; }

        public TreeListColumn Column { get; set; }

        public bool ApplyToRow { get; set; }

        public object Tag { get; set; }

        public object Value1 { get; set; }

        public object Value2 { get; set; }

        /// <summary>Whether the node's cell of the column is drawn with this appearance.</summary>
        internal bool Applies(TreeListNode node, TreeListColumn column)
        {
            if (Column == null || (!ApplyToRow && column != Column))
            {
                return false;
            }
            return FormatConditionEvaluator.Meets(Condition, node.GetValue(Column), Value1, Value2);
        }
    }

    public class StyleFormatConditionCollection : System.Collections.ObjectModel.Collection<StyleFormatCondition>
    {
    }
}
