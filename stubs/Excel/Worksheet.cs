// Stand-in for the Excel host's object model (the version-neutral Excel interop that Add-in Express
// hands an add-in). The Excel host is not rebuilt: a sheet keeps the formulas typed in its cells.
using System.Collections.Generic;

namespace Excel
{
    public class Worksheet
    {
        internal readonly Dictionary<(int Row, int Column), object> Formulas = new Dictionary<(int Row, int Column), object>();

        public Worksheet()
        {
            Cells = new Range(this, 1, 1);
        }

        /// <summary>All the cells of the sheet; index it by row and column, from 1.</summary>
        public Range Cells { get; }
    }
}
