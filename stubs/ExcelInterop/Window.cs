// Stand-in for Microsoft.Office.Interop.Excel (the Excel host, not available here): a workbook's
// window, whose handle is that of the window the program playing Excel shows for it.
namespace Microsoft.Office.Interop.Excel
{
    public class Window
    {
        public Window(_Workbook workbook, int hwnd)
        {
            Workbook = workbook;
            Hwnd = hwnd;
        }

        internal _Workbook Workbook { get; }

        public int Hwnd { get; }

        /// <summary>Makes it the active window: Excel raises WindowActivate.</summary>
        public void Activate()
        {
            Workbook.Application.OnWindowActivate(this);
        }
    }
}
