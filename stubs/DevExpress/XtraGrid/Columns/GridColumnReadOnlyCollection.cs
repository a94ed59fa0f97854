// Stand-in for DevExpress XtraGrid: GridColumnReadOnlyCollection, a list of columns of a view
// (its visible, sorted or grouped columns) that code reads.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnReadOnlyCollection : ReadOnlyCollection<GridColumn>
    {
        internal GridColumnReadOnlyCollection(ColumnView view, IList<GridColumn> columns) : base(columns)
        {
            View = view;
        }

        public ColumnView View { get; }
    }
}
