using System.Globalization;

namespace Opus.BusinessComponents.Services
{
    /// <summary>
    /// A variable handed to the overhead parser: a formula text, or else its amount in pesos or
    /// dollars.
    /// </summary>
    public class VariableParser
    {
        private readonly string texto;

        public VariableParser(string nombre, string prefijo, decimal factorAbs, int precision, string mascara, string texto, decimal? vdolar, decimal vpeso, TipoVariable tipo)
        {
            Nombre = nombre;
            Prefijo = prefijo;
            FactorAbs = factorAbs;
            Precision = precision;
            Mascara = mascara;
            this.texto = texto;
            Vdolar = vdolar;
            Vpeso = vpeso;
            Tipo = tipo;
        }

        public string Nombre { get; }

        public string Name => Nombre;

        public string Prefijo { get; }

        public decimal FactorAbs { get; }

        public int Precision { get; }

        public string Mascara { get; }

        public decimal? Vdolar { get; }

        public decimal Vpeso { get; }

        public TipoVariable Tipo { get; }

        /// <summary>The formula text; with none, the dollar amount if given, else the peso amount.</summary>
        public string Expresion =>
            !string.IsNullOrEmpty(texto) ? texto : (Vdolar ?? Vpeso).ToString(CultureInfo.InvariantCulture);
    }
}
