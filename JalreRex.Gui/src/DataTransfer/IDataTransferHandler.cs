/*
 * Two contracts for clipboard and drag-and-drop: one turns a view's data into a transfer object
 * and accepts incoming objects, the other exposes the edit commands, each with a matching Can
 * check.
 */
using System.Windows.Forms;
namespace JalreRex.Gui.DataTransfer
{
    public interface IDataTransferHandler
    {
        #region Members
        IActiveTextEditorInfo ActiveEditorInfo { get; }
        #endregion

        #region Methods
        ViewDataDTO GetDataTransferObject(DataTransferOperation operation);
        string GetDataTransferObjectAsString(DataTransferOperation operation);
        bool AllowDataTransferObject(object dataObject);
        void ProcessDataTransferObject(object dataObject);
        /// <summary>
        /// Unlike the single-argument overload, this one takes an already built ViewDataDTO
        /// together with a target item.
        /// </summary>
        void ProcessDataTransferObject(ViewDataDTO dataObject, object targetItem);
        #endregion
    }

    public interface ISupportDataTransfer
    {
        void Copy();
        void Cut();
        void Paste();
        void SelectAll();
        bool CanCopy();
        bool CanCut();
        bool CanPaste();
        bool CanSelect();
    }
}
