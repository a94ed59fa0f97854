using System.ComponentModel;
using System.Drawing.Printing;

using JalreRex.Commons.Localization;

namespace JalreRex.Presentation.Reporting
{
    /// <summary>
    /// Clase que representa las preferencias de la impresora
    /// </summary>
    public interface IPrinterPreferences
    {
        /// <summary>
        /// El nombre de la impresora
        /// </summary>
        string PrinterName { get; set; }

        /// <summary>
        /// Impresora manual (papel de tamaño dado por el usuario) u otra
        /// </summary>
        PrinterType PrinterType { get; set; }

        /// <summary>
        /// Indica si el papel manual es de 10 x 14 pulgadas
        /// </summary>
        bool Demand10cx14 { get; set; }

        /// <summary>
        /// Alto y ancho del papel manual, en décimas de milímetro
        /// </summary>
        int ManualPaperHeightConfiguration { get; set; }
        int ManualPaperWithConfiguration { get; set; }

        /// <summary>
        /// Nombre del tamaño del papel
        /// </summary>
        string PaperSize { get; set; }

        /// <summary>
        /// El tipo de papel
        /// </summary>
        PaperKind PaperKind { get; set; }

        /// <summary>
        /// Indica si la impresion será landscape
        /// </summary>
        bool Landscape { get; set; }

        /// <summary>
        /// La altura de la página en unidades del usuario
        /// </summary>
        int PageHeight { get; set; }

        /// <summary>
        /// El ancho de la página en unidades del usuario
        /// </summary>
        int PageWidth { get; set; }

        #region Resultado de la impresion

        /// <summary>
        /// La extensión superior de la página
        /// </summary>
        int Top { get; set; }

        /// <summary>
        /// La extensión inferior de la página
        /// </summary>
        int Bottom { get; set; }

        /// <summary>
        /// La extensión derecha de la página
        /// </summary>
        int Right { get; set; }

        /// <summary>
        /// La extensión izquierda de la página
        /// </summary>
        int Left { get; set; }

        #endregion

        #region Escalamiento

        /// <summary>
        /// El tipo de escalamiento
        /// </summary>
        TipoEscalamiento TipoEscalamiento { get; set; }

        /// <summary>
        /// El número de páginas en las cuales se debe escalar
        /// </summary>
        int ScalingPages { get; set; }

        #endregion
    }

    /// <summary>
    /// LocalizedEnumConverter is the type converter for this enum wherever TypeDescriptor-based
    /// conversion applies, such as property grids and bindings, so display text goes through it
    /// instead of the raw member names. No explicit values are set: TamanosYFuentesEnReduccion is 0
    /// and is the default, Tamanos is 1, SinEscalar is 2. Inserting or reordering members shifts
    /// these numbers, which changes the meaning of any value already stored as an integer.
    /// ScalingPages is the page count that goes with this setting.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoEscalamiento
    {
        /// <summary>
        /// Indica que el UI se debe escalar a partir de un tamaño en reducción hasta un número fijo de páginas
        /// </summary>
        TamanosYFuentesEnReduccion,

        /// <summary>
        /// Indica que solo el UI se debe escalar a partir de un tamaño en reducción hasta un número fijo de páginas
        /// </summary>
        Tamanos,

        /// <summary>
        /// Indica que no se debe escalar nada
        /// </summary>
        SinEscalar,

        /// <summary>
        /// Indica que el reporte se debe escalar para ajustarse al ancho de la página
        /// </summary>
        EscalarPorPagina,

        /// <summary>
        /// Escala el reporte sin bajar de un mínimo de caracteres por columna
        /// </summary>
        EscalarPorCaracteresMinimos,

        NingunEscalamiento = SinEscalar
    }
}
