/*
 * Static helpers derive yield figures for a ComponenteRecurso, store them back on the component
 * and return them. Rendimiento and UnoRendimiento are kept as reciprocals, so each can be filled
 * from the other or from the factors. The total methods then divide UnoRendimiento times a
 * quantity by the executing units. ComponenteRecursoValido computes nothing and only checks for
 * null links.
 */
namespace Opus.Control.Domain.PlanDeEjecucion.Servicios
{
    using Opus.Control.Domain.Recursos;
    using System.Runtime.CompilerServices;

    public static class CalculoRendimientos
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal CalcularRendimientoTotal(ComponenteRecurso componente)
        {
            // The zero divisor is replaced by 1 and saved on the component before any early
            // return, so the division below cannot throw.
            if (componente.UEjecutoras == 0M)
            {
                componente.UEjecutoras = 1M;
            }
            // If either factor is zero, the total is stored as zero.
            if ((componente.UnoRendimiento * componente.Cantidad) == 0M)
            {
                componente.TotalRendimiento = 0M;
                return 0M;
            }
            // Example: UnoRendimiento 0.5, Cantidad 8 and UEjecutoras 2 give (0.5 × 8) / 2 = 2.
            decimal totalRendimiento = (componente.UnoRendimiento * componente.Cantidad) / componente.UEjecutoras;
            componente.TotalRendimiento = totalRendimiento;
            return totalRendimiento;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal CalcularRendimientoTotalTarea(ComponenteRecurso componente, Tarea tarea)
        {
            if (componente.UEjecutoras == 0M)
            {
                componente.UEjecutoras = 1M;
            }
            if ((componente.UnoRendimiento * componente.Cantidad) == 0M)
            {
                componente.TotalRendimiento = 0M;
                return 0M;
            }
            // The task's quantity is the multiplier here. Example: 0.25 × 12 / 3 = 1.
            decimal totalRendimiento = (componente.UnoRendimiento * tarea.Cantidad) / componente.UEjecutoras;
            componente.TotalRendimiento = totalRendimiento;
            return totalRendimiento;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal CalculaRendimiento(ComponenteRecurso componente)
        {
            decimal rendimiento = 0M;
            // A zero UnoRendimiento leaves the yield at 0. For example, 0.25 gives 4.
            if (componente.UnoRendimiento != 0M)
            {
                rendimiento = 1M / componente.UnoRendimiento;
            }
            componente.Rendimiento = rendimiento;
            return rendimiento;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal CalculaUnoRendimiento(ComponenteRecurso componente)
        {
            decimal unoRendimiento = 0M;
            if ((componente.Rendimiento == 0M) && (componente.Cantidad == 0M))
            {
                componente.UnoRendimiento = 0M;
                return 0M;
            }
            // With no yield stored, one is derived from the quantity. Cantidad 4 gives Rendimiento
            // 0.25, then UnoRendimiento 4.
            if ((componente.Rendimiento == 0M) && (componente.Cantidad != 0M))
            {
                componente.Rendimiento = 1M / componente.Cantidad;
            }
            if (componente.Rendimiento != 0M)
            {
                unoRendimiento = 1M / componente.Rendimiento;
            }
            componente.UnoRendimiento = unoRendimiento;
            return unoRendimiento;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal CalculaTotalFactores(ComponenteRecurso componente)
        {
            // Example: 2 × 0.5 × 1.5 = 1.5, so UnoRendimiento becomes about 0.6667. A zero product
            // leaves UnoRendimiento unchanged.
            decimal rendimiento = (componente.FactorRendimientoBase * componente.FactorRendimiento1) * componente.FactorRendimiento2;
            componente.Rendimiento = rendimiento;
            if (rendimiento != 0M)
            {
                componente.UnoRendimiento = 1M / componente.Rendimiento;
            }
            return rendimiento;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ComponenteRecursoValido(ComponenteRecurso componente)
        {
            // Testing the component first keeps EntidadPadre from being read on null.
            if ((componente == null) || (componente.EntidadPadre == null))
            {
                return false;
            }
            if (componente.Recurso == null)
            {
                return false;
            }
            return true;
        }
    }
}
