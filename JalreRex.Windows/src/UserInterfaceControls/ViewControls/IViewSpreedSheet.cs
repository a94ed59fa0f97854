/*
 * A view that hosts a SpreadsheetGear workbook view and exposes it directly to callers.
 */
using JalreRex.Windows.Views;
using SpreadsheetGear.Windows.Forms;

namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    public interface IViewSpreedSheet : IView
    {
        WorkbookView WorkbookView { get; }
    }
}
