namespace JalreRex.Windows.Views
{
    using DataTransfer;
    using System;
    using System.Collections;

    /// <summary>
    /// Define el contrato para las vista clases implementadoras que exhiben
    /// colecciones de datos del modelo.
    /// </summary>
    public interface IBusinessViewController : IViewController, IDataTransferHandler, IDisposable
    {
        /// <summary>
        /// Evento que notifica al llamador que el controlador ha cambiado su estado
        /// y por lo tanto requiere actualizar su despliegue.
        /// </summary>
        event EventHandler UpdateStatus;

        /// <summary>
        /// Obtiene o establece la lista de datos asociada al controlador.
        /// El cambio de esta propiedad puede generar a su vez que la vista asociada
        /// se actualice para reflejar los nuevos datos en la lista.
        /// </summary>
        IList ViewDataSource
        {
            // Setting the list may rebind and redraw the view.
            get;
            set;
        }

        /// <summary>
        /// Actualiza la presentación en pantalla de acuerdo a lo especificado por la
        /// fuente de datos asociada al controlador.
        /// </summary>
        void RefreshView();

        /// <summary>
        /// Muestra en pantalla información de presentación asociada a al vista,
        /// como por ejemplo: la opción de llenados.
        /// </summary>
        void ShowViewPresentation();

        /// <summary>
        /// Asigna un nuevo formato de presentación a la vista.
        /// </summary>
        /// <param name="presentationKey">Llave de identificación del formato.</param>
        void ApplyPresentation(string presentationKey);
    }
}
