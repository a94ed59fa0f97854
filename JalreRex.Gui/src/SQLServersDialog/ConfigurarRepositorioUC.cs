/*
 * Three child inputs feed one handler. A connection made in the SQL Server view, or an edit to the
 * database name, rebuilds the connection as Server. A new folder rebuilds it as LocalDB. The most
 * recent change decides the type: typing in the database box after picking a folder switches back
 * to Server. The grid on the right lists catalogues with a check column bound to Seleccionado.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using JalreRex.Data;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;

namespace JalreRex.Gui.SQLServersDialog {
      /// <summary>
      /// One side of a catalogue transfer: a SQL Server login with the name of its database, or a
      /// data folder, and the table of that store's catalogues. CambioConexion is raised whenever
      /// the server, database or folder changes, after ConexionConBD has been set to match.
      /// </summary>
      public class ConfigurarRepositorioUC : XtraUserControl, IConexionBaseDeDatosView {
            private ConexionSqlServerView conexionSqlServerView;
            private SeleccionaCarpetaDatosView seleccionaCarpetaDatosView;
            private LabelControl labelBaseDeDatos;
            private TextEdit textEditBaseDeDatos;
            private GridControl gridControlConexion;
            private RepositoryItemCheckEdit repositoryItemSeleccion;
            public GridView tablaConexion;

            public ConfigurarRepositorioUC() {
                  InitializeComponent();
                  // Subscribed after InitializeComponent, which is where the child views are
                  // created.
                  conexionSqlServerView.EstablecioConexion += (s, e) => CambiarConexion(DataServerType.Server);
                  // Raised on every keystroke, so CambioConexion fires once per character typed.
                  textEditBaseDeDatos.TextChanged += (s, e) => CambiarConexion(DataServerType.Server);
                  seleccionaCarpetaDatosView.CambioUbicacionCarpeta += (s, e) => CambiarConexion(DataServerType.LocalDB);
            }

            public event EventHandler CambioConexion;

            public string ServerSql => conexionSqlServerView.Servidor;

            public string BaseDeDatosSql => textEditBaseDeDatos.Text;

            public string RepositoryPath => seleccionaCarpetaDatosView.Carpeta;

            public ConexionConBaseDeDatos ConexionConBD { get; set; }

            public DataRepositoryInfo DatabaseInfo { get; set; }

            public DataRepositoryInfo RepositoryReference { get; set; }

            /// <summary>
            /// Returns the same server as ServerSql.
            /// </summary>
            public string Servidor => conexionSqlServerView.Servidor;

            public string Usuario => conexionSqlServerView.Usuario;

            public string Contrasenia => conexionSqlServerView.Contrasenia;

            public bool SeguridadIntegrada => conexionSqlServerView.SeguridadIntegrada;

            public InfoConexion GetInfo() {
                  return conexionSqlServerView.GetInfo();
            }

            private void CambiarConexion(DataServerType tipo) {
                  // Server builds (type name, server, database). LocalDB builds (type name, empty
                  // server, folder path), with the folder in the database position.
                  ConexionConBD = tipo == DataServerType.Server
                        ? new ConexionConBaseDeDatos(tipo.ToString(), ServerSql, BaseDeDatosSql)
                        : new ConexionConBaseDeDatos(tipo.ToString(), string.Empty, RepositoryPath);
                  CambioConexion?.Invoke(this, EventArgs.Empty);
            }

            /// <summary>
            /// The connection view, database box and folder picker are stacked on the left, with
            /// the catalogue grid on the right. The Seleccionado column edits through the check
            /// editor.
            /// </summary>
            private void InitializeComponent() {
                  conexionSqlServerView = new ConexionSqlServerView();
                  seleccionaCarpetaDatosView = new SeleccionaCarpetaDatosView();
                  labelBaseDeDatos = new LabelControl();
                  textEditBaseDeDatos = new TextEdit();
                  gridControlConexion = new GridControl();
                  tablaConexion = new GridView(gridControlConexion);
                  repositoryItemSeleccion = new RepositoryItemCheckEdit();
                  SuspendLayout();

                  conexionSqlServerView.Location = new Point(0, 0);
                  conexionSqlServerView.Name = "conexionSqlServerView";
                  conexionSqlServerView.Size = new Size(380, 200);

                  labelBaseDeDatos.Location = new Point(8, 210);
                  labelBaseDeDatos.Name = "labelBaseDeDatos";
                  labelBaseDeDatos.Text = "Base de datos:";

                  textEditBaseDeDatos.Location = new Point(110, 207);
                  textEditBaseDeDatos.Name = "textEditBaseDeDatos";
                  textEditBaseDeDatos.Size = new Size(260, 20);

                  seleccionaCarpetaDatosView.Location = new Point(0, 240);
                  seleccionaCarpetaDatosView.Name = "seleccionaCarpetaDatosView";
                  seleccionaCarpetaDatosView.Size = new Size(380, 120);

                  gridControlConexion.Location = new Point(390, 0);
                  gridControlConexion.Name = "gridControlConexion";
                  gridControlConexion.Size = new Size(360, 360);
                  gridControlConexion.MainView = tablaConexion;
                  gridControlConexion.RepositoryItems.Add(repositoryItemSeleccion);
                  tablaConexion.Columns.AddVisible("Seleccionado", "Copiar").ColumnEdit = repositoryItemSeleccion;
                  tablaConexion.Columns.AddVisible("Descripcion", "Catálogo");

                  Controls.Add(conexionSqlServerView);
                  Controls.Add(labelBaseDeDatos);
                  Controls.Add(textEditBaseDeDatos);
                  Controls.Add(seleccionaCarpetaDatosView);
                  Controls.Add(gridControlConexion);
                  Name = "ConfigurarRepositorioUC";
                  Size = new Size(760, 440);
                  ResumeLayout(false);
            }
      }
}
