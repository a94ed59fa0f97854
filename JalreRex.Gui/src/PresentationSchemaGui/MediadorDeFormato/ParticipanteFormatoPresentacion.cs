/*
 * Stores column formatting values in a saved view layout object rather than in a live grid. Each
 * override looks up the column by its key in the layout's Columns and sets one matching property.
 * Calls can therefore arrive in any order, and a later call for the same property overwrites the
 * earlier value. None of these overrides reads the origen argument.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using System.Drawing;

namespace JalreRex.Gui.PresentationSchemaGui.MediadorDeFormato
{
    /// <summary>
    /// Writes received column settings into the stored view layout. The column key must exist in
    /// Columns, or the indexer lookup fails.
    /// </summary>
    public class ParticipanteFormatoPresentacion : Participante
    {
        /// <summary>
        /// Layout that every override writes into, so the accumulated formatting for all columns
        /// lives here.
        /// </summary>
        private readonly IViewPresentation presentacionDeVista;

        public override void RecibirCaptionDeColumna(string origen, string columna, string texto)
        {
            // The export caption is kept equal to the displayed caption.
            this.presentacionDeVista.Columns[columna].Caption = texto;
            this.presentacionDeVista.Columns[columna].ExportCaption = texto;
        }

        public override void RecibirAnchoDeColumna(string origen, string columna, int ancho)
        {
            // The width is stored without a range check, so zero or negative values are kept as
            // they arrive.
            this.presentacionDeVista.Columns[columna].WidthValue = ancho;
        }

        public override void RecibirVisibilidadDeColumna(string origen, string columna, bool esVisible)
        {
            this.presentacionDeVista.Columns[columna].VisibleValue = esVisible;
        }

        public override void RecibirEstadoDeImpresionDeColumna(string origen, string columna, bool esImprimible)
        {
            // Printing state is stored as the column's export flag.
            this.presentacionDeVista.Columns[columna].ExportValue = esImprimible;
        }

        public override void RecibirFuenteEncabezadoDeColumna(string origen, string columna, string fuenteEncabezado)
        {
            // Header and cell font names are separate properties here, so setting one leaves the
            // other unchanged.
            this.presentacionDeVista.Columns[columna].HeaderFontName = fuenteEncabezado;
        }

        public override void RecibirEstiloEncabezadoDeColumna(string origen, string columna, FontStyle estilo)
        {
            // FontStyle is a flags enum, so a combination such as Bold | Italic is stored as a
            // single value.
            this.presentacionDeVista.Columns[columna].HeaderFontStyle = estilo;
        }

        public override void RecibirTamanoFuenteEncabezadoDeColumna(string origen, string columna, int tamano)
        {
            // The size is kept as an int, so only whole-number sizes can be stored.
            this.presentacionDeVista.Columns[columna].HeaderFontSize = tamano;
        }

        public override void RecibirAlineacionEncabezadoDeColumna(string origen, string columna, HorzAlignment alineacion)
        {
            // Header alignment is stored apart from cell alignment, which has its own handler
            // further down.
            this.presentacionDeVista.Columns[columna].HeaderAlignmentValue = alineacion;
        }

        public override void RecibirColorFuenteEncabezadoDeColumna(string origen, string columna, int color)
        {
            // Colours arrive as ARGB integers and are stored as such, with no conversion.
            this.presentacionDeVista.Columns[columna].HeaderForeColorArgb = color;
        }

        public override void RecibirFuenteDeColumna(string origen, string columna, string fuenteDeColumna)
        {
            this.presentacionDeVista.Columns[columna].FontName = fuenteDeColumna;
        }

        public override void RecibirEstiloDeColumna(string origen, string columna, FontStyle estilo)
        {
            this.presentacionDeVista.Columns[columna].FontStyle = estilo;
        }

        public override void RecibirAlineacionDeColumna(string origen, string columna, HorzAlignment alineacion)
        {
            this.presentacionDeVista.Columns[columna].AlignmentValue = alineacion;
        }

        public override void RecibirTamanoFuenteDeColumna(string origen, string columna, int tamano)
        {
            this.presentacionDeVista.Columns[columna].FontSize = tamano;
        }

        public override void RecibirColorFondoDeColumna(string origen, string columna, int color)
        {
            // The same unconverted ARGB storage as the header colour; for example -1 is stored as
            // -1, which as ARGB is opaque white.
            this.presentacionDeVista.Columns[columna].BackColorArgb = color;
        }

        public override void RecibirColorFuenteDeColumna(string origen, string columna, int color)
        {
            // Cell text colour is distinct from the header text colour, so each handler touches
            // only its own property.
            this.presentacionDeVista.Columns[columna].ForeColorArgb = color;
        }

    }
}
