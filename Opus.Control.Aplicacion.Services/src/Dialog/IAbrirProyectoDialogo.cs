using System;
using System.Collections.Generic;
using System.Windows.Forms;
 
using JalreRex.Data;

namespace Opus.Control.Aplicacion.Services.Dialog
{
    /// <summary>
    /// Implementations are IDisposable, so callers should dispose the dialog after showing it.
    /// </summary>
    public interface IAbrirProyectoDialogo : IDisposable
    {
        /// <summary>
        /// Retorna la sesión seleccionada por el usuario así como el valor DialogResult
        /// </summary>
        /// <returns>El valor de DialogResult (OK o Cancel)</returns>
        DialogResult Mostrar();

        /// <summary>
        /// Enlaza un lista de objetos de tipo DataRepositoryInfo
        /// </summary>
        /// <param name="listaDeSesiones"> Lista de sesiones disponibles</param>
        void EnlazarListaDeSesiones(List<DataRepositoryInfo> listaDeSesiones);

        /// <summary>
        /// Retorna la sesión seleecionada por el usuario
        /// </summary>
        /// <returns>DataRepositoryInfo</returns>
        DataRepositoryInfo ObtenerSesionSeleccionada();
        /// <summary>
        /// Moves the highlight in the bound session list to the given session.
        /// </summary>
        void SetItemFocused(JalreRex.Data.DataRepositoryInfo dataRepositoryInfo);
    }
}
