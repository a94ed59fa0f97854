/*
 * Holds three settings for a resource transfer in a value type marked obsolete. Clonar builds a
 * new value and copies each setting across.
 */
using System;

namespace Opus.BusinessDomain.Services
{
    /// <summary>
    /// Any use of this type produces a compiler warning.
    /// </summary>
    [Obsolete]
    public struct TransferenciaRecursoParams
    {
        public Boolean ReemplazarRecursosExistentes { get; set; }
        public Boolean ConfirmarReemplazoRecursos { get; set; }
        public TipoDeTransferenciaRecurso TipoTransferencia { get; set; }

        public static TransferenciaRecursoParams Clonar(TransferenciaRecursoParams source)
        {
            // Starts from the default value (both flags false, enum at its zero value), so only
            // the three copied properties carry over.
            TransferenciaRecursoParams target = default(TransferenciaRecursoParams);
            target.ReemplazarRecursosExistentes = source.ReemplazarRecursosExistentes;
            target.ConfirmarReemplazoRecursos = source.ConfirmarReemplazoRecursos;
            target.TipoTransferencia = source.TipoTransferencia;
            return target;
        }
    }
}
