using System;
using System.Linq;
using System.Text;

namespace Opus.Control.Domain.Recursos
{
    /// <summary>
    /// Clase de uso general
    /// </summary>
    public static class GeneralTools
    {
        /// <summary>
        /// Calcula los días hábiles entre dos fechas dadas.
        /// </summary>
        /// <param name="dtInicio">Fecha inicial.</param>
        /// <param name="dtFinal">Fecha final.</param>
        /// <returns><c>int</c> Días habiles</returns>
        public static int CalculaDiasHabiles(DateTime dtInicio, DateTime dtFinal)
        {
            int factor = -1;
            int dias = 0;

            // When the start is after the end, or equal to it, the walk steps backward one day at
            // a time.
            if (dtInicio < dtFinal)
                factor = 1;

            // Only the date parts are compared, so the time of day never affects the result.
            while (dtInicio.Date != dtFinal.Date)
            {
                dtInicio = dtInicio.AddDays(factor);
                // Only Sundays are skipped; Saturdays count as working days.
                if (dtInicio.DayOfWeek != DayOfWeek.Sunday)
                    dias += factor; // + o -
            }
            // The result counts the start day as well, so equal dates give 1 and Monday to
            // Saturday of one week gives 6.
            return Math.Abs(dias) + 1;
        }

        /// <summary>
        /// Acorta un texto vaticinado en base a un número de palabras determinado.
        /// </summary>
        /// <param name="inputText">Cadena de texto.</param>
        /// <param name="numeroPalabras">Número de palabras.</param>
        /// <returns><c>string</c> El texto acortado.</returns>
        public static string GetSplitWords(string inputText, int numeroPalabras)
        {
            if (inputText == null || string.IsNullOrEmpty(inputText))
                return string.Empty;
            // Only spaces separate words; tabs and line breaks stay inside a word. Runs of spaces
            // are collapsed because empty entries are removed.
            string[] arrWord = inputText.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int limit = arrWord.Length;
            if (numeroPalabras < arrWord.Length)
                limit = numeroPalabras;
            StringBuilder strBuiler = new StringBuilder();
            // Every word kept is followed by a space, so the result ends in a space. A zero or
            // negative count yields an empty string with "..." added when words exist.
            for (int i = 0; i < limit; i++)
                strBuiler.Append(arrWord[i] + " ");
            string str = strBuiler.ToString();
            // The ellipsis is added only when words were actually dropped.
            if (arrWord.Length > limit)
                str += "...";
            return str;
        }
    }
}
