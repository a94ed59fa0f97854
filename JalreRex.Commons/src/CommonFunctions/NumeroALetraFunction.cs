/*
 * Turns a numeric string into Spanish words followed by a currency name, with the fraction written
 * either as words or as digits over a power of ten. NumeroLetra cleans the input,
 * SepararParteEntera rounds it and splits off a zero-padded fraction string, and IntToLetra spells
 * each part. IntToLetra walks six-digit groups from the right and splits each into a thousands
 * triplet and a units triplet, which Centenas, Decenas and Unidades spell from the static word
 * tables; every group after the first also gets a scale word built from m. Pieces are joined with
 * loose spacing and collapsed to single spaces at the end.
 */
using System;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;


namespace JalreRex.Commons.CommonFunctions
{
    /// <summary>
    /// Clase que convierte un número a letra en Español y Dólares
    /// </summary>
    public class NumeroALetraFunction
    {

        /// <summary>
        /// Tables are indexed by a digit's value: u for units, d for tens, c for hundreds stems
        /// that Centenas completes with "ientos ", v for 11–19, and m for scale stems that
        /// IntToLetra completes with "ón " or "ones ".
        /// </summary>
        private static string[] u = new string[] { string.Empty, "un ", "dos ", "tres ", "cuatro ", "cinco ", "seis ", "siete ", "ocho ", "nueve ", "diez " };
        private static string[] d = new string[] { string.Empty, "diez", "veinte", "treinta", "cuarenta", "cincuenta", "sesenta", "setenta", "ochenta", "noventa", "cien" };
        private static string[] c = new string[] { string.Empty, "ciento ", "dosc", "tresc", "cuatroc", "quin", "seisc", "setec", "ochoc", "novec", "mil" };
        private static string[] m = new string[] { string.Empty, "mill", "bill", "trill", "cuatrill", "quintill", "sextill", "hepti", "octill", "nano", "chorroll" };
        private static string[] v = new string[] { string.Empty, "once ", "doce ", "trece ", "catorce ", "quince ", "dieciséis ", "diecisiete ", "dieciocho ", "diecinueve ", "veinte " };

        /// <summary>
        /// Indexed by the decimal count when bDecLetra is set, so decimales must stay within 0–11.
        /// </summary>
        private static string[] f = new string[]
        {
            string.Empty, "décimos",
            "centavos",
            "milésimos",
            "diezmilésimos",
            "cienmilésimos",
            "millonésimos",
            "diez millonésimos",
            "cien millonésimos",
            "mil millonésimos",
            "diez mil millonésimos",
            "cien mil millonésimos"
        };


        /// <summary>
        /// Convierte un número a letra con decimales.
        /// </summary>
        /// <param name="sNumero">El número en formato inglés que hay que tratar.</param>
        /// <param name="sDescMoney">Descripción de la moneda.</param> 
        /// <param name="sPostFijoMoney">Es el postfijo de la moneda </param>
        /// <param name="decimales">Decimales a utilizar.</param> 
        /// <param name="bDecLetra">Indica que los decimales se imprimen en letra o en numero fraccionario.</param> 
        /// <param name="bMayus">Indica que el resultado se imprimirá todo en Mayúsculas.</param> 
        /// <returns>
        /// Devuelve el número decodificado en letra.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string NumeroLetra(string sNumero, string sDescMoney, string sPostFijoMoney, int decimales, bool bDecLetra, bool bMayus)
        {
            // This is the denominator for the digit form, for example "100" for 2 decimals.
            string sEntera = CompletaDecimales("1", decimales + 1, '0');
            string sDecimales = string.Empty;
            // decimal.Parse and ToString in SepararParteEntera also use the current culture, so
            // the input must follow its separators.
            string decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; //'.'
            string groupSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;  //','

            // Strips group separators, '$', '-' and spaces, so a negative input is spelled as its
            // absolute value.
            sNumero = System.Text.RegularExpressions.Regex.Replace(sNumero, "[" + groupSeparator + "[$|\\-| ]", string.Empty);

            //Si separa la parte entera de la decimal y deja solo la parte entera en el parámetro sNumero.
            string sDecimal = SepararParteEntera(ref sNumero, decimales, decimalSeparator);

            //procesa la parte entera.
            sNumero = IntToLetra(sNumero);

            //procesa la parte decimal
            if (bDecLetra)
            {
                sDecimal = IntToLetra(sDecimal);
                // For .57 with 2 decimals this yields ", cincuenta y siete centavos "; without
                // bDecLetra the same value becomes " 57/100 ".
                sDecimales = f[decimales];
            }

            //si existe parte decimal.
            if (decimales > 0)
                sDecimal = (bDecLetra ? ", " : " ") + sDecimal + (bDecLetra ? sDecimales : "/" + sEntera) + " ";
            else
                sDecimal = " ";

            //esto es para dolares **
            if (sNumero.EndsWith("llones "))
                sNumero = sNumero + "de ";

            // The "de " added above applies to round millions: 2000000 reads "dos millones de "
            // before the currency name.
            sNumero = sNumero + sDescMoney + sDecimal + sPostFijoMoney;
            sNumero = sNumero.Trim();

            if (bMayus)
                sNumero = sNumero.ToUpper();
            else
            {
                // Only the first character is uppercased; the rest, including the currency texts,
                // is lowercased.
                string first = sNumero.Length > 0 ? Char.ToUpper(sNumero[0]).ToString() : string.Empty;
                string resultRemains = sNumero.Length > 1 ? sNumero.Substring(1).ToLower() : string.Empty;
                sNumero = first + resultRemains;
            }

            return System.Text.RegularExpressions.Regex.Replace(sNumero, @"\s+", " ");
        }

