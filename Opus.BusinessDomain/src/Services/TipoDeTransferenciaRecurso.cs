/*
 * Marked Obsolete with a message, so each use warns and points to the controller's definition.
 */
using System;

namespace Opus.BusinessDomain.Services
{
    [Obsolete("Utilizar la definida en el controlador de la vista de recursos")]
    public enum TipoDeTransferenciaRecurso
    {
        Ninguno,
        Copiar,
        Reutilizar,
        Reemplazar
    }
}
