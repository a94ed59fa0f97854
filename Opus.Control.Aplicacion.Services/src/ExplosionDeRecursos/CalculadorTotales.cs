/*
 * Computes cost subtotals, rounding and participation percentages in place over a list of analyzed
 * resources. CalcularTotales zeroes CostoSubtotal and fills CostoSubtotalParaAjustes for each
 * resource-type group. It then rounds according to the adjustment type and derives each item's
 * share of the total. ProcesarRecursosPorcentaje runs before and after the rounding step, so
 * percentage resources read their components' subtotals as they stand at each pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using JalreRex.Domain;
using Opus.Control.Aplicacion.Services.ExplosionDeRecursos.Interfaces;
using Opus.Control.Domain.ExplosionDeRecursos;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos
{
    public class CalculadorTotales<TRecurso> : ICalculadorDeTotales<TRecurso> where TRecurso : RecursoAnalizado
    {
        #region Public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalcularTotales(ref List<TRecurso> recursosAnalizados, List<TipoRecurso> recursosAdmitidos, TipoDeAjusteDeExplosion tipoAjusteDeExplosion)
        {
            // ReSharper disable once RedundantLambdaParameterType
            recursosAnalizados.ForEach((TRecurso r) => r.CostoSubtotal = 0);

            // Each group list holds the same object references as recursosAnalizados, so the
            // assignments below change the caller's items; each subtotal is the quantity for
            // adjustments times the unit cost.
            var recursos = recursosAnalizados.Where((TRecurso r) => r.TipoDeRecurso.IsIn((int)TipoRecursoEnumerado.ERecurso, (int)TipoRecursoEnumerado.EMaterial, (int)TipoRecursoEnumerado.EMatPetreo, (int)TipoRecursoEnumerado.EMatAsfaltico)).ToList();
            recursos.ForEach((TRecurso r) => r.CostoSubtotalParaAjustes = r.CantidadTotalParaAjustes * r.CostoUnitario);
            

            var labores = recursosAnalizados.Where(r => r.TipoDeRecurso == (int)TipoRecursoEnumerado.ELabor).ToList();
            labores.ForEach(l => l.CostoSubtotalParaAjustes = l.CantidadTotalParaAjustes * l.CostoUnitario);

            var recuperaciones = recursosAnalizados.Where(r => r.TipoDeRecurso == (int)TipoRecursoEnumerado.Erecuperaciones).ToList();
            recuperaciones.ForEach(r => r.CostoSubtotalParaAjustes = r.CantidadTotalParaAjustes * r.CostoUnitario);

            var equiposConstruccion = recursosAnalizados.Where(r => r.TipoDeRecurso.IsIn((int) TipoRecursoEnumerado.EEquipo, (int) TipoRecursoEnumerado.EEquipoMenor)).ToList();
            equiposConstruccion.ForEach(e => e.CostoSubtotalParaAjustes = e.CantidadTotalParaAjustes * e.CostoUnitario);
            // Equipment also gets a second subtotal, computed the same way from its
            // minor-explosion quantity.
            equiposConstruccion.ForEach(e => e.CostoSubtotalParaAjustesExplosionMenor = e.CantidadTotalParaAjustesExplosionMenor * e.CostoUnitario);          

            var equiposTransporte = recursosAnalizados.Where(r => r.TipoDeRecurso == (int)TipoRecursoEnumerado.Eflete).ToList();
            equiposTransporte.ForEach(e => e.CostoSubtotalParaAjustes = e.CantidadTotalParaAjustes * e.CostoUnitario);

            var subcontratos = recursosAnalizados.Where(r => r.TipoDeRecurso == (int)TipoRecursoEnumerado.ESubcontrato).ToList();
            subcontratos.ForEach(e => e.CostoSubtotalParaAjustes = e.CantidadTotalParaAjustes * e.CostoUnitario);

            ProcesarRecursosPorcentaje(recursosAnalizados);

            // With ManoObraEquipoOtros each item is rounded to 2 decimals on its own and no
            // residue is carried. Equipment, freight and subcontracts join the basic list so they
            // count in the participation shares, and recoveries are appended after the rounding
            // pass, unrounded.
            if (tipoAjusteDeExplosion == TipoDeAjusteDeExplosion.ManoObraEquipoOtros)
            {
                // Redondear para Mano de Obra
                labores.ForEach(l => l.CostoSubtotalParaAjustes = decimal.Round(l.CostoSubtotalParaAjustes.GetValueOrDefault(), 2));

                // Redondear para Equipo, sumandolos directamente a los Recursos pues no se descomponen
                recursos.AddRange(equiposTransporte);
                recursos.AddRange(subcontratos);
                recursos.AddRange(equiposConstruccion);
                recursos.ForEach(r => r.CostoSubtotalParaAjustes = decimal.Round(r.CostoSubtotalParaAjustes.GetValueOrDefault(), 2));

                // Se agregan las recuperaciones para se prorrateadas despues con los recuros.
                recursos.AddRange(recuperaciones);
            }
            else
            {
                // ReSharper disable once BuiltInTypeReferenceStyle
                Decimal montoTotal = 0.0m;
                // In this branch only the basic resource types are summed and then rounded.
                recursos.ForEach(r =>
                {
                    montoTotal += r.CostoSubtotalParaAjustes.GetValueOrDefault();
                    r.CostoSubtotalParaAjustes = decimal.Round(r.CostoSubtotalParaAjustes.GetValueOrDefault(), 2);
                });
                // montoTotal holds the unrounded subtotals and acumulado the rounded ones, so the
                // residue is what the rounding lost.
                var acumulado = recursos.Sum(r => r.CostoSubtotalParaAjustes.GetValueOrDefault());
                // decimal.Round uses banker's rounding by default: 1.005, 2.005 and 3.005 round to
                // 1.00, 2.00 and 3.00, so montoTotal is 6.015, acumulado is 6.00 and residuo is
                // Round(0.015, 2) = 0.02.
                var residuo = decimal.Round(montoTotal - acumulado, 2);
                // The residue goes to the item with the largest rounded subtotal, 3.00 in that
                // example, and is added to CostoSubtotal rather than CostoSubtotalParaAjustes;
                // with an empty list mayorRecurso is null and the residue is dropped.
                var mayorRecurso =
                    recursos.Where(r => r.TipoDeRecurso != (int) TipoRecursoEnumerado.Erecuperaciones)
                        .OrderByDescending(r => r.CostoSubtotalParaAjustes)
                        .FirstOrDefault();

                if (mayorRecurso != null)
                    mayorRecurso.CostoSubtotal += residuo;
            }

            // Shares are taken only over the list built above, so each is a part of that subset's
            // total, not of all of recursosAnalizados.
            CalcularPorcentajeParticipacion(recursos);
            ProcesarRecursosPorcentaje(recursosAnalizados);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalcularTotales(ref List<TRecurso> recursosAnalizados, TipoDeAjusteDeExplosion tipoAjusteDeExplosion)
        {
            // Passes an empty admitted-types list.
            CalcularTotales(ref recursosAnalizados, new List<TipoRecurso>(), tipoAjusteDeExplosion);
        }

        #endregion Public Methods

        #region Internal Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ProcesarRecursosPorcentaje(List<TRecurso> recursosAnalizados)
        {
            // Components are looked up by Id in the same list; ones absent from it add nothing,
            // and duplicate Ids make SingleOrDefault throw. Example: Cantidad 5 over components
            // with subtotals 200 and 300 gives 5 * 500 / 100 = 25.
            foreach (var recursoAnalizado in recursosAnalizados.Where(r => r.EsPorcentaje))
            {
                var montoTotal = 0.0m;

                foreach (var c in recursoAnalizado.Componentes)
                {
                    var rec = recursosAnalizados.SingleOrDefault(r => r.Id == c.IdComponenteRecurso);
                    if (rec == null)
                        continue;

                    montoTotal += rec.CostoSubtotal;
                }

                recursoAnalizado.CostoSubtotal = recursoAnalizado.Cantidad * montoTotal / 100;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		private static void CalcularPorcentajeParticipacion(List<TRecurso> recursosAnalizados)
		{
			// A zero total gives every item a share of 0 instead of dividing by zero; otherwise
			// subtotals 25 and 75 give shares of 25 and 75.
			var montoTotal = recursosAnalizados.Sum(r => r.CostoSubtotal);
			recursosAnalizados.
					ForEach(r => r.PorcentajeParticipacion = montoTotal == 0 ? 0m : (r.CostoSubtotal * 100) / montoTotal);
        }

        #endregion Internal Methods
    }
}
