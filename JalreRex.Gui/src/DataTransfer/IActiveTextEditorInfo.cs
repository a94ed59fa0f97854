/*
 * Exposes whether an in-place editor is active, its selected text, and a way to run a copy, cut,
 * drag, paste or select-all on it.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;

namespace JalreRex.Gui.DataTransfer
{
    public interface IActiveTextEditorInfo
    {
        bool IsEditorActive { get; }
        string SelectedText { get; }
        void ExecuteActiveEditorOperation(DataTransferOperation operation);
    }

    public enum DataTransferOperation { Copy, Cut, Drag, Paste, SelectAll }
}
