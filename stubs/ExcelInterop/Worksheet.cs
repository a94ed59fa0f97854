// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here).
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        private readonly Dictionary<string, Range> ranges = new Dictionary<string, Range>();

        /// <summary>The range between two cells, one object per address.</summary>
        public RangeIndexer Range => new RangeIndexer(this);

        public class RangeIndexer
        {
            private readonly Worksheet sheet;

            internal RangeIndexer(Worksheet sheet)
            {
                this.sheet = sheet;
            }

            public Range this[object cell1, object cell2]
            {
                get
                {
                    string address = cell2 is string ? cell1 + ":" + cell2 : (string)cell1;
                    if (!sheet.ranges.TryGetValue(address, out Range range))
                        sheet.ranges[address] = range = new Range { Address = address, NumberFormat = "General" };
                    return range;
                }
            }
        }
    }
}
