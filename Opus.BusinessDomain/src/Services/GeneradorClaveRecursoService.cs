/*
 * Produces the next consecutive key for a resource. The trailing digits are incremented and padded
 * to at least three digits, and the text before them is shortened until the whole key fits in 25
 * characters. A caller callback then decides whether the candidate must change again; if so, the
 * process repeats from that candidate.
 */
using System;
using System.Text;

namespace Opus.BusinessDomain.Services
{
    public sealed class GeneradorClaveRecursoService
    {
        /// <summary>
        /// Upper bound on generated key length, kept by trimming characters before the numeric
        /// suffix.
        /// </summary>
        private static readonly byte ClaveLongitudMaxima = 25;

        /// <summary>
        /// "CEM-009" gives "CEM-010". "ABC" has no suffix, counts as 0 and gives "ABC001". A
        /// 24-letter key gives its first 22 letters plus "001", which stays within 25.
        /// </summary>
        public static string GenerarClaveConsecutiva(string clave, Func<string,bool> debeCambiarClave)
        {
            /*** eliminar sufijo numerico a la clave ***/
            string sufijoNumerico = ObtenerSufijoNumerico(clave);
            string claveSinSufijo = clave.TrimEnd(sufijoNumerico.ToCharArray());

            // evaluar el sufijo
            string sufijoValor = EvaluarSufijoNumerico(sufijoNumerico).ToString("000");
            string claveFinal = claveSinSufijo + sufijoValor;
            string claveGenerada=claveSinSufijo;
            
            // eliminar la ultima letra al final para cumplir con la longitud maxima de la clave
            while (claveFinal.Length > ClaveLongitudMaxima)
            {
                string claveSinSufijo1;
                if (!string.IsNullOrEmpty(claveGenerada))
                {
                    // Each round drops the last character of the text part; once the text part is
                    // empty, the suffix is reduced to "0", which ends the loop.
                    claveSinSufijo1 = claveGenerada.Remove(claveGenerada.Length - 1, 1);
                }
                else
                {
                    claveSinSufijo1 = string.Empty;
                    sufijoValor = "0";
                }

                claveGenerada = claveSinSufijo1;
                claveFinal = claveSinSufijo1 + sufijoValor;
            }

            return GenerarClave(debeCambiarClave, claveFinal);
        }

        /// <summary>
        /// Recurses through GenerarClaveConsecutiva for as long as the callback returns true;
        /// without a callback the first candidate is final.
        /// </summary>
        private static String GenerarClave(Func<String, bool> debecambiarclave, String claveFinal)
        {
            if (debecambiarclave != null)
            {
                if (debecambiarclave.Invoke(claveFinal))
                {
                    return GenerarClaveConsecutiva(claveFinal, debecambiarclave);
                }
                else
                {
                    return claveFinal;
                }

            }
            else
            {
                return claveFinal;
            }
        }

        /// <summary>
        /// Keeps at most the last 20 digits, the length of ulong.MaxValue, then adds one. A failed
        /// parse, such as an empty suffix or a 20-digit value above the maximum, gives 0 and so 1.
        /// The maximum itself wraps to 0.
        /// </summary>
        private static ulong EvaluarSufijoNumerico(string sufijoNumerico)
        {
            ulong valor;

            string sufijoNumericoARecortar = sufijoNumerico;
            // tratar el caso en que se exceda el maximo de un ulong
            if (sufijoNumerico.Length > 20)
            {
                sufijoNumericoARecortar = sufijoNumerico.Substring(sufijoNumerico.Length - 20);
            }
            ulong.TryParse(sufijoNumericoARecortar, out valor);
            if (valor == ulong.MaxValue)
            {
                valor = 0;
            }
            else
            {
                valor = valor + 1;
            }

            return valor;
        }

        /// <summary>
        /// Collects the run of digits at the end of the key, scanning backwards and stopping at the
        /// first non-digit.
        /// </summary>
        private static string ObtenerSufijoNumerico(string clave)
        {
            if (string.IsNullOrEmpty(clave))
            {
                return string.Empty;
            }

            StringBuilder sufijoNumerico = new StringBuilder();
            for (int i = clave.Length; i > 0; i--)
            {
                if (!Char.IsDigit(clave[i - 1]))
                {
                    break;
                }
                sufijoNumerico.Insert(0, clave[i - 1]);
            }
            return sufijoNumerico.ToString();
        }
    }
}
