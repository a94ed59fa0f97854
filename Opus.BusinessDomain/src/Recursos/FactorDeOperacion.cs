/*
 * Operation factor data added to FactorDeCargoFijo: resource key and component, quantity, salary
 * and SalarioMn and SalarioMe values, a SalarioFijado flag, name and unit, with no behaviour of
 * its own.
 */
namespace Opus.BusinessDomain.Recursos
{
    #region Propiedades

    public class FactorDeOperacion : FactorDeCargoFijo
    {
        public int Oid { get; set; }

        public string Recurso { get; set; }

        public Matrices.RecursoComponente Componente { get; set; }

        public decimal Cantidad { get; set; }

        public decimal Salario { get; set; }

        public decimal SalarioMn { get; set; }

        public decimal SalarioMe { get; set; }

        public bool SalarioFijado { get; set; }

        public string NombreRecurso { get; set; }

        public string Unidad { get; set; }
    }

    #endregion
}
