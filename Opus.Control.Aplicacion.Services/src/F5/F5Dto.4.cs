/*
 * Serializable, empty subclass of ViewDataDTO that adds no members of its own.
 */
using System;
using System.Windows.Forms;
using Castle.Core.Logging;
using Castle.Windsor;
using JalreRex.Gui;
using JalreRex.Gui.DataTransfer;

namespace Opus.Control.Aplicacion.Services.F5
{
    [Serializable]
    public class F5Dto : ViewDataDTO
    {
    }
}
