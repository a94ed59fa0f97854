// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base (not served here): the members this program calls.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView { }
    public class ColumnView { }
    public class BaseViewPainter { }
    public class FocusedRowChangedEventArgs { }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class CellValueChangedEventArgs { }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class CustomColumnDataEventArgs { }
    public class CustomColumnDisplayTextEventArgs { }
    public class RowCellCustomDrawEventArgs { }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public class ValidateRowEventArgs { }
    public class RowObjectEventArgs { }
    public class FocusedRowObjectChangedEventArgs { }
    public enum ShowButtonModeEnum { }
    public class CustomDrawEventArgs { }
    public class SelectionChangedEventArgs { }
}
