/*
 * Opens the catalog transfer wizard as a modal dialog. Ejecutar hands this instance to the dialog,
 * so the dialog can call Transferir with the source and destination connection text.
 */
using Opus.Control.Aplicacion.Services.CatalogosGenerales;
using System.Windows.Forms;

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales.TransferenciaEntreCatalogos
{
    public class TransferenciaEntreCatalogosService
    {
        private TransferenciaDialog dialog;

        public void Ejecutar()
        {
            dialog = new TransferenciaDialog(this);
            dialog.ShowDialog();
            Application.DoEvents();
            dialog.Close();
        }

        internal void Transferir(string stringConnectionOrigen, string stringConnectionDestino)
        {
        }
    }
}
