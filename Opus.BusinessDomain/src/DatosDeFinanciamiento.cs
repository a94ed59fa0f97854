/*
 * Carries five decimal percentages for indirect costs, financing, profit and additional charges,
 * with no logic and no validation.
 */
namespace Opus.BusinessDomain
{
   public  class DatosDeFinanciamiento
    {
        public virtual decimal PorcentajeIndirectosOficina { get; set; }
        public virtual decimal PorcentajeIndirectosCampo { get; set; }
        public virtual decimal PorcentajeFinanciamiento { get; set; }
        public virtual decimal PorcentajeUtilidad { get; set; }
        public virtual decimal PorcentajeCargosAdicionales { get; set; }
    }
}
