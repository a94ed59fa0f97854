using System;

namespace Opus.BusinessDomain.Propuesta
{
    ///<summary>
    /// Está enum declara las actualizaciones necesarias que la propuesta por el usuario ya no es valida o
    /// alguna información se ha alterado entre reaperturas y ya no se puede mantener
    /// </summary>
    [Flags]
    public enum TipoActualizacionNecesaria
    {
        /// <summary>
        /// Flags enum: each later member must take its own power-of-two bit so values can be
        /// combined; Ninguna (0) means nothing needs updating.
        /// </summary>
        Ninguna = 0,
        /// <summary>
        /// Set when the work-program distributions no longer match after the project is reopened.
        /// </summary>
        ActualizacionDistribucionesProgramaDeObra = 0x001,
    }
}
