/*
 * Selects the cost used as a task's ceiling in contracts. Values 0 to 2 are fixed explicitly, and
 * DestajoMaximo is the default.
 */
using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Contratos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum ConfiguracionCostoTopeTareasEnContratos
    {
        DestajoMaximo      = 0,
        SalarioDePlaneacion = 1,
        SalarioBaseDePlaneacion = 2
    }
}
