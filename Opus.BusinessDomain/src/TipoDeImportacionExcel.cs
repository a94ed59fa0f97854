/*
 * Spreadsheet import kinds with LocalizedEnumConverter, HP at zero through ExportarVistaActiva at
 * eleven; the last two names begin with Exportar.
 */
using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoDeImportacionExcel
    {
        HP,
        PO,
        Recursos,
        Materiales,
        ManoDeObra,
        Herramientas,
        Equipos,
        Subcontratos,
        Fletes,
        Auxiliares,
        ExportarPrecios,
        ExportarVistaActiva
    }
}
