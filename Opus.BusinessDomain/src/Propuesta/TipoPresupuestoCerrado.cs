using System.ComponentModel;
using JalreRex.Commons.Localization;

namespace Opus.BusinessDomain.Propuesta
{
    /// <summary>
    /// Tipo de bloqueo para el proyecto cierra el proyecto, aunque se puede reabrir posteriormente. 
    /// todos los c´laculos de volumen, precios unitarios, especializaciones que habia en el proyecto se quedan
    /// pasan a ser un bloqueo de todo el presupuesto. 
    /// COnserva Los detalles del proyecto para entra rluego usando alguna de sus estrategias.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TipoPresupuestoCerrado
    {
        /// <summary>
        /// Values are fixed numbers and may be stored as such, so reordering or renumbering them
        /// changes the meaning of saved projects.
        /// </summary>
        Presupuesto = 0,
        PorEstimacion = 1,
        /// <summary>
        /// Shown through LocalizedEnumConverter, so the member name is probably also a display key;
        /// renaming it may break the shown text.
        /// </summary>
        Desbloquado = 2,
    }
}
