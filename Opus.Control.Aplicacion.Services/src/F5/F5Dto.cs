/*
 * Empty type that adds no members to its ViewDataDTO base.
 */
using System;
using JalreRex.Gui.DataTransfer;

namespace Opus.Control.Aplicacion.Services.F5
{
    /// <summary>
    /// Serializable is not inherited, so this type declares it itself.
    /// </summary>
    [Serializable()]
    public class F5Dto : ViewDataDTO
    {
    }
}
