// Stand-in for DevExpress Utils: SuperToolTip, a tool tip made of title and text items.
using System.Collections.Generic;

namespace DevExpress.Utils
{
    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();

        public bool FixedTooltipWidth { get; set; }

        public int MaxWidth { get; set; }
    }
}
