/*
 * Contract for a view's controller. It carries the project context, exposes its view, and takes
 * part in data transfer through IDataTransferHandler, with Transfer receiving a view data object
 * and a target item. It also exposes an OLE document view id and a method that shows the OLE
 * control.
 */
namespace JalreRex.Windows.Views
{
    using ViewDataDTO = JalreRex.Gui.DataTransfer.ViewDataDTO;
    using System;
    using DataTransfer;
    using JalreRex.Windows.ProjectContext;

    /// <summary>
    /// Define el contrato de los controladores de vistas.
    /// </summary>
    public interface IViewController : IDataTransferHandler, IDisposable
    {
        IProjectContext ProjectContext
        {
            get;
            set;
        }

        IView View
        {
            get;
        }

        void InitController();

        void SetupView();

        void ShowView();

        void Transfer(ViewDataDTO info, object targetItem);

        void AfterShowView();

        int DocumentoOleVistaId
        {
            get;
        }

        void MostrarControlOLE();
    }
}
