namespace Jalrerex.Commons.Services.VisualReporting
{
    /// <summary>Parámetros de moneda con que se escriben los importes.</summary>
    public class Params
    {
        private static readonly Params instance = new Params();

        public static Params Instance
        {
            get { return instance; }
        }

        /// <summary>True si el proyecto maneja moneda nacional y extranjera.</summary>
        public bool SeUsaMultiMoneda { get; set; }

        /// <summary>Símbolo de la moneda en que se expresan los importes.</summary>
        public string SimboloMonedaFavorita { get; set; } = "$";
    }
}
