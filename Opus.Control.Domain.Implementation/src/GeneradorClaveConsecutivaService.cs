using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Opus.Control.Domain.Implementation
{
    /// <summary>
    /// Builds sequential record keys made of a non-numeric prefix followed by a zero-padded number
    /// whose total length aims at eight characters.
    /// </summary>
    public sealed class GeneradorClaveConsecutivaService
    {
        #region Methods

        /// <summary>
        /// Obtiene una cadena de caracteres con la siguiente clave consecutiva, si no existe prefijo, se le adiciona automaticamente.
        /// </summary>
        static public string ObtenerSiguienteClave(string prefijo, Func<string, bool> claveExistente)
        {
            string nuevaCalve;
            int cerosClave;
            UInt64 ultimClavee;
            bool debeCambiarClave = false;

            // A prefix shorter than two characters is replaced entirely, so "A" becomes "00" and
            // its letter is lost.
            if (prefijo.Length < 2)
                prefijo = "00";

            nuevaCalve = string.Format("{0}0", prefijo);
            // A failing existence check counts as "key is free", so the first candidate is
            // returned instead of an exception.
            try { debeCambiarClave = claveExistente(nuevaCalve); }
            catch (Exception) { debeCambiarClave = false; }

            if (debeCambiarClave)
            {
                // With prefix "OB" the number is padded to six digits, so the first key tried in
                // the loop is "OB000000".
                cerosClave = 8 - prefijo.Length;
                // The candidate is the prefix plus "0", so its numeric suffix is 0 unless the
                // prefix itself contains digits, such as "00".
                ultimClavee = EvaluarSufijoNumerico(ObtenerSufijoNumerico(nuevaCalve));
                while (debeCambiarClave)
                {
                    // Post-increment tries the current value before advancing it. A number wider
                    // than the padding is not cut, so the key grows past eight characters.
                    nuevaCalve = string.Format("{0}{1}", prefijo, (ultimClavee++).ToString().PadLeft(cerosClave, '0'));
                    try { debeCambiarClave = claveExistente(nuevaCalve); }
                    catch (Exception) { debeCambiarClave = false; }
                }
            }

            return nuevaCalve;
        }
        /// <summary>
        /// Obtiene una cadena de caracteres aumentando la parte numérica de la clave, si no existe prefijo, se le adiciona automaticamente.
        /// </summary>
        static public string GenerarClaveConsecutiva(string clave, Func<string, bool> debeCambiarClave)
        {

            int cerosClave;
            string prefijo;
            string nuevaCalve = clave;
            UInt64 ultimClavee;

            // Unlike ObtenerSiguienteClave, exceptions from the callback are not caught here and
            // reach the caller.
            bool banClave = debeCambiarClave(nuevaCalve);
            if (banClave)
            {
                // Only the first run of non-digits is taken, so "AB12CD" gives prefix "AB" and any
                // later letters are dropped.
                prefijo = Regex.Match(clave, @"\D+").Value;
                if (prefijo.Length < 2)
                    prefijo = "00";

                cerosClave = 8 - prefijo.Length;
                // Counting restarts at the key's own number, so "AB000041" is tried again as
                // "AB000041" before "AB000042".
                ultimClavee = EvaluarSufijoNumerico(ObtenerSufijoNumerico(clave));
                while (banClave)
                {
                    nuevaCalve = string.Format("{0}{1}", prefijo, (ultimClavee++).ToString().PadLeft(cerosClave, '0'));
                    banClave = debeCambiarClave(nuevaCalve);
                }
            }

            return nuevaCalve;
        }
        /// <summary>
        /// Extrae de una cadena de caracteres la parte númerica de la misma si esta existe, si no existe retorna 0.
        /// </summary>
        static private UInt64 EvaluarSufijoNumerico(string sufijoNumerico)
        {
            if (string.IsNullOrEmpty(sufijoNumerico))
                return 0;
            // Only the highest character code is checked. Every character is a digit by regex
            // construction, so the range test only guards against non-ASCII digits that
            // UInt64.Parse would reject.
            var valor = sufijoNumerico.Select(s => (int)s).Max();
            return valor > 47 && valor < 58 ? UInt64.Parse(sufijoNumerico) : (ulong)0;
        }
        /// <summary>
        /// Obtien la parte númerica de clave como una cadena de caracteres si esta existe, de no hacerlo retorna una cadena vacía.
        /// </summary>
        static private string ObtenerSufijoNumerico(string clave)
        {
            return Regex.Match(clave, @"\d+").Value;
        }

        #endregion
    }
}
