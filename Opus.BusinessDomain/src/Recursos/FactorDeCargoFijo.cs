/*
 * Plain data record for one fixed-charge factor: its description, formula text and evaluated
 * formula, its total, Mn and Me costs, and the idle and standby costs alongside their percentages.
 * It has no behaviour, so whoever fills it must keep the figures consistent.
 */
namespace Opus.BusinessDomain.Recursos
{
    public class FactorDeCargoFijo
    {
        public FactorDeCostoHorario Factor { get; set; }
        public string Descripcion { get; set; }
        public string Formula { get; set; }
        public string EvaluacionFormula { get; set; }

        public decimal CostoTotal { get; set; }
        public decimal CostoMn { get; set; }
        public decimal CostoMe { get; set; }

        public decimal PorcentajeInactivo { get; set; }
        public decimal CostoInactivo { get; set; }
        public decimal CostoInactivoMn { get; set; }
        public decimal CostoInactivoMe { get; set; }

        public decimal PorcentajeEnEspera { get; set; }
        public decimal CostoEnEspera { get; set; }
        public decimal CostoEnEsperaMn { get; set; }
        public decimal CostoEnEsperaMe { get; set; }
    }
}
