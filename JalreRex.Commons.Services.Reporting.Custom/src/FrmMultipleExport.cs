/*
 * Asks where several reports go: one workbook picked with a save dialog, or a folder picked
 * through UtilsReporting.AskPath. The caller sets NoReportesAExportar, which also refreshes the
 * label, then shows the form. On OK the caller reads TipoSalidaExportacion and then ArchivoSalida
 * or RutaSalida, whichever matches it. The form returns OK only once a path has been chosen.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Pregunta a dónde se exportan varios reportes: a un solo libro de Excel o a una carpeta, un archivo por reporte.
    /// </summary>
    public class FrmMultipleExport : XtraForm
    {
        public enum TipoSalidaEnum
        {
            WorkBook,
            Folder
        }

        private readonly Label lblReportes = new Label { Left = 12, Top = 12, Width = 360 };
        /// <summary>
        /// Both radio buttons share the form as container, so checking one unchecks the other. The
        /// workbook option is the default.
        /// </summary>
        private readonly RadioButton rbWorkBook = new RadioButton { Text = "En un solo libro", Left = 12, Top = 40, Width = 160, Checked = true };
        private readonly RadioButton rbFolder = new RadioButton { Text = "Un libro por reporte en una carpeta", Left = 12, Top = 64, Width = 360 };
        private int noReportesAExportar;

        public FrmMultipleExport()
        {
            // The OK button has no DialogResult, so it closes the form only through btnOk_Click.
            var btnOk = new Button { Text = "Exportar", Left = 216, Top = 100 };
            var btnCancel = new Button { Text = "Cancelar", Left = 297, Top = 100, DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Text = "Exportar reportes";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(384, 136);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblReportes, rbWorkBook, rbFolder, btnOk, btnCancel });
        }

        public int NoReportesAExportar
        {
            get { return noReportesAExportar; }
            set
            {
                noReportesAExportar = value;
                lblReportes.Text = string.Format("Reportes a exportar: {0}", value);
            }
        }

        public TipoSalidaEnum TipoSalidaExportacion
        {
            // The choice is read from the radio buttons at the moment of the call.
            get { return rbWorkBook.Checked ? TipoSalidaEnum.WorkBook : TipoSalidaEnum.Folder; }
        }

        /// <summary>Libro de salida, cuando se exporta a un solo libro.</summary>
        public string ArchivoSalida { get; private set; }

        /// <summary>Carpeta de salida, cuando se exporta un libro por reporte.</summary>
        public string RutaSalida { get; private set; }

        /// <summary>
        /// Only the property that matches the choice is set here. The other one keeps whatever
        /// value it had before.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (TipoSalidaExportacion == TipoSalidaEnum.WorkBook)
            {
                using (var dialog = new SaveFileDialog { Filter = "Libro de Excel (*.xlsx)|*.xlsx", DefaultExt = "xlsx" })
                {
                    // Cancelling the save dialog returns without setting DialogResult, so this
                    // form stays open for another try.
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                        return;
                    ArchivoSalida = dialog.FileName;
                }
            }
            else if (UtilsReporting.AskPath("Seleccione la carpeta de salida", out string folder) == DialogResult.OK)
                RutaSalida = folder;
            else
                return;
            // Setting DialogResult on a modal form closes it with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
