/*
 * Holds one row of a summary: a label, three amounts, a participation percentage, three indirect
 * percentages, a row kind, and a Color string that no constructor sets.
 */
namespace Opus.BusinessDomain.Services
{
    public class ElementoResumen
    {
        /// <summary>
        /// Kind of summary row; Ninguno is the first member and so the default value of the enum.
        /// </summary>
        public enum TipoElemento
        {
            Ninguno,
            Insumo,
            Sobrecosto,
            Total,
        }

        /// <summary>
        /// Amounts-only row; all four percentages start at zero. The amount parameters come in the
        /// order Mo, Mn, Me.
        /// </summary>
        public ElementoResumen(string elemento, decimal importeMo, decimal importeMn, decimal importeMe, TipoElemento tipo)
        {
            Elemento = elemento;
            ImporteMn = importeMn;
            ImporteMo = importeMo;
            ImporteMe = importeMe;
            PorcentajeParticipacion = decimal.Zero;
            PorcentajeIndirectoMo = decimal.Zero;
            PorcentajeIndirectoMn = decimal.Zero;
            PorcentajeIndirectoMe = decimal.Zero;
            Tipo = tipo;
        }

        /// <summary>
        /// Here the amounts come in the order Mn, Mo, Me, unlike the shorter constructor. It chains
        /// to that constructor with the arguments reordered, then overwrites the zero percentages.
        /// </summary>
        public ElementoResumen(
            string elemento,
            decimal porcentajeParticipacion,
            decimal porcentajeIndMo, decimal porcentajeIndMn, decimal porcentajeIndMe,
            decimal importeMn, decimal importeMo, decimal importeMe, TipoElemento tipo)
            : this(elemento, importeMo, importeMn, importeMe, tipo)
        {
            PorcentajeParticipacion = porcentajeParticipacion;
            PorcentajeIndirectoMo = porcentajeIndMo;
            PorcentajeIndirectoMn = porcentajeIndMn;
            PorcentajeIndirectoMe = porcentajeIndMe;
        }

        public TipoElemento Tipo { get; private set; }

        public string Elemento { get; set; }

        public decimal ImporteMn { get; set; }

        public decimal ImporteMo { get; set; }

        public decimal ImporteMe { get; set; }

        public decimal PorcentajeParticipacion { get; set; }

        public decimal PorcentajeIndirectoMo { get; set; }

        public decimal PorcentajeIndirectoMn { get; set; }

        public decimal PorcentajeIndirectoMe { get; set; }

        public string Color { get; set; }
    }
}
