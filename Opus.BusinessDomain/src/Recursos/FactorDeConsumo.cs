/*
 * Consumption factor data added to FactorDeCargoFijo: resource key and component, quantity, unit
 * price and PrecioMn and PrecioMe values, name, unit and a formula text, with no behaviour of its
 * own.
 */
namespace Opus.BusinessDomain.Recursos
{
    #region Propiedades

    public class FactorDeConsumo : FactorDeCargoFijo
    {
        public int Oid { get; set; }

        public string Recurso { get; set; }

        public Matrices.RecursoComponente Componente { get; set; }

        public decimal Cantidad { get; set; }

        public decimal PrecioUnitario { get; set; }

        public decimal PrecioMn { get; set; }

        public decimal PrecioMe { get; set; }

        public string NombreRecurso { get; set; }

        public string Unidad { get; set; }

        public string EvaluacionFormula { get; set; }
    }

    #endregion

}
