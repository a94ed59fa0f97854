using System;
using System.Data.SqlClient;
using System.Globalization;
using Jalrerex.Commons.Services.Utility;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// One overhead-cost line, rendered as a value list.
    /// </summary>
    class Sobrecosto
    {
        public int Posicion { get; set; }

        public string Nombre { get; set; }

        public string Descripcion { get; set; }

        public string Expresion { get; set; }

        public decimal ValorMn { get; set; }

        public decimal ValorMo { get; set; }

        public decimal ValorMe { get; set; }

        public int Tipo { get; set; }
        public int SumaEnTotal { get; set; }

        public int SeImprime { get; set; }

        public int IngresoDeFinanciamiento { get; set; }

        public int EgresoDeFinanciamiento { get; set; }

        public int ParentId { get; set; }

        public string Variable
        {
            // Prefixes the name with "P"; Nombre "X1" gives "PX1".
            get { return "P" + Nombre; }
        }

        public override string ToString()
        {
            // Order differs from the declared properties: ValorMe comes before ValorMo, so the
            // list must match that column order. Text fields are the parameters @Nombre, @Descripcion
            // and @Expresion of the command, and decimals are written with the invariant culture's point.
            return String.Format(CultureInfo.InvariantCulture, "@Nombre, @Descripcion, {0}, {1}, {2}, @Expresion, {3}, {4}, {5}, {6}, {7}, {8}, {9}",
                Tipo, Posicion, ParentId, ValorMn, ValorMe, ValorMo, SumaEnTotal, SeImprime, IngresoDeFinanciamiento, EgresoDeFinanciamiento);
        }
    }
}
