/*
 * Opens the sample budget project through ObraDemo.Open and reads it back through the program's
 * repositories and services. The tests check the sheet total and row tree, estimate volumes,
 * report groupings, the category explosion and the saving of day quantities. Repositories are
 * either resolved from the global container with a projectSessionId argument or built directly
 * with the session id. The estimate test opens a data session around its reads. The last test
 * writes to the database and restores the original day quantity in a finally block, so later runs
 * find the same sample.
 */
using System.Linq;
using Castle.MicroKernel;
using Jalrerex.Container;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessComponents.Services;
using Opus.BusinessComponents.Services.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Repositories;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A budget project's data read through the program's own data session.
    /// </summary>
    public class DataTests
    {
        [Fact]
        public void TheSampleProjectOpensAndItsBudgetIsReadBackFromTheDatabase()
        {
            var context = ObraDemo.Open();
            // Windsor passes the named argument projectSessionId to each component's constructor,
            // binding both repositories to the sample's session.
            var arguments = new Arguments { { "projectSessionId", context.ProjectSessionId } };
            var hojas = (NHHojaDePresupuestoRepository)IocContainer.Instance.GetContainer().Resolve<IHojaDePresupuestoRepository>(arguments);
            var proyecto = (NHProyectoPropuestaRepository)IocContainer.Instance.GetContainer().Resolve<IProyectoPropuestaRepository>(arguments);

            var hoja = hojas.ObtenerHojaDePresupuesto();
            // Keyed by Oid so that a row's parent can be looked up through RenglonPadreOid below.
            var arbol = hojas.ObtenerRenglonesDePresupuestoVista(hoja).ToDictionary(r => r.Oid);

            Assert.Equal(48070m, hojas.ObtenerTotalDePresupuesto());
            Assert.Equal("IVA", proyecto.ObtenerNombreDeImpuesto());
            // With the root left out and the rows ordered by Indice, the row keys come out in tree
            // order.
            Assert.Equal(new[] { "A", "A-01", "A-02", "B", "B-01" },
                arbol.Values.Where(r => r.Tipo != TipoDeRenglonPresupuesto.Raiz).OrderBy(r => r.Indice).Select(r => r.ClaveDeRenglon));
            // Concept C-01's parent row is grouping A.
            Assert.Equal("A", arbol[arbol.Values.Single(r => r.Clave == "C-01").RenglonPadreOid].ClaveDeRenglon);
            Assert.Equal(30360m, arbol.Values.Single(r => r.ClaveDeRenglon == "B").Total);
        }

        [Fact]
        public void AnEstimatesGroupingRowsTakeTheContractedAndPreviouslyEstimatedAmountsOfTheirConcepts()
        {
            var context = ObraDemo.Open();
            // The estimate repository and service read inside this open session, which is disposed
            // at the end of the block.
            using (context.WorkSpaceDataSession.OpenSession())
            {
                var estimacion = new NHEstimacionesRepository(context.ProjectSessionId).GetBusinessObject(2);
                var renglones = new EstimacionesService(context.ProjectSessionId).ObtenerVolumenesEstimacion(null, estimacion);

                // E-02: A had 11,385.00 estimated before it and 6,325.00 in it, all it holds; B 16,698.00 of 30,360.00.
                var a = renglones.Single(r => r.ClaveDeConcepto == "A");
                // 11,385 + 6,325 = 17,710, the whole contracted amount, so nothing is left to
                // execute.
                Assert.Equal(new[] { 17710m, 11385m, 6325m, 0m }, new[] { a.ImporteTotalContratado, a.ImporteAcumuladoAnterior, a.ImporteEstimacion, a.ImportePorEjecutar });
                // 30,360 - 16,698 = 13,662 is still to execute in B.
                Assert.Equal(13662m, renglones.Single(r => r.ClaveDeConcepto == "B").ImportePorEjecutar);
            }
        }

        // Grouping 1.1 sums its own line only, not that of its sibling 1.10.
        [Fact]
        public void AGroupingsReportRowSumsItsOwnLinesAndNotThoseOfASiblingSharingItsNumbersStart()
        {
            var context = ObraDemo.Open();
            // Each row has quantity 1 and an equal direct cost and direct charge, so a grouping's
            // sum is simply its children's charges.
            RenglonDePresupuesto Renglon(TipoDeRenglonPresupuesto tipo, int nivel, string wbs, decimal cargo) =>
                new RenglonDePresupuesto { Tipo = tipo, Nivel = nivel, WBS = wbs, Cantidad = 1m, CostoDirecto = cargo, CargoDirecto = cargo };
            var renglones = new[]
            {
                Renglon(TipoDeRenglonPresupuesto.Agrupador, 1, "1.1", 0m), Renglon(TipoDeRenglonPresupuesto.PrecioUnitario, 2, "1.1.1", 100m),
                Renglon(TipoDeRenglonPresupuesto.Agrupador, 1, "1.10", 0m), Renglon(TipoDeRenglonPresupuesto.PrecioUnitario, 2, "1.10.1", 50m),
            };

            // Level 1 selects the groupings; the assertion reads them in input order.
            var agrupadores = ReportesPresupuestoService.ObtenAgrupadoresParaReporte(context.ProjectSessionId, renglones, 1).agrupadores;

            // Grouping 1.1 gets 100 alone; also counting 1.10's line by its shared start would
            // have given 150.
            Assert.Equal(new decimal?[] { 100m, 50m }, agrupadores.Select(a => a.CargoDirecto));
        }

        // MO-01 stands in C-03, C-01 and C-02 for 50, 100 and 250: its category explosion line sums all three.
        [Fact]
        public void TheCategoryExplosionSumsEveryLineOfAResourceUnderTheGroupings()
        {
            var context = ObraDemo.Open();
            // Collects the Oid of every grouping row in the budget.
            var agrupadores = new NHHojaDePresupuestoRepository(context.ProjectSessionId).ObtenerRenglonesDePresupuesto()
                .Where(r => r.Tipo == TipoDeRenglonPresupuesto.Agrupador).Select(r => r.Oid).ToList();

            var explosion = new ServicioExplosionPorPresupuesto(context.ProjectSessionId, new ParametrosDeExplosionArgs(NivelDeExplosion.RecursosBasicos)).ExplotarPresupuestoPorCategorias(agrupadores);

            var manoDeObra = explosion.Single(d => d.InsumoRef.Clave == "MO-01");
            // 50 + 100 + 250 = 400 across the three concepts that use MO-01.
            Assert.Equal(400m, manoDeObra.MontoMO);
            Assert.Equal(3, manoDeObra.RecursosExplotados.Count);
        }

        // The works programme changes a row's day quantities in place; saving the row writes them.
        [Fact]
        public void ADayQuantityChangedInPlaceIsSavedWithItsRow()
        {
            var context = ObraDemo.Open();
            var hojas = new NHHojaDePresupuestoRepository(context.ProjectSessionId);
            // Takes the first row that has any day quantities.
            var renglon = hojas.ObtenerRenglonesDePresupuesto().First(r => r.CantidadesPorDia != null && r.CantidadesPorDia.Count > 0);
            var dia = renglon.CantidadesPorDia.Keys.First();
            var cantidad = renglon.CantidadesPorDia[dia];
            // The value is changed inside the row's own dictionary, not by assigning a new
            // dictionary.
            renglon.CantidadesPorDia[dia] = cantidad + 1;
            try
            {
                hojas.GuardarRenglon(renglon, true);
                // A new repository reads the row by Oid to check the stored value.
                Assert.Equal(cantidad + 1, new NHHojaDePresupuestoRepository(context.ProjectSessionId).ObtenerRenglonDePresupuestoPorId(renglon.Oid).CantidadesPorDia[dia]);
            }
            finally
            {
                // The original quantity is written back even when the assertion fails.
                renglon.CantidadesPorDia[dia] = cantidad;
                hojas.GuardarRenglon(renglon, true);
            }
        }
    }
}
