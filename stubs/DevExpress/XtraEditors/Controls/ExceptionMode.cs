// Stand-in for DevExpress XtraEditors.Controls: ExceptionMode, what an editor does with a refused value.
namespace DevExpress.XtraEditors.Controls
{
    public enum ExceptionMode
    {
        DisplayError,
        ThrowException,
        NoAction,
        Ignore
    }
}
