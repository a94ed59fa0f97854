namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services
{
    /// <summary>
    /// Servicio de Calculos de Rendimiento
    /// </summary>
    public class CalculoDeRendimientosService
    {
        /// <summary>
        /// Método que hace el cálculo de rendimiento.
        /// </summary>
        /// <returns>decimal</returns>
        public static decimal CalculaCantidadUComponente(decimal calculoRendimiento, decimal cantidadConcepto)
        {
            // Yield times concept quantity. For example, 0.2 × 50 = 10.
            return calculoRendimiento * cantidadConcepto;
        }

        /// <summary>
        /// Método que hace el cálculo de rendimiento.
        /// </summary>
        /// <returns>decimal</returns>
        public static decimal CalculaTotal(decimal costoU, decimal calculoRendimiento)
        {
            return costoU * calculoRendimiento;
        }

        /// <summary>
        /// Método que hace el cálculo de rendimiento, considerando las uejecutoras.
        /// </summary>
        /// <returns>decimal</returns>
        public static decimal CalculaUComponenteConEjecutoras(decimal calculoRendimiento, decimal cantidadConcepto, decimal cantidadUEjecutoras)
        {
            // The component quantity is split among the executing units. For example, 10 / 2 = 5.
            // A unit count of zero throws DivideByZeroException.
            return CalculaCantidadUComponente(calculoRendimiento, cantidadConcepto) / cantidadUEjecutoras;
        }
    }
}
