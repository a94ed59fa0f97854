/*
 * Participant that applies received column formatting to a form. Each override writes the value
 * into the form's matching editor control and onto the named column of the form's grid View, so
 * the editor and the grid show the same setting. Every override ignores the sender name origen.
 * For font changes, the editor value is set first, and then ViewFontAppearance.Emulate() supplies
 * the font given to the column, so that call follows the editor change.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using System.Drawing;

namespace JalreRex.Gui.PresentationSchemaGui.MediadorDeFormato
{
    public class ParticipanteInterfaceUsuario : Participante
    {
        /// <summary>
        /// Form that supplies both the editor controls and the View whose Columns are looked up by
        /// the columna key.
        /// </summary>
        private readonly FormColumnFormat interfaceUsuario;

        public override void RecibirCaptionDeColumna(string origen, string columna, string texto)
        {
            this.interfaceUsuario.View.Columns[columna].Caption = texto;
        }

        public override void RecibirAnchoDeColumna(string origen, string columna, int ancho)
        {
            this.interfaceUsuario.View.Columns[columna].Width = ancho;
        }

        public override void RecibirVisibilidadDeColumna(string origen, string columna, bool esVisible)
        {
            this.interfaceUsuario.View.Columns[columna].Visible = esVisible;
            
        }

        public override void RecibirEstadoDeImpresionDeColumna(string origen, string columna, bool esImprimible)
        {
            // A single check box on the form reflects the print state of whichever column was sent
            // last.
            this.interfaceUsuario.ExportableCheckBox.Checked = esImprimible;
            this.interfaceUsuario.View.Columns[columna].OptionsColumn.AllowPrint = esImprimible;
        }

        public override void RecibirFuenteEncabezadoDeColumna(string origen, string columna, string fuenteEncabezado)
        {
            // Header and cell font names both go into the same TextFont editor, so it shows
            // whichever name was received last.
            this.interfaceUsuario.TextFont.Text = fuenteEncabezado;
            this.interfaceUsuario.View.Columns[columna].AppearanceHeader.Font = this.interfaceUsuario.ViewFontAppearance.Emulate();
        }

        public override void RecibirEstiloEncabezadoDeColumna(string origen, string columna, FontStyle estilo)
        {
            this.interfaceUsuario.HeaderFontStyle = estilo;
            // Only the header font changes here; the cell methods below set AppearanceCell.
            this.interfaceUsuario.View.Columns[columna].AppearanceHeader.Font = this.interfaceUsuario.ViewFontAppearance.Emulate();
        }

        public override void RecibirTamanoFuenteEncabezadoDeColumna(string origen, string columna, int tamano)
        {
            this.interfaceUsuario.HeaderFontSize = tamano;
            this.interfaceUsuario.View.Columns[columna].AppearanceHeader.Font = this.interfaceUsuario.ViewFontAppearance.Emulate();
        }

        public override void RecibirAlineacionEncabezadoDeColumna(string origen, string columna, HorzAlignment alineacion)
        {
            // The same HorzAlignment value sets both the header alignment editor and the column
            // header's text alignment.
            this.interfaceUsuario.HeaderAlignment.EditValue = alineacion;
            this.interfaceUsuario.View.Columns[columna].AppearanceHeader.TextOptions.HAlignment = alineacion;
        }

        public override void RecibirColorFuenteEncabezadoDeColumna(string origen, string columna, int color)
        {
            // Color.FromArgb(int) reads the int as 0xAARRGGBB. So -16776961 (0xFF0000FF) is opaque
            // blue, while 16711680 (0x00FF0000) has alpha 0 and is transparent red.
            this.interfaceUsuario.HeaderColor.Color = Color.FromArgb(color);
            this.interfaceUsuario.View.Columns[columna].AppearanceHeader.ForeColor = Color.FromArgb(color);
        }

        public override void RecibirFuenteDeColumna(string origen, string columna, string fuenteDeColumna)
        {
            this.interfaceUsuario.TextFont.Text = fuenteDeColumna;
            this.interfaceUsuario.View.Columns[columna].AppearanceCell.Font = this.interfaceUsuario.ViewFontAppearance.Emulate();
        }

        public override void RecibirEstiloDeColumna(string origen, string columna, FontStyle estilo)
        {
            // Cell and header styles and sizes live in separate form properties (ColumnFontStyle
            // versus HeaderFontStyle), while the font name editor is shared.
            this.interfaceUsuario.ColumnFontStyle = estilo;
            this.interfaceUsuario.View.Columns[columna].AppearanceCell.Font = this.interfaceUsuario.ViewFontAppearance.Emulate();
        }

        public override void RecibirAlineacionDeColumna(string origen, string columna, HorzAlignment alineacion)
        {
            // Cell alignment uses its own editor, ColumnAlignment, distinct from the header's
            // HeaderAlignment.
            this.interfaceUsuario.ColumnAlignment.EditValue = alineacion;
            this.interfaceUsuario.View.Columns[columna].AppearanceCell.TextOptions.HAlignment = alineacion;
        }

        public override void RecibirTamanoFuenteDeColumna(string origen, string columna, int tamano)
        {
            this.interfaceUsuario.ColumnFontSize = tamano;
            this.interfaceUsuario.View.Columns[columna].AppearanceCell.Font = this.interfaceUsuario.ViewFontAppearance.Emulate();
        }

        public override void RecibirColorFondoDeColumna(string origen, string columna, int color)
        {
            this.interfaceUsuario.CellBackgroundColor.Color = Color.FromArgb(color);
            // Cell background and text colours decode the int the same way as the header colour
            // above.
            this.interfaceUsuario.View.Columns[columna].AppearanceCell.BackColor = Color.FromArgb(color);
        }

        public override void RecibirColorFuenteDeColumna(string origen, string columna, int color)
        {
            this.interfaceUsuario.CellForegroundColor.Color = Color.FromArgb(color);
            this.interfaceUsuario.View.Columns[columna].AppearanceCell.ForeColor = Color.FromArgb(color);
        }

    }

}
