/*
 * The caller builds the dialog with a session id and a callback that returns the presentation,
 * sets OpcionImpresionReporte and ParameterReportSchemaService, and calls Init before showing it.
 * Init turns each option into a ReportParameterRow shown with a label and an editor in the
 * two-column table. Every edit writes the row's Value and raises ParametersValueChangedEvent. On
 * OK, closing runs ProcesaParametersEspecialesEvent and then asks the callback for the
 * presentation. Afterwards the GetOptionValue methods read the row values by id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using DevExpress.XtraVerticalGrid.Rows;
using JalreRex.Presentation;

namespace JalreRex.Commons.Services.Reporting.IU
{
    /// <summary>
    /// Print-options dialog of a view: shows the options of the report category
    /// (OpcionImpresionReporte) with one editor a row, lets the view's controller add or handle
    /// rows through its events, and hands the chosen values, the report title, the header and the
    /// presentation to print to whoever prints.
    /// </summary>
    public class OpcionesImpresionDialog : XtraForm
    {
        private readonly string projectSessionId;
        /// <summary>
        /// Receives the dialog itself, so the callback can read the chosen options when it picks
        /// the presentation.
        /// </summary>
        private readonly Func<OpcionesImpresionDialog, ControlPresentation> obtenerPresentacion;
        /// <summary>
        /// The only store of option values. A row's Value is a bool, DateTime, string or list
        /// index, depending on the option's control type.
        /// </summary>
        private readonly List<ReportParameterRow> rows = new List<ReportParameterRow>();
        private readonly TableLayoutPanel tblOpciones = new TableLayoutPanel();
        private readonly TextBox txtTitulo = new TextBox();
        /// <summary>
        /// Cache filled by CurrentPresentation or by an accepted close.
        /// </summary>
        private ControlPresentation currentPresentation;

        public event EventHandler<ParametersReportEventArgs> ParametersValueChangedEvent;
        public event EventHandler CompletaParametersEvent;
        public event EventHandler ProcesaParametersEspecialesEvent;
        public event EventHandler<ParameterInitEventArgs> ParameterInit;

        public OpcionesImpresionDialog(string projectSessionId, Func<OpcionesImpresionDialog, ControlPresentation> obtenerPresentacion)
        {
            this.projectSessionId = projectSessionId;
            this.obtenerPresentacion = obtenerPresentacion;
            Text = "Opciones de impresión de reporte";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(420, 480);

            var pnlTitulo = new Panel { Dock = DockStyle.Top, Height = 28 };
            // The Fill box is added before the Left label, because WinForms lays out docking from
            // the last control in the collection backward. The label takes its edge first and the
            // box fills what remains.
            pnlTitulo.Controls.Add(txtTitulo);
            pnlTitulo.Controls.Add(new Label { Text = "Título:", Dock = DockStyle.Left, Width = 60, TextAlign = ContentAlignment.MiddleLeft });
            txtTitulo.Dock = DockStyle.Fill;
            tblOpciones.Dock = DockStyle.Fill;
            tblOpciones.AutoScroll = true;
            tblOpciones.ColumnCount = 2;
            var btnAceptar = new Button { Text = "Aceptar", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var pnlBotones = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            pnlBotones.Controls.Add(btnAceptar);
            // By the same docking order, Cancelar ends up at the far right with Aceptar to its
            // left.
            pnlBotones.Controls.Add(btnCancelar);
            // The table is added first so that both panels claim their edges before it fills the
            // space left between them.
            Controls.Add(tblOpciones);
            Controls.Add(pnlTitulo);
            Controls.Add(pnlBotones);
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        public string ProjectSessionId { get { return projectSessionId; } }

        public OpcionImpresionReporte OpcionImpresionReporte { get; set; }

        /// <summary>Where the option categories come from; without one, only the rows the handlers add are shown.</summary>
        public IParameterReportSchemaService ParameterReportSchemaService { get; set; }

        /// <summary>The presentation chosen for printing, asked of the view once the dialog is accepted.</summary>
        public ControlPresentation CurrentPresentation
        {
            // With a callback, the first read calls it and keeps the result. When the callback is
            // null, or returns null, nothing is cached and every read tries again.
            get { return currentPresentation ?? (currentPresentation = obtenerPresentacion?.Invoke(this)); }
        }

        /// <summary>The header template of the printed view; by default an empty page header, under which the title goes.</summary>
        public XtraReport ReportHeader { get; set; } = new XtraReport { Bands = { new PageHeaderBand() } };

        public string TituloReporte
        {
            get { return txtTitulo.Text; }
            set { txtTitulo.Text = value; }
        }

        public IList<ReportParameterRow> Rows { get { return rows; } }

        /// <summary>
        /// Loads the category's options: each is offered first to ParameterInit, and a row is added for
        /// those no handler took; then CompletaParametersEvent lets the controller add its own rows.
        /// </summary>
        public void Init(string opusViewDescriptor)
        {
            // A title set before Init is kept. The descriptor is used only when the title is
            // empty.
            if (string.IsNullOrEmpty(TituloReporte))
                TituloReporte = opusViewDescriptor;
            // The category is looked up by the text of OpcionImpresionReporte. With no service, or
            // an unknown category, no schema rows are added, yet CompletaParametersEvent below
            // still fires.
            var schema = ParameterReportSchemaService?.GetCategory(OpcionImpresionReporte.ToString());
            if (schema != null && schema.Parameters != null)
                foreach (var parametro in schema.Parameters)
                {
                    // Each option gets fresh arguments. A handler that sets Handled takes over the
                    // option, for example by calling AgregaRow itself.
                    var e = new ParameterInitEventArgs(parametro.Id);
                    ParameterInit?.Invoke(this, e);
                    if (!e.Handled)
                        AgregaRow(parametro);
                }
            // Raised after all schema rows exist, so handlers can find them through
            // ObtenerRowPorId.
            CompletaParametersEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The row is stored before its editor is built. The label and editor then fill the two
        /// columns of one table row. With duplicate ids, the lookups below use the first row added.
        /// </summary>
        public ReportParameterRow AgregaRow(ConfigurationReport parametro)
        {
            var row = new ReportParameterRow(parametro.Id, parametro.Name, ValorInicial(parametro));
            rows.Add(row);
            Control editor = CreaEditor(parametro, row);
            tblOpciones.Controls.Add(new Label { Text = parametro.Name, AutoSize = true });
            tblOpciones.Controls.Add(editor);
            return row;
        }

        /// <summary>
        /// Examples: CheckBox "True" gives true and null gives false (text other than True or False
        /// makes Convert.ToBoolean throw FormatException). DateEdit null gives today. TextBox keeps
        /// the text. Any other type parses a list index, so "2" gives 2 and null or "abc" gives 0.
        /// </summary>
        private static object ValorInicial(ConfigurationReport parametro)
        {
            string omision = parametro.ValorOmision;
            switch (parametro.ControlType)
            {
                case ConfigurationReport.Type.CheckBox:
                    return omision != null && Convert.ToBoolean(omision);
                case ConfigurationReport.Type.DateEdit:
                    return omision == null ? DateTime.Today : Convert.ToDateTime(omision);
                case ConfigurationReport.Type.TextBox:
                    return omision;
                default:
                    int indice;
                    return int.TryParse(omision, out indice) ? indice : 0;
            }
        }

        /// <summary>
        /// Each cast relies on ValorInicial having produced the matching type for the same control
        /// type.
        /// </summary>
        private Control CreaEditor(ConfigurationReport parametro, ReportParameterRow row)
        {
            switch (parametro.ControlType)
            {
                case ConfigurationReport.Type.CheckBox:
                    var chk = new CheckBox { Checked = (bool)row.Value };
                    // Handlers are attached after the initial value is set, so building the
                    // editors raises no change events.
                    chk.CheckedChanged += (s, e) => CambiaValor(row, chk.Checked);
                    return chk;
                case ConfigurationReport.Type.DateEdit:
                    var fecha = new DateTimePicker { Value = (DateTime)row.Value };
                    fecha.ValueChanged += (s, e) => CambiaValor(row, fecha.Value);
                    return fecha;
                case ConfigurationReport.Type.TextBox:
                    var txt = new TextBox { Text = (string)row.Value };
                    txt.TextChanged += (s, e) => CambiaValor(row, txt.Text);
                    return txt;
                default:
                    var cbo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
                    if (parametro.Values != null)
                        cbo.Items.AddRange(parametro.Values.Cast<object>().ToArray());
                    // The index is applied only when it is below the item count. For example,
                    // index 5 with three items leaves the list blank while the row keeps 5.
                    if ((int)row.Value < cbo.Items.Count)
                        cbo.SelectedIndex = (int)row.Value;
                    cbo.SelectedIndexChanged += (s, e) => CambiaValor(row, cbo.SelectedIndex);
                    return cbo;
            }
        }

        private void CambiaValor(ReportParameterRow row, object valor)
        {
            // The row is updated before the event, so handlers that read through GetOptionValue
            // already see the new value.
            row.Value = valor;
            ParametersValueChangedEvent?.Invoke(this, new ParametersReportEventArgs(row, valor));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only an accepted close does this. Special parameters are processed first so the
            // callback sees the final values, and its result replaces any presentation cached
            // earlier.
            if (DialogResult == DialogResult.OK)
            {
                ProcesaParametersEspecialesEvent?.Invoke(this, EventArgs.Empty);
                currentPresentation = obtenerPresentacion?.Invoke(this);
            }
            base.OnFormClosing(e);
        }

        public EditorRow ObtenerRowPorId(string id)
        {
            // Returns the first row with the id, or null when there is none.
            return rows.FirstOrDefault(r => r.Id == id);
        }

        private object Valor(string id)
        {
            var row = rows.FirstOrDefault(r => r.Id == id);
            return row == null ? null : row.Value;
        }

        public bool GetOptionValueBoolean(string id)
        {
            var valor = Valor(id);
            // A missing id reads as false.
            return valor != null && Convert.ToBoolean(valor);
        }

        public int GetOptionValueInt(string id)
        {
            var valor = Valor(id);
            // A missing id reads as 0. A list row gives its selected index, and a checkbox row
            // gives 1 or 0.
            return valor == null ? 0 : Convert.ToInt32(valor);
        }

        public string GetOptionValueString(string id)
        {
            var valor = Valor(id);
            // A missing id reads as null.
            return valor == null ? null : valor.ToString();
        }

        public DateTime GetOptionValueDateEdit(string id)
        {
            var valor = Valor(id);
            // A missing id reads as today's date.
            return valor == null ? DateTime.Today : Convert.ToDateTime(valor);
        }

        /// <summary>The presentation choices (which presentation prints each part) are rows as well, read as ints.</summary>
        public int GetPropertiesValueInt(string id)
        {
            return GetOptionValueInt(id);
        }
    }
}
