/*
 * A dialog for choosing where data is stored: a radio group whose items carry DataServerType
 * values decides which of two embedded views is shown. InitializeComponent builds and docks the
 * controls and wires the Load and selection-change handlers, which both set panel visibility from
 * TipoRepositorio. Callers reach the two views only through the interface properties and read the
 * connection details from them after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using JalreRex.Commons.Localization;
using JalreRex.Data;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;

namespace JalreRex.Gui.SQLServersDialog {
      /// <summary>
      /// Dialog to choose a data store, either a SQL Server connection or an Access data folder;
      /// only the panel for the chosen kind is visible.
      /// </summary>
      public class ConfigurarRepositorioDialog : XtraForm, IConfigurarRepositorioDialog {
            private IContainer components;
            private PanelControl panelControlBotones;
            private SeleccionaCarpetaDatosView seleccionaCarpetaDatosView1;
            private ConexionSqlServerView conexionSqlServerView1;
            private SimpleButton buttonAceptar;
            private SimpleButton buttonCancelar;
            private RadioGroup radioGroupTipoRepositorio;
            private GroupControl groupControlTipo;
            private GroupControl groupControlCarpeta;
            private GroupControl groupControlConexion;
            private LabelControl labelControl1;

            public ConfigurarRepositorioDialog() {
                  InitializeComponent();
                  // Runs after InitializeComponent so the two items added there already exist; the
                  // field takes the returned instance, which TipoRepositorio then reads.
                  radioGroupTipoRepositorio =
                        LocalizationTool.LocalizeComponent<RadioGroup>(radioGroupTipoRepositorio,
                              GetType());
            }

            /// <summary>
            /// Exposes the SQL Server view through its interface only, so callers can read its
            /// connection info.
            /// </summary>
            public IConexionBaseDeDatosView ConexionBaseDeDatosView => conexionSqlServerView1;

            public ICarpetaDeDatosView CarpetaDeDatosView => seleccionaCarpetaDatosView1;

            /// <summary>
            /// The selected radio item's value: a server connection or a local data folder.
            /// </summary>
            public DataServerType TipoRepositorio =>
                  (DataServerType)radioGroupTipoRepositorio.EditValue;

            private void ConfigurarRepositorioDialog_Load(object sender, EventArgs e) {
                  // Runs on Load and on every selection change so the panels match even the
                  // initial selection.
                  groupControlConexion.Visible = TipoRepositorio == DataServerType.Server;
                  // Each flag is computed on its own, so a value that is neither Server nor
                  // LocalDB hides both panels.
                  groupControlCarpeta.Visible = TipoRepositorio == DataServerType.LocalDB;
            }

            /// <summary>
            /// Must match the Load handler, or the panels would differ between first display and
            /// later changes.
            /// </summary>
            private void radioGroupTipoRepositorio_SelectedIndexChanged(object sender, EventArgs e) {
                  groupControlConexion.Visible = TipoRepositorio == DataServerType.Server;
                  groupControlCarpeta.Visible = TipoRepositorio == DataServerType.LocalDB;
            }

            private void ButtonAceptarClick(object sender, EventArgs e) {
                  // Closes the modal dialog with OK without checking what the visible panel holds.
                  DialogResult = DialogResult.OK;
            }

            protected override void Dispose(bool disposing) {
                  // The components container is never created in InitializeComponent, so it stays
                  // null and is skipped here.
                  components?.Dispose();
                  base.Dispose(disposing);
            }

            /// <summary>
            /// SelectedIndex is set before the change handler is attached, so the Load handler sets
            /// the first panel visibility. Both Fill group controls take the same remaining area,
            /// so the layout relies on only one of them being visible.
            /// </summary>
            private void InitializeComponent() {
                  panelControlBotones = new PanelControl();
                  buttonAceptar = new SimpleButton();
                  buttonCancelar = new SimpleButton();
                  labelControl1 = new LabelControl();
                  groupControlTipo = new GroupControl();
                  radioGroupTipoRepositorio = new RadioGroup();
                  groupControlCarpeta = new GroupControl();
                  seleccionaCarpetaDatosView1 = new SeleccionaCarpetaDatosView();
                  groupControlConexion = new GroupControl();
                  conexionSqlServerView1 = new ConexionSqlServerView();
                  SuspendLayout();

                  buttonAceptar.Location = new Point(250, 10);
                  buttonAceptar.Name = "buttonAceptar";
                  buttonAceptar.Size = new Size(75, 23);
                  buttonAceptar.Text = "Aceptar";
                  buttonAceptar.Click += ButtonAceptarClick;

                  buttonCancelar.DialogResult = DialogResult.Cancel;
                  buttonCancelar.Location = new Point(335, 10);
                  buttonCancelar.Name = "buttonCancelar";
                  buttonCancelar.Size = new Size(75, 23);
                  buttonCancelar.Text = "Cancelar";

                  labelControl1.Location = new Point(12, 15);
                  labelControl1.Name = "labelControl1";

                  panelControlBotones.Controls.Add(labelControl1);
                  panelControlBotones.Controls.Add(buttonAceptar);
                  panelControlBotones.Controls.Add(buttonCancelar);
                  panelControlBotones.Dock = DockStyle.Bottom;
                  panelControlBotones.Name = "panelControlBotones";
                  panelControlBotones.Size = new Size(420, 44);

                  radioGroupTipoRepositorio.Dock = DockStyle.Fill;
                  radioGroupTipoRepositorio.Name = "radioGroupTipoRepositorio";
                  radioGroupTipoRepositorio.Properties.Items.AddRange(new[] {
                        new RadioGroupItem(DataServerType.Server, "SQL Server"),
                        new RadioGroupItem(DataServerType.LocalDB, "Microsoft Access")
                  });
                  radioGroupTipoRepositorio.SelectedIndex = 0;
                  radioGroupTipoRepositorio.SelectedIndexChanged += radioGroupTipoRepositorio_SelectedIndexChanged;

                  groupControlTipo.Controls.Add(radioGroupTipoRepositorio);
                  groupControlTipo.Dock = DockStyle.Top;
                  groupControlTipo.Name = "groupControlTipo";
                  groupControlTipo.Size = new Size(420, 80);
                  groupControlTipo.Text = "Tipo de repositorio";

                  seleccionaCarpetaDatosView1.Dock = DockStyle.Fill;
                  seleccionaCarpetaDatosView1.Name = "seleccionaCarpetaDatosView1";

                  groupControlCarpeta.Controls.Add(seleccionaCarpetaDatosView1);
                  groupControlCarpeta.Dock = DockStyle.Fill;
                  groupControlCarpeta.Name = "groupControlCarpeta";
                  groupControlCarpeta.Text = "Carpeta de datos";

                  conexionSqlServerView1.Dock = DockStyle.Fill;
                  conexionSqlServerView1.Name = "conexionSqlServerView1";

                  groupControlConexion.Controls.Add(conexionSqlServerView1);
                  groupControlConexion.Dock = DockStyle.Fill;
                  groupControlConexion.Name = "groupControlConexion";
                  groupControlConexion.Text = "Conexión";

                  AcceptButton = buttonAceptar;
                  CancelButton = buttonCancelar;
                  ClientSize = new Size(420, 320);
                  Controls.Add(groupControlConexion);
                  Controls.Add(groupControlCarpeta);
                  Controls.Add(groupControlTipo);
                  Controls.Add(panelControlBotones);
                  Name = "ConfigurarRepositorioDialog";
                  Text = "Configurar repositorio";
                  Load += ConfigurarRepositorioDialog_Load;
                  ResumeLayout(false);
            }
      }
}
