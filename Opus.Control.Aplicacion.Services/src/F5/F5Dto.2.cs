namespace Opus.Control.Aplicacion.Services.F5
{
    using System;

    using JalreRex.Gui.DataTransfer;

    /// <summary>
    /// The f 5 dto.
    /// </summary>
    [Serializable]
    public class F5Dto : ViewDataDTO
    {
    }
}
