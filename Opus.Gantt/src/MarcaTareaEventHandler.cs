using System;

namespace Opus.Gantt
{
    /// <summary>
    /// Maneja el marcado de una tarea.
    /// </summary>
    public delegate void MarcaTareaEventHandler(object sender, MarcaTareaEventArgs e);
}
