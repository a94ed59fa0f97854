// Stand-in for DevExpress XtraEditors (needed by the grid stand-in): FormatConditionRuleValue, the
// comparison and appearance of a grid format rule.
using DevExpress.Utils;
using DevExpress.XtraGrid;

namespace DevExpress.XtraEditors
{
    public class FormatConditionRuleValue
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public FormatConditionEnum Condition { get; set; }

        public object Value1 { get; set; }

        public object Value2 { get; set; }
    }
}
