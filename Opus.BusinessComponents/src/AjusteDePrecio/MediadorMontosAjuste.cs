/*
 * Declares an internal class with no members, visible only inside its assembly.
 */
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Presupuesto;

namespace Opus.BusinessComponents.AjusteDePrecio
{
    internal class MediadorMontosAjuste
    {
        
    }
}
