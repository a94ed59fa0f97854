/*
 * Moves each budget line item's price toward a target by changing resource quantities, and
 * collects one DatosDeAjusteCantidad per changed resource. First-level resources that pass
 * EstaEnTipos go to AjustarEnPrimerNivel. Every other resource is first tried at second level,
 * which rescales the quantities inside its own matrix. If that misses the target, up to ten rounds
 * through AjustarEnTercerNivel follow. Second-level changes are also stored in a session
 * accumulator, so a resource met again with the same key and quantity gets the same new quantity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;

namespace Opus.BusinessComponents.AjusteDePrecio
{
    public class AjustarPrecioPorCantidadService : AjustarPrecioService
    {
        public override bool Ejecutar(ParametrosAjuste parametrosAjuste)
        {
            IList<DatosDeAjusteCantidad> datosDeAjuste = new List<DatosDeAjusteCantidad>();

            TipoRecursoAjuste tipos = parametrosAjuste.TiposRecursoAjuste;
            TipoDeRenglon tipoDeRenglon = parametrosAjuste.TipoDeRenglon;
            bool marcaAjuste = parametrosAjuste.MarcarParaAjustar;

            foreach (RenglonDePresupuesto concepto in parametrosAjuste.Renglones)
            {
                decimal totalSinNoParticipantes = TotalNoParticipantes(concepto, tipos, tipoDeRenglon);
                foreach (RecursoComponente recursoPrimerNivel in concepto.MatrizDeRecurso.Recursos)
                {
                    if (EstaEnTipos(recursoPrimerNivel.Recurso.TipoRecurso, tipos, tipoDeRenglon, marcaAjuste))
                        AjustarEnPrimerNivel(datosDeAjuste, marcaAjuste, recursoPrimerNivel, totalSinNoParticipantes);
                    else
                    {
                        // The target is the line total times DescuentoDeseado, rounded to 4
                        // places. For example, PrecioTotal 1000 and DescuentoDeseado 0.9 give 900,
                        // and with 100 not participating the gap to cover is 800.
                        decimal deseadoSinNoParticipantes = Math.Round(concepto.PrecioTotal*parametrosAjuste.DescuentoDeseado,4);
                        decimal difDeUsuarioConNoAfectados = deseadoSinNoParticipantes - totalSinNoParticipantes;
                        decimal deseadoSinNoAfectadosConCambios;
                        decimal aumentoReal;
                        decimal cantidadOriginal = recursoPrimerNivel.Cantidad;

                        // A true result means the second-level rescale reached the target. In that
                        // case no third-level round runs and no row is added to datosDeAjuste for
                        // this resource.
                        if (AjustarEnSegundoNivel(parametrosAjuste, totalSinNoParticipantes,
                            recursoPrimerNivel,
                            deseadoSinNoParticipantes))
                            continue;

                        // Each round measures the real increase that AjustarEnTercerNivel produced
                        // and rescales the requested gap. It stops early when the increase is
                        // negative or equals the gap.
                        for (int i = 0; i < 10; i++)
                        {
                            deseadoSinNoAfectadosConCambios = totalSinNoParticipantes + (difDeUsuarioConNoAfectados / 2m);
                            aumentoReal = Math.Round(AjustarEnTercerNivel(ref datosDeAjuste,recursoPrimerNivel,
                                             totalSinNoParticipantes) - totalSinNoParticipantes,4);

                            if (aumentoReal < 0)
                                break;

                            if (difDeUsuarioConNoAfectados != aumentoReal)
                            {
                                decimal divisor = difDeUsuarioConNoAfectados - aumentoReal;
                                decimal dividendo = deseadoSinNoAfectadosConCambios - aumentoReal;
                                // Trace: a total of 100 and a gap of 50 give a half-way target of
                                // 125. A real increase of 20 then makes the next gap (125 − 20) /
                                // (50 − 20) · 50 = 175.
                                difDeUsuarioConNoAfectados = dividendo/
                                                               (divisor == 0
                                                                    ? .00000000000000001m
                                                                    : divisor)*
                                                               difDeUsuarioConNoAfectados;
                            }
                            else
                                break;
                        }
                        datosDeAjuste.Add(CreaDatosDeAjusteCantidad(recursoPrimerNivel, cantidadOriginal));
                    }
                }

                foreach (RecursoComponente recursoPrimerNivel in concepto.MatrizDeRecurso.Recursos)
                    if (!EstaEnTipos(recursoPrimerNivel.Recurso.TipoRecurso, tipos, tipoDeRenglon, marcaAjuste))
                        recursoPrimerNivel.Cantidad = 0;
            }
            parametrosAjuste.DatosDeAjuste = datosDeAjuste;
            return true;
        }

        /// <summary>
        /// Otro and MarcaTipo always take part, and PrecioUnitario takes part outside Unidad rows.
        /// Generador, UnidadSM, PrecioCompuesto, and PrecioUnitario in Unidad rows follow
        /// marcaAjuste. Every other type is left to AceptaTipoRecurso.
        /// </summary>
        protected bool EstaEnTipos(TipoDeRecurso tipoDeRecurso, TipoRecursoAjuste tiposRecursoAjuste, TipoDeRenglon tipoDeRenglon, bool marcaAjuste)
        {
            if (tipoDeRecurso == TipoDeRecurso.Otro || tipoDeRecurso == TipoDeRecurso.MarcaTipo || 
                (tipoDeRecurso == TipoDeRecurso.PrecioUnitario && tipoDeRenglon != TipoDeRenglon.Unidad))
                return true;
            if (tipoDeRecurso == TipoDeRecurso.Generador || tipoDeRecurso == TipoDeRecurso.UnidadSM ||
                tipoDeRecurso == TipoDeRecurso.PrecioCompuesto || tipoDeRecurso == TipoDeRecurso.PrecioUnitario)
                return marcaAjuste;
            return tiposRecursoAjuste.AceptaTipoRecurso(tipoDeRecurso);
        }

        private bool AjustarEnSegundoNivel(ParametrosAjuste parametrosAjuste, decimal totalSinNoParticipantes, RecursoComponente recursoPrimerNivel,
            decimal deseadoSinNoParticipantes)
        {
            // The accumulator comes from the session, so its DatosDeAjusteCantidad list outlives
            // this call and is shared across calls.
            IAcumuladorService acumulador = (IAcumuladorService)
                ServiceProvider.GetSessionObject("AcumuladorService");
            var datosAjuste = acumulador.InstanceOf<DatosDeAjusteCantidad>();
            var materialesGenerados = TotalMaterialesGeneradosEnBaseAFormula(recursoPrimerNivel.MatrizDeRecursos);
            TipoRecursoAjuste tipos = parametrosAjuste.TiposRecursoAjuste;
            decimal totalIns = ObtenerTotalDeInsumosMarcadosParaAjuste(recursoPrimerNivel.MatrizDeRecursos);
            // The spread base is the checked totals plus the formula-generated materials, to 5
            // places. When it rounds to zero at 2 places, 0.00001 is used so the factor division
            // cannot throw.
            decimal divisor = Math.Round(totalIns + materialesGenerados, 2) == 0m ? .00001m : Math.Round(totalIns + materialesGenerados,5);
            var dividendo = deseadoSinNoParticipantes - totalSinNoParticipantes;
            var factorCorrecion = dividendo / divisor;

            for (var j = 0; j < 10; j++)
            {
                // Each pass re-measures the non-participating total from the first child's matrix,
                // because quantities set in the previous pass change it.
                var totalSinAfectar =
                    TotalNoParticipantes(recursoPrimerNivel.MatrizDeRecursos.Recursos.First(), tipos,
                        TipoDeRenglon.Compuesto);
                dividendo = deseadoSinNoParticipantes - totalSinAfectar;
                factorCorrecion = dividendo / divisor;
                int k = 0;
                foreach (RecursoComponente recurso in recursoPrimerNivel.MatrizDeRecursos.Recursos)
                {
                    // k counts every child, skipped ones included, so the position test below uses
                    // the child's place in the matrix.
                    k++;
                    if (!EstaEnTipos(recurso.Recurso.TipoRecurso, tipos, TipoDeRenglon.Unidad, true))
                        continue;
                    // A child already adjusted with the same key and original quantity (compared
                    // at 5 places) reuses that new quantity.
                    var datosDeAjuste =
                        datosAjuste.FirstOrDefault(
                            d => d.Clave == recurso.Recurso.Clave && Math.Round(d.Cantidad, 5) == Math.Round(recurso.Cantidad,5));
                    if (datosDeAjuste != null)
                    {
                        recurso.Cantidad = Math.Round(datosDeAjuste.CantidadNueva, 5);
                        continue;
                    }

                    Opus.BusinessDomain.Busquedas.OptObjetoSearchResult recursoOriginal;
                    if (parametrosAjuste.RecursosOriginales.TryGetValue(recurso.Clave, out recursoOriginal))
                    {
                        var cantidadOriginal = recursoOriginal.CantidadOriginal;
                        // Children before the last two get original + factor. The last two also
                        // get the formula-generated materials, less divisor minus the rounded
                        // base; that difference is zero while divisor still equals the base. With
                        // 4 children, k = 1 and 2 take the first branch.
                        recurso.Cantidad = k <= recursoPrimerNivel.MatrizDeRecursos.Recursos.Count - 2
                            ? Math.Round(cantidadOriginal + factorCorrecion, 5)
                            : Math.Round(cantidadOriginal + (factorCorrecion - (divisor - Math.Round(totalIns + materialesGenerados,5)) +
                                 materialesGenerados),5);
                        datosAjuste.Add(new DatosDeAjusteCantidad { Clave = recurso.Clave, Cantidad = cantidadOriginal, CantidadNueva = recurso.Cantidad });
                    }
                    // A quantity at or below zero ends with false. Quantities already changed and
                    // accumulator entries already added stay as they are.
                    if (recurso.Cantidad <= 0)
                        return false;
                }
                var totalConcepto = recursoPrimerNivel.MatrizDeRecursos.Total;
                // The loop ends when the matrix total matches the target at 2 places. Otherwise
                // the next pass divides by the first child's non-participating total, rounded to 2
                // places, or by 0.00001 when that is zero.
                if (Math.Round(totalConcepto, 2) != Math.Round(deseadoSinNoParticipantes, 2))
                {
                    divisor = Math.Round(TotalNoParticipantes(recursoPrimerNivel.MatrizDeRecursos.Recursos.First(), tipos,
                        TipoDeRenglon.Compuesto), 2);
                    if (divisor == 0m)
                        divisor = .00001m;
                }
                else
                    break;
            }
            // Success is judged at whole units, which is looser than the 2-place test in the loop.
            return
                Math.Round(
                    TotalNoParticipantes(recursoPrimerNivel.MatrizDeRecursos.Recursos.First(), tipos, TipoDeRenglon.Compuesto),
                    0) ==
                Math.Round(deseadoSinNoParticipantes, 0);
        }

        private DatosDeAjusteCantidad CreaDatosDeAjusteCantidad(RecursoComponente recurso, decimal cantidadOriginal)
        {
            return new DatosDeAjusteCantidad()
            {
                Clave = recurso.Recurso.Clave,
                Descripcion = recurso.Recurso.Descripcion,
                Cantidad = cantidadOriginal,
                Unidad = recurso.Recurso.UnidadMedida,
                CantidadNueva = recurso.Cantidad
            };

        }

        private decimal ObtenerTotalDeInsumosMarcadosParaAjuste(MatrizDeRecursos matriz)
        {
            return matriz.Recursos.Where(r => r.Checked).Select(r => r.Total).Sum();
        }

        /// <summary>
        /// A resource counts as non-participating in either of two cases. One is when it is
        /// unchecked and tiposValidos' acceptance of its type equals its EsTipoRecursoAAjustar
        /// flag. The other is when EstaEnTipos rejects it with marcaAjuste false, which always
        /// happens for Generador, UnidadSM and PrecioCompuesto.
        /// </summary>
        private decimal TotalNoParticipantes(RenglonDePresupuesto concepto, TipoRecursoAjuste tiposValidos,
            TipoDeRenglon tipoDeRenglon)
        {
            return
                concepto.MatrizDeRecurso.Recursos.Where(
                    p =>
                        (tiposValidos.AceptaTipoRecurso(p.Recurso.TipoRecurso) == p.EsTipoRecursoAAjustar &&
                         !p.Checked) ||
                        !EstaEnTipos(p.Recurso.TipoRecurso, tiposValidos, tipoDeRenglon, false)).Select(p2 => p2.Total).
                    Sum();
        }

        /// <summary>
        /// This applies the same filter to a component's own matrix; &amp;&amp; binds tighter than
        /// ||, so the grouping matches the overload above.
        /// </summary>
        private decimal TotalNoParticipantes(RecursoComponente renglon, TipoRecursoAjuste tiposValidos,
            TipoDeRenglon tipoDeRenglon)
        {
            return
                renglon.MatrizDeRecursos.Recursos.Where(
                    p =>
                        tiposValidos.AceptaTipoRecurso(p.Recurso.TipoRecurso) == p.EsTipoRecursoAAjustar &&
                        !p.Checked || !EstaEnTipos(p.Recurso.TipoRecurso, tiposValidos, tipoDeRenglon, false)).
                    Select(p2 => p2.Total).Sum();
        }

        /// <summary>
        /// These totals feed the spread base and the last two children's quantities.
        /// </summary>
        private decimal TotalMaterialesGeneradosEnBaseAFormula(MatrizDeRecursos matriz)
        {
            decimal total =
                matriz.Recursos.Where(
                    p =>
                        (p.Recurso.TipoRecurso == TipoDeRecurso.Material ||
                         p.Recurso.TipoRecurso == TipoDeRecurso.Traspaleo) && p.GeneradoPorFormula).Select(r => r.Total).
                    Sum();
            return total;
        }
    }
}
