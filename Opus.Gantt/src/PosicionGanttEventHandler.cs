using System;

namespace Opus.Gantt
{
    /// <summary>
    /// Avisa la posición (fecha, hora y nodo) sobre la que se abrió el menú del Gantt.
    /// </summary>
    public delegate void PosicionGanttEventHandler(object sender, PosicionEnNodo e);
}
