/*
 * Builds and owns a repository configuration dialog for a parent form and turns the user's choice
 * into connection info. The constructor creates the dialog as a fixed-size window owned by the
 * parent and keeps its two connection views. ShowDialog shows the dialog modally, and Conexion
 * then reads whichever view matches the selected repository type. Dispose releases the dialog.
 */
using System;
using System.Windows.Forms;
using JalreRex.Data;
using JalreRex.Data.Conexiones;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;

namespace JalreRex.Gui.SQLServersDialog {
      public class ConfigurarRepositorioDialogPresenter : IDisposable {
            private readonly ConfigurarRepositorioDialog dialogo;
            private IConexionBaseDeDatosView conexionSqlServerView;
            private ICarpetaDeDatosView seleccionaCarpetaDatosView;

            public ConfigurarRepositorioDialogPresenter(Form ventanaPadre) {
                  dialogo = new ConfigurarRepositorioDialog {
                        TopLevel = true,
                        Owner = ventanaPadre
                  };
                  dialogo.FormBorderStyle = FormBorderStyle.FixedSingle;

                  if(!dialogo.IsMdiChild) {
                        dialogo.StartPosition = FormStartPosition.CenterParent;
                        dialogo.MaximizeBox = false;
                        dialogo.MinimizeBox = false;
                        dialogo.ShowInTaskbar = false;
                  }
                  conexionSqlServerView = dialogo.ConexionBaseDeDatosView;
                  seleccionaCarpetaDatosView = dialogo.CarpetaDeDatosView;
            }

            /// <summary>
            /// Reads the views on every access. Server uses the SQL Server view, LocalDB uses the
            /// data folder view, and any other repository type yields null.
            /// </summary>
            public InfoConexion Conexion {
                  get {
                        switch(dialogo.TipoRepositorio) {
                              case DataServerType.Server: {
                                    return conexionSqlServerView.GetInfo();
                              }
                              case DataServerType.LocalDB: {
                                    return seleccionaCarpetaDatosView.GetInfo();
                              }
                        }
                        return null;
                  }
            }

            public DialogResult ShowDialog() {
                  return dialogo.ShowDialog();
            }

            #region Implementation of IDisposable

            public void Dispose() {
                  dialogo.Dispose();
            }

            #endregion
      }
}
