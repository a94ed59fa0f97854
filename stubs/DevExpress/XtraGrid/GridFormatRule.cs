// Stand-in for DevExpress XtraGrid: GridFormatRule, an appearance a GridView applies to the cells
// (or whole rows) whose column value meets the rule.
using System.Collections.ObjectModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridFormatRule
    {
        public GridColumn Column { get; set; }

        public bool ApplyToRow { get; set; }

        public FormatConditionRuleValue Rule { get; set; }

        internal bool Applies(ColumnView view, int rowHandle, GridColumn column)
        {
            if (Rule == null || Column == null || (!ApplyToRow && column != Column))
            {
                return false;
            }
            return FormatConditionEvaluator.Meets(Rule.Condition, view.GetRowCellValue(rowHandle, Column), Rule.Value1, Rule.Value2);
        }
    }

    public class GridFormatRuleCollection : Collection<GridFormatRule>
    {
    }
}
