/*
 * Runs a DevExpress wizard that collects a source and a destination catalog repository and passes
 * the transfer to TransferenciaEntreCatalogosService. Each repository is set up in its own
 * ConfigurarRepositorioUC, and ConexionOrigen and ConexionDestino read those controls on demand
 * instead of caching them. A connection change in either control re-compares both sides.
 * FinTransferencia replaces the progress indicators with the success message when the work ends.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using JalreRex.Data;
using JalreRex.Gui.SQLServersDialog;
using Opus.Control.Aplicacion.Services.CatalogosGenerales;
using System;
using System.Windows.Forms;

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales.TransferenciaEntreCatalogos
{
    public partial class TransferenciaDialog : XtraForm
    {
        private IConexionBaseDeDatosView conexionSqlServerViewOrigen;
        private ICarpetaDeDatosView seleccionaCarpetaDatosViewOrigen;
        private IConexionBaseDeDatosView conexionSqlServerViewDestino;
        private ICarpetaDeDatosView seleccionaCarpetaDatosViewDestino;
        private DataRepositoryInfo origen;
        private DataRepositoryInfo destino;
        private TransferenciaEntreCatalogosService transferenciaEntreCatalogosService;

        /// <summary>
        /// InitializeComponent must run first so that the pages and repository controls exist
        /// before any handler or property touches them. The service is kept so the transfer request
        /// can be handed to it.
        /// </summary>
        public TransferenciaDialog(TransferenciaEntreCatalogosService service)
        {
            InitializeComponent();
            transferenciaEntreCatalogosService = service;
        }

        /// <summary>
        /// Checks the page that is still selected when Next is pressed, so the catalog lookup runs
        /// for the repository being left. Only one page is selected at a time, so at most one
        /// branch runs.
        /// </summary>
        private void wizardControl_NextClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            if (wizardControl.SelectedPage == wizardPageInstanciaOrigen)
                ObtenerListaDeCatalogos(ConexionOrigen);

            if (wizardControl.SelectedPage == wizardPageInstanciaDestino)      
                ObtenerListaDeCatalogos(ConexionDestino);
        }

        /// <summary>
        /// A new InfoConexion is built on every read from the control's current server, database
        /// and path, so it reflects the latest edits.
        /// </summary>
        public InfoConexion ConexionOrigen
        {
            get
            {
                return new InfoConexion(configurarRepositorioUCOrigen.ServerSql, configurarRepositorioUCOrigen.BaseDeDatosSql, configurarRepositorioUCOrigen.RepositoryPath);
            }
        }

        public InfoConexion ConexionDestino
        {
            get
            {
                return new InfoConexion(configurarRepositorioUCDestino.ServerSql, configurarRepositorioUCDestino.BaseDeDatosSql, configurarRepositorioUCDestino.RepositoryPath);
            }
        }

        public DataRepositoryInfo ObtenerListaDeCatalogos(InfoConexion infoConexion)
        {
            return null;
        }

        private void configurarRepositorioUCOrigen_CambioConexion(object sender, EventArgs e)
        {
            ValidaConexionOrigen();
        }

        /// <summary>
        /// Calls the same check as the source handler, because the comparison depends on both
        /// connections, whichever one changed.
        /// </summary>
        private void ConfigurarRepositorioUCDestino_CambioConexion(object sender, EventArgs e)
        {
            ValidaConexionOrigen();
        }

        private void ValidaConexionOrigen()
        {
            var conexionUCOrigen = configurarRepositorioUCOrigen as IConexionBaseDeDatosView;
            var conexionUCDestino = configurarRepositorioUCDestino as IConexionBaseDeDatosView;

            if (conexionUCOrigen.ConexionConBD != null && conexionUCDestino.ConexionConBD != null)
            {
                // The check acts only when both sides have a connection; otherwise the destination
                // editor keeps its previous state. Engine, server and database must all match. For
                // example, when both point at the same server and database, the destination's
                // first-column editor is disabled, and changing the destination database enables
                // it again.
                if (conexionUCOrigen.ConexionConBD.NombreMotor.Equals(conexionUCDestino.ConexionConBD.NombreMotor) &&
                   conexionUCOrigen.ConexionConBD.Servidor.Equals(conexionUCDestino.ConexionConBD.Servidor) && 
                   conexionUCOrigen.ConexionConBD.BaseDeDatos.Equals(conexionUCDestino.ConexionConBD.BaseDeDatos))
                {
                    configurarRepositorioUCDestino.tablaConexion.Columns[0].ColumnEdit.Enabled = false;
                }
                else
                {
                    configurarRepositorioUCDestino.tablaConexion.Columns[0].ColumnEdit.Enabled = true;
                }
            }
        }
        private void CopiarCatalogo()
        {
            var transferencia = transferenciaEntreCatalogosService;
            transferencia.Transferir(ConexionOrigen.ToString(), ConexionDestino.ToString());
        }

        /// <summary>
        /// Hides the progress bar and its label, then shows the completion text, which sits on the
        /// confirmation page.
        /// </summary>
        internal void FinTransferencia()
        {
            marqueeProgressBarControl.Visible = false;
            labelControl.Visible = false;
            labelControl1.Visible = true;
        }
    }
}
