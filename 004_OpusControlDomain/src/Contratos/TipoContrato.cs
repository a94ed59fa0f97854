using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Contratos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoContrato
    {
        Subcontrato,
        Destajo,
        Servicio,
        Fletes,
        Equipo,
        Suministro,
        MontoFijo,
        ConceptoGeneral,
        Obra
    }
}
