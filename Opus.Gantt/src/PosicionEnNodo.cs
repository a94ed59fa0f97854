using System;

namespace Opus.Gantt
{
    /// <summary>
    /// Where the Gantt's editor stands: the date and hour of the focused task's start, the node
    /// under the pointer, and the position (0 to 5) of the editor's text.
    /// </summary>
    public class PosicionEnNodo : EventArgs
    {
        public string fecha;
        public string hora;
        public int indiceNodo;
        public int offsetPosicion;

        /// <summary>
        /// The editor's text moved to the given position: the value is kept and preceded by one
        /// space for each step.
        /// </summary>
        public string offsetTextoEdicion(string texto, int offset)
        {
            return new string(' ', offset) + (texto ?? string.Empty).TrimStart(' ');
        }
    }
}
