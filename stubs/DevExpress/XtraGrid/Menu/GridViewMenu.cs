// Stand-in for DevExpress XtraGrid: the context menus a GridView offers on a right click
// (handed to PopupMenuShowing). The column menu sorts by the column or clears the sort.
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Menu
{
    public enum GridMenuType
    {
        User,
        Column,
        Row
    }

    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view, GridMenuType menuType)
        {
            View = view;
            MenuType = menuType;
        }

        public GridView View { get; }

        public GridMenuType MenuType { get; }
    }

    public class GridViewColumnMenu : GridViewMenu
    {
        public GridViewColumnMenu(GridView view, GridColumn column) : base(view, GridMenuType.Column)
        {
            Column = column;
            if (column != null && view.OptionsCustomization.AllowSort && column.OptionsColumn.AllowSort)
            {
                // This stub's column menu holds only the sort items, where DevExpress also offers
                // grouping, column chooser and filter items.
                Items.Add(new DXMenuItem("Orden ascendente", delegate { Sort(ColumnSortOrder.Ascending); }));
                Items.Add(new DXMenuItem("Orden descendente", delegate { Sort(ColumnSortOrder.Descending); }));
                Items.Add(new DXMenuItem("Quitar orden", delegate { view.ClearSorting(); }));
            }
        }

        public GridColumn Column { get; }

        private void Sort(ColumnSortOrder order)
        {
            View.BeginUpdate();
            View.ClearSorting();
            Column.SortIndex = 0;
            Column.SortOrder = order;
            View.EndUpdate();
        }
    }
}
