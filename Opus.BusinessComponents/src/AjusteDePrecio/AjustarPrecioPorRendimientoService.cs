/*
 * Scales resource yields so each budget line item's cost moves by DescuentoDeseado. For each line
 * item, C is the total of resources flagged for adjustment whose type is in the yield list, and f
 * = DescuentoDeseado / C. Each resource passing EstaEnTipos then has its yield multiplied by (C −
 * T·f) / C, where T is that resource's own total. A DatosDeAjusteRendimiento row is recorded for
 * every change. All the rows end up in ParametrosAjuste.DatosAjusteRendimiento.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Windows.ProjectSession;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;



namespace Opus.BusinessComponents.AjusteDePrecio
{
    public class AjustarPrecioPorRendimientoService : AjustarPrecioService
    {
        /// <summary>
        /// Only these five types count toward C and toward the resource named in each result row.
        /// </summary>
        readonly List<TipoDeRecurso> recursosConRendimiento = new List<TipoDeRecurso>
                        { TipoDeRecurso.Material, TipoDeRecurso.Herramienta, TipoDeRecurso.ManoDeObra, TipoDeRecurso.Maquinaria, TipoDeRecurso.Traspaleo};

        public override bool Ejecutar(ParametrosAjuste parametrosAjuste)
        {
            TipoRecursoAjuste tipos = parametrosAjuste.TiposRecursoAjuste;
            TipoDeRenglon tipoDeRenglon = parametrosAjuste.TipoDeRenglon;
            bool marcaAjuste = parametrosAjuste.MarcarParaAjustar;

            List<DatosDeAjusteRendimiento> datosDeAjusteRendimiento = new List<DatosDeAjusteRendimiento>();

            foreach (RenglonDePresupuesto renglonDePresupuesto in parametrosAjuste.Renglones)
            {
                decimal costoTotalValidos =
                    renglonDePresupuesto.MatrizDeRecurso.Recursos.Where(
                        p1 => p1.EsTipoRecursoAAjustar && recursosConRendimiento.Contains(p1.Recurso.TipoRecurso)).
                        Select(p2 => p2.Total).Sum();

                // Dividing by 1 when nothing qualifies avoids a division by zero. A line item whose
                // qualifying cost is zero is skipped, as the yield expression below divides by it.
                decimal factorCorrecion =
                    parametrosAjuste.DescuentoDeseado / (costoTotalValidos == 0 ? 1 : costoTotalValidos);
                if (costoTotalValidos == 0)
                    continue;

                List<RecursoComponente> recursosTipoRecurso =
                    renglonDePresupuesto.MatrizDeRecurso.Recursos.Where(
                        r1 => r1.EsTipoRecursoAAjustar && recursosConRendimiento.Contains(r1.Recurso.TipoRecurso)).
                        ToList();
                foreach (RecursoComponente tipoRecurso in
                    renglonDePresupuesto.MatrizDeRecurso.Recursos)
                {
                    if (!EstaEnTipos(tipoRecurso.Recurso.TipoRecurso, tipos, tipoDeRenglon, marcaAjuste))
                        continue;
                    // The break means the inner loop runs once; each participating resource
                    // uses its own total.
                    foreach (RecursoComponente recurso in recursosTipoRecurso)
                    {
                        // The row is built from the same expression as the assignment below, so it
                        // records the new yield, not the old one.
                        datosDeAjusteRendimiento.Add(CreaDatosDeAjusteRendimiento(renglonDePresupuesto,(((costoTotalValidos - (tipoRecurso.Total * factorCorrecion)) / costoTotalValidos) * tipoRecurso.Rendimiento)));
                        // New yield = ((C − T·f) / C) · R.
                        // Example: C=100, T=50, f=0.1, R=2 gives ((100 − 5) / 100)·2 = 1.9.
                        tipoRecurso.Rendimiento = (((costoTotalValidos - (tipoRecurso.Total * factorCorrecion)) / costoTotalValidos) * tipoRecurso.Rendimiento);
                        break;
                    }
                }
            }
            parametrosAjuste.DatosAjusteRendimiento = datosDeAjusteRendimiento;
            return true;
        }

        /// <summary>
        /// Proceso is the key of the first qualifying resource, which exists because the caller
        /// skips items whose qualifying total is zero. TotalPartida recomputes that total at call
        /// time, so it reflects the item's current totals.
        /// </summary>
        private DatosDeAjusteRendimiento CreaDatosDeAjusteRendimiento(RenglonDePresupuesto renglonDePresupuesto, decimal nuevoRendimiento)
        {
            decimal decimalRendimiento = Convert.ToDecimal(nuevoRendimiento);
            DatosDeAjusteRendimiento datosDeAjusteR;
            datosDeAjusteR = new DatosDeAjusteRendimiento()
            {
                Proceso = renglonDePresupuesto.MatrizDeRecurso.Recursos.First(p1 => p1.EsTipoRecursoAAjustar && recursosConRendimiento.Contains(p1.Recurso.TipoRecurso)).Recurso.Clave,
                Presupuesto = "Partida: " + renglonDePresupuesto.Clave,
                TotalPartida = renglonDePresupuesto.MatrizDeRecurso.Recursos.Where(p1 => p1.EsTipoRecursoAAjustar &&
                                                                                   recursosConRendimiento.Contains(p1.Recurso.TipoRecurso)).Select(p2 => p2.Total).Sum(),
                RendimientoDisponible = decimalRendimiento,
                Checked = true
            };
            return datosDeAjusteR;
        }
    }
}
