using System;

namespace Opus.Gantt
{
    /// <summary>
    /// Da el texto con el que se muestra una fecha de la escala.
    /// </summary>
    public delegate string DateTimeFormatDelegate(DateTime dateTime);
}
