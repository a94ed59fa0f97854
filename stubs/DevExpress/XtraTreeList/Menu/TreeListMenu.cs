// Stand-in for DevExpress XtraTreeList: the context menus a TreeList offers on a right click
// (handed to PopupMenuShowing): on a node, on a column header, elsewhere.
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Menu
{
    public enum TreeListMenuType
    {
        User,
        Node,
        Column,
        Summary
    }

    public class TreeListMenu : DXPopupMenu
    {
        public TreeListMenu(TreeList treeList, TreeListMenuType menuType)
        {
            TreeList = treeList;
            MenuType = menuType;
        }

        public TreeList TreeList { get; }

        public TreeListMenuType MenuType { get; }
    }

    public class TreeListNodeMenu : TreeListMenu
    {
        public TreeListNodeMenu(TreeList treeList, TreeListNode node) : base(treeList, TreeListMenuType.Node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }
    }

    /// <summary>The header menu: best fit, and showing or hiding the auto filter row.</summary>
    public class TreeListColumnMenu : TreeListMenu
    {
        public TreeListColumnMenu(TreeList treeList, TreeListColumn column) : base(treeList, TreeListMenuType.Column)
        {
            Column = column;
            Items.Add(new DXMenuItem("Ajuste óptimo", delegate { treeList.BestFitColumns(); }) { Tag = TreeListStringId.MenuColumnBestFit });
            Items.Add(new DXMenuItem("Fila de filtro", delegate { treeList.OptionsView.ShowAutoFilterRow = !treeList.OptionsView.ShowAutoFilterRow; }) { Tag = TreeListStringId.MenuColumnAutoFilterRowHide });
        }

        public TreeListColumn Column { get; }
    }
}