        /// <summary>
        /// Separa la parte entera de la parte decimal de un número y retorno la parte decimal, sobre escribe el parámetros original.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string SepararParteEntera(ref string numero, int decimals, string decimalSeparator)
        {
            // Math.Round without a mode rounds midpoints to even, so 0.125 at 2 places becomes
            // 0.12.
            decimal value = Math.Round(decimal.Parse(numero), decimals);
            numero = value.ToString();

            int decimalIndex = numero.IndexOf(decimalSeparator[0]);
            // Example: 1234.5 at 2 places prints "1234.5", which gives "5"; this is padded to
            // "50", and numero becomes "1234".
            var decimalPart = (decimalIndex >= 0) ? numero.Substring(decimalIndex + 1, numero.Length - decimalIndex - 1) : "0";

            if (decimalPart == string.Empty)
                decimalPart = "0";

            decimalPart = CompletaDecimales(decimalPart, decimals, '0');

            if (numero.IndexOf(decimalSeparator[0]) >= 0)
                numero = numero.Substring(0, numero.IndexOf(decimalSeparator[0]));

            return decimalPart;

        }

        /// <summary>
        /// Centenas.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static String Centenas(String s, int i)
        {
            // Subtracting 48, the code of '0', turns a digit character into an index. An exact
            // hundred gives "cien" or a plural form (5 gives "quinientos "); otherwise 0 gives
            // nothing and 1 gives "ciento ".
            if (s[1] == '0' && s[2] == '0')
                return s[0] == '1' ? "cien" : c[s[0] - 48] + "ientos ";
            else
                return s[0] - 48 < 2 ? c[s[0] - 48] : c[s[0] - 48] + "ientos ";
        }

        /// <summary>
        /// Decenas.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static String Decenas(String s, int i)
        {
            // 11–19 come from v, and 21–29 use the joined prefix "veinti". Other tens come from d,
            // with "y " added from 31 up when a unit follows, so "045" gives "cuarenta y ".
            string result = string.Empty;
            if (s[1] == '1' && s[2] != '0')
                result = v[s[2] - 48];
            else if (s[1] == '2' && s[2] != '0')
                result = "veinti";
            else
                result = d[s[1] - 48] + " ";

            return s[1] - 48 > 2 && s[2] != '0' ? result + "y " : result;
        }

        /// <summary>
        /// Unidades.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static String Unidades(String s, int i)
        {
            if (s[1] == '1' && s[2] != '0')
                return string.Empty;

            // Units after "veinti" carry the written accent, and 21 becomes "ún", so 21000 reads
            // "veintiún mil".
            if (s[1] == '2' && s[2] == '6')
                return "séis ";

            if (s[1] == '2' && s[2] == '3')
                return "trés ";

            if (s[1] == '2' && s[2] == '1')
                return "ún";

            if ((i >= 1 && s[2] == '1' && (s[0] != '0' || s[1] != '0')) || (s[1] == '0' && s[2] == '1'))
                return "un ";

            if (s == "001")
                return string.Empty;

            // Other units index u directly, for example '5' gives "cinco ".
            return u[s[2] - 48];
        }

        /// <summary>
        /// Convierte un número a letra
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string IntToLetra(string sNumero)
        {

            // An empty or all-zero string reads "cero ".
            if (Regex.Replace(sNumero, "0", string.Empty) == string.Empty)
                return "cero ";

            string s3 = string.Empty;
            string s = string.Empty;
            string s1 = string.Empty;
            string s5 = string.Empty;
            string s6 = string.Empty;

            // Left-pads to a multiple of six so each pass takes a full group, for example
            // "2000000" becomes "000002000000".
            if (sNumero.Length % 6 != 0) s += new String('0', 6 - sNumero.Length % 6);
            s5 = s + sNumero;
            // ciclo counts groups from the right and picks the scale stem in m; each group's words
            // are prepended to s6.
            for (int ciclo = 0; ciclo <= (s5.Length / 6) - 1; ciclo++)
            {
                string byte6 = s5.Substring(s5.Length - (ciclo + 1) * 6, 6);
                s1 = byte6.Substring(0, 3);
                s = byte6.Substring(3, 3);

                if (s != "000")
                {
                    // m[0] is empty, so the first group has no scale word; a lower triplet of 001
                    // takes "ón " and any other takes "ones ".
                    s3 = m[ciclo];
                    if (s3 != string.Empty)
                        s3 += s == "001" ? "ón " : "ones ";

                    s6 = Centenas(s, ciclo) + Decenas(s, ciclo) + Unidades(s, ciclo) + s3 + s6;
                }

                if (s1 != "000")
                {
                    if (s == "000" && s6.Length >= 3 && s6.Substring(s6.Length - 3, 3) == "ill")
                        s6 = "ones " + s6;

                    s3 = string.Empty;
                    // When the lower triplet is zero, the scale word follows "mil", so 5000000000
                    // reads "cinco mil millones ".
                    if (s == "000" && ciclo > 0)
                        s3 = m[ciclo] + "ones ";

                    s6 = Centenas(s1, ciclo) + Decenas(s1, ciclo) + Unidades(s1, ciclo) + " mil " + s3 + s6;
                }
            }

            return System.Text.RegularExpressions.Regex.Replace(s6, @"\s+", " ");
        }

        /// <summary>
        /// Completa los decimales que faltan con el caracter suministrado.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string CompletaDecimales(string sd, int decimales, Char fillWith)
        {
            // The result is exactly decimales characters: shorter input is padded on the right and
            // longer input is cut, so ("1", 3) gives "100".
            sd = sd.PadRight(decimales, fillWith);
            sd = sd.PadRight(decimales, fillWith);
            if (sd.Length > decimales)
                sd = sd.Remove(decimales);
            return sd;
        }

    }
}
