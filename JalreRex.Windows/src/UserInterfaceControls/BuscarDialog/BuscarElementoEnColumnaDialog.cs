/*
 * Collects a column, a search text and a match mode, and raises BuscarSiguiente each time the user
 * asks for the next match. The handler reads Criterios to get the current values. The dialog does
 * no searching itself and does not close on Buscar, so repeated clicks, or Enter through
 * AcceptButton, keep firing the event.
 */
namespace JalreRex.Windows.UserInterfaceControls.BuscarDialog
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    /// <summary>
    /// Diálogo de búsqueda en una columna: la columna, el texto y si se busca en cualquier parte
    /// del valor o sólo al inicio. Cada clic en "Buscar siguiente" lanza BuscarSiguiente.
    /// </summary>
    public class BuscarElementoEnColumnaDialog : XtraForm
    {
        private ComboBoxEdit comboColumna;
        private TextEdit textBusqueda;
        private CheckEdit checkCualquierParte;
        private SimpleButton buttonBuscar;
        private SimpleButton buttonCerrar;

        public event EventHandler BuscarSiguiente;

        public BuscarElementoEnColumnaDialog(ArrayList columnas, string columna)
        {
            InitializeComponent();
            foreach (object item in columnas)
                comboColumna.Properties.Items.Add(item);
            // Preselects the requested column when it is in the list, otherwise the first one.
            // With an empty list EditValue stays null, so buttonBuscar_Click never raises the
            // event.
            comboColumna.EditValue = columnas.Contains(columna) ? columna : (columnas.Count > 0 ? columnas[0] : null);
        }

        public CriteriosDeBusqueda Criterios
        {
            get
            {
                // A new object is built on every read, so it reflects the controls at that moment;
                // TipoBusqueda is 1 for a match anywhere in the text and 0 for a match at the
                // start only.
                return new CriteriosDeBusqueda
                {
                    FieldName = comboColumna.EditValue as string,
                    TextoDeBusqueda = textBusqueda.Text,
                    TipoBusqueda = checkCualquierParte.Checked ? 1 : 0
                };
            }
        }

        private void buttonBuscar_Click(object sender, EventArgs e)
        {
            // Ignores the click when no column is selected or the text is blank after trimming,
            // e.g. "  ". Criterios still returns the untrimmed Text.
            if (string.IsNullOrEmpty(comboColumna.EditValue as string) || textBusqueda.Text.Trim().Length == 0)
                return;
            BuscarSiguiente?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            LabelControl labelColumna = new LabelControl { Text = "Columna:", Location = new Point(12, 15) };
            LabelControl labelBusqueda = new LabelControl { Text = "Buscar:", Location = new Point(12, 43) };
            comboColumna = new ComboBoxEdit { Location = new Point(80, 12), Size = new Size(220, 20) };
            comboColumna.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            textBusqueda = new TextEdit { Location = new Point(80, 40), Size = new Size(220, 20) };
            checkCualquierParte = new CheckEdit { Location = new Point(78, 68), Size = new Size(222, 20), Checked = true };
            checkCualquierParte.Properties.Caption = "En cualquier parte del texto";
            buttonBuscar = new SimpleButton { Text = "Buscar siguiente", Location = new Point(112, 100), Size = new Size(100, 23) };
            buttonBuscar.Click += buttonBuscar_Click;
            buttonCerrar = new SimpleButton { Text = "Cerrar", Location = new Point(220, 100), Size = new Size(80, 23), DialogResult = DialogResult.Cancel };

            Controls.AddRange(new Control[] { labelColumna, labelBusqueda, comboColumna, textBusqueda, checkCualquierParte, buttonBuscar, buttonCerrar });
            AcceptButton = buttonBuscar;
            CancelButton = buttonCerrar;
            ClientSize = new Size(314, 135);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Buscar en columna";
        }
    }
}
