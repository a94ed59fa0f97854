/*
 * Declares a serializable class that adds nothing to its ViewDataDTO base.
 */
#region Using Directivas
using System;

using JalreRex.Gui.DataTransfer;
#endregion
namespace Opus.Control.Aplicacion.Services.F5
{
    /// <summary>
    /// The Serializable attribute is not inherited, so this class must declare it itself.
    /// </summary>
    [System.Serializable]
    public class F5Dto : ViewDataDTO
    {
    }
}
