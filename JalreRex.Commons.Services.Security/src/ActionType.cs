/*
 * Security actions numbered 0 to 5, each with a Spanish display label in a Description attribute.
 */
using System.ComponentModel;

namespace JalreRex.Commons.Services.Security
{
   public  enum ActionType
    {
        /// <summary>
        /// Explicit values keep each action's number fixed even if members are reordered.
        /// </summary>
        [Description("Alta")]
        Insert=0,
        [Description("Baja")]
        Delete=1,
        [Description("Consulta")]
        Query=2,
        [Description("Modificación")]
        Update=3,
        [Description("Imprimir")]
        Print=4,
        [Description("Ejecutar")]
        Execute = 5

    }
}
