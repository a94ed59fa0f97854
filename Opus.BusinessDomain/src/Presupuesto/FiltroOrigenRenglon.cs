using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain.Presupuesto
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum FiltroOrigenRenglon
    {
        Presupuesto,
        FueraDeCatalogo,
        Todos,
    }
}
