using System;

namespace Opus.BusinessDomain.Indirectos.DTOS.Distribuciones
{
    /// <summary>
    /// What a staff distribution holds, read from a programme report's distribution flags: with
    /// Jornadas (the quantity flag, 1) the quantities are working days, otherwise persons.
    /// </summary>
    [Flags]
    public enum Personal
    {
        Jornadas = 1
    }
}
