/*
 * Bundles three calculation flags, fixed at construction, with an optional
 * RenglonDePresupuestoRegistry and three settable extras. The second constructor chains to the
 * first, so the flags are assigned before Repository is. With the first constructor, Repository
 * stays null.
 */
namespace Opus.BusinessDomain.Presupuesto
{
    public class RenglonDePresupuestoOpcionesCalculo
    {
        public RenglonDePresupuestoOpcionesCalculo(bool recalcularConcepto, bool calcularPrecioAgrupador, bool cantidadesEnAgrupadores)
        {
            RecalcularConcepto = recalcularConcepto;
            CalcularPrecioAgrupador = calcularPrecioAgrupador;
            CantidadesEnAgrupadores = cantidadesEnAgrupadores;
        }


        public RenglonDePresupuestoOpcionesCalculo(
            bool recalcularConcepto, 
            bool calcularPrecioAgrupador, 
            bool cantidadesEnAgrupadores,
            Repositories.RenglonDePresupuestoRegistry repository) : this(recalcularConcepto, calcularPrecioAgrupador, cantidadesEnAgrupadores)
        {
            Repository = repository;
        }

        public bool RecalcularConcepto { get; private set; }
        public bool CalcularPrecioAgrupador { get; private set; }
        public bool CantidadesEnAgrupadores { get; private set; }
        public Repositories.RenglonDePresupuestoRegistry Repository { get; private set; }
        /// <summary>
        /// Unlike the flags and Repository, these three can be set after construction, and they are
        /// null until assigned.
        /// </summary>
        public Recursos.RecalculoInfo RecalculoInfo { get; set; }
        public Sobrecostos.ICalculoSobrecostosService CalculadoraDeSobrecostos { get; set; }
        public string ProjectSessionId { get; set; }
    }
}
