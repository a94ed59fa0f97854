using System;

namespace Opus.Gantt
{
    /// <summary>
    /// Da el texto con el que se muestra un número.
    /// </summary>
    public delegate string DoubleFormatDelegate(double value);
}
