using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace JalreRex.Commons.Log
{
    /// <summary>
    /// Trace log of the project's long calculations: BeginLog marks a start, EndLog writes the
    /// time since the matching start together with the type and a message.
    /// </summary>
    public static class ProjectLogger
    {
        [ThreadStatic]
        private static Stack<double> inicios;

        private static Stack<double> Inicios
        {
            get { return inicios ?? (inicios = new Stack<double>()); }
        }

        private static double Ahora
        {
            get { return Stopwatch.GetTimestamp() * 1000.0 / Stopwatch.Frequency; }
        }

        /// <summary>
        /// Marks the start of a measured step and returns it (milliseconds).
        /// </summary>
        public static double BeginLog()
        {
            double inicio = Ahora;
            Inicios.Push(inicio);
            return inicio;
        }

        /// <summary>
        /// Closes the step opened by the last BeginLog (or the given start when there is one) and
        /// writes its time.
        /// </summary>
        public static void EndLog(double? inicio, Type tipo, string mensaje)
        {
            double ultimo = Inicios.Count > 0 ? Inicios.Pop() : Ahora;
            Log(string.Format("{0} {1} ({2:0} ms)", tipo == null ? string.Empty : tipo.Name, mensaje, Ahora - (inicio ?? ultimo)));
        }

        public static void Log(string mensaje)
        {
            Trace.WriteLine(mensaje, "Opus");
        }
    }
}
