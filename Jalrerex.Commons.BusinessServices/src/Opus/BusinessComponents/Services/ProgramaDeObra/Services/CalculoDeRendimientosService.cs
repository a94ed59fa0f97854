/*
 * Static decimal helpers: one multiplies a yield by a concept quantity, one multiplies a unit cost
 * by a yield, and one divides that yield-times-quantity product among executing units.
 */
namespace Opus.BusinessComponents.Services.ProgramaDeObra.Services
{
    public class CalculoDeRendimientosService
    {
        public static decimal CalculaCantidadUComponente(decimal calculoRendimiento, decimal cantidadConcepto)
        {
			return calculoRendimiento * cantidadConcepto;			
		}
		         
        public static decimal CalculaTotal(decimal costoU, decimal calculoRendimiento)
        {
			return costoU * calculoRendimiento;			
		}

        public static decimal CalculaUComponenteConEjecutoras(decimal calculoRendimiento, decimal cantidadConcepto, decimal cantidadUEjecutoras)
        {
            // A zero cantidadUEjecutoras makes this decimal division throw DivideByZeroException.
            return (calculoRendimiento * cantidadConcepto) / cantidadUEjecutoras;
        }
    }
}
