using System;

namespace Opus.BusinessComponents.Services
{
    public class CalculoDeRendimientosService
    {
        /// <summary>
        /// Quantity per concept: yield times concept quantity, e.g. 0.25 × 40 = 10. The Convert
        /// call leaves the decimal value as it is.
        /// </summary>
        public static decimal CalculaCantidadUComponente(decimal calculoRendimiento, decimal cantidadConcepto)
        {
            return Convert.ToDecimal(calculoRendimiento) * cantidadConcepto;
        }

        /// <summary>
        /// Total cost of the component: unit cost times yield, e.g. 120 × 0.25 = 30.
        /// </summary>
        public static decimal CalculaTotal(decimal costoU, decimal calculoRendimiento)
        {
            return costoU * calculoRendimiento;
        }

        /// <summary>
        /// Toma en cuenta el valor de los rendimientos de mano de obra que son ejecutados por otros insumos de mano de obra u otro componente
        /// con algún rendimiento de mano de obra.
        /// </summary>
        public static decimal CalculaUComponenteConEjecutoras(decimal calculoRendimiento, decimal cantidadConcepto,
            decimal cantidadUEjecutoras)
        {
            // The yield is also multiplied by the quantity of executing resources, e.g. 0.25 × 40
            // × 2 = 20.
            return calculoRendimiento*cantidadConcepto*cantidadUEjecutoras;
        }
    }
}
