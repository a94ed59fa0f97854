/*
 * Selects how quantities of imported components are set.
 */
using JalreRex.Commons.Localization;

namespace Opus.Control.Domain.Recursos
{
    public enum OpcionCopiadoComponentes
    {
         /// <summary>
         /// None is 0 and is the default, so no option is applied until a caller picks
         /// RendimientoUnitario (1) or RendimientoRelativo (2).
         /// </summary>
         None,
        /// <summary>
        /// Aplica la cantidad de los componentes importados sin modificarla
        /// </summary>
         RendimientoUnitario,
        /// <summary>
        /// Calcula la cantidad de los componentes importados basados en el rendimiento de la tarea actual con relación al rendimiento de la tarea origen
        /// </summary>
         RendimientoRelativo
    }
}
