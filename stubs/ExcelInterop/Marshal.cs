// Stand-in for the COM release of Excel's objects (System.Runtime.InteropServices.Marshal.ReleaseComObject):
// the Excel stand-in's objects are no COM objects, and the framework refuses to release them
// (ArgumentException). This class stands in the global namespace, where the code that names
// Marshal (043's ReportDesignerExcel) finds it before the System.Runtime.InteropServices one.
public static class Marshal
{
    /// <summary>An object of the Excel stand-in holds no COM reference: none is left to release (0). Any other object is the framework's to release.</summary>
    public static int ReleaseComObject(object o)
    {
        if (o?.GetType().Namespace == typeof(Microsoft.Office.Interop.Excel.Application).Namespace)
            return 0;
        return System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
    }
}
