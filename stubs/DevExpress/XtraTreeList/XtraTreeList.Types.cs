// Stand-in for DevExpress DevExpress.XtraTreeList (not served here): the members this program calls.
using System;

namespace DevExpress.XtraTreeList
{
    public class TreeList { }
    public class TreeListHitInfo { }
    public class NodeEventArgs { }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public class FocusedNodeChangedEventArgs { }
    public class CellValueChangedEventArgs { }
    public class ValidateNodeEventArgs { }
    public class GetCustomNodeCellEditEventArgs { }
    public class CustomDrawNodeCellEventArgs { }
    public class SetFocusedNodeEventArgs { }
    public class GetSelectImageEventArgs { }
    public class CustomDrawNodeIndicatorEventArgs { }
    public class BeforeFocusNodeEventArgs { }
    public class GetCustomNodeCellStyleEventArgs { }
    public class BeforeExpandEventArgs { }
    public class PopupMenuShowingEventArgs { }
    public class CalcNodeDragImageIndexEventArgs { }
    public enum TreeListEditorShowMode { }
    public enum HitInfoType { }
    public class CustomDrawEmptyAreaEventArgs { }
    public class ColumnChangedEventArgs { }
    public class RowClickEventArgs { }
}
