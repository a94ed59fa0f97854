/*
 * Builds budget resources, concepts and sheets in memory and works them through the program's own
 * domain classes and services. The tests cover overheads, input explosion, analysis row order,
 * concept replacement, an equipment view, escalation relatives, overhead evaluation and rounded
 * arithmetic. The constructor runs before each test: it installs a Windsor container as the global
 * IocContainer, initialises default decimals and builds the shared RecalculoInfo. Material and
 * Concepto then build resources of the shared project with that info. Hoja places concepts under
 * one grouping row, and CalcularTotal totals the sheet with the same info.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Jalrerex.Container;
using JalreRex.Commons.Services;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessComponents.Services;
using Opus.BusinessComponents.Services.ExplosionDeInsumos;
using Opus.BusinessDomain.CatalogoUniversal;
using Opus.BusinessDomain.Escalatorias;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Repositories;
using Opus.BusinessDomain.Services;
using Opus.BusinessDomain.Vistas;
using Opus.ExpressionVariables.Variables.Numerics;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A budget sheet totalled as the program totals it, and the arithmetic the totals are computed with.
    /// </summary>
    public class BudgetTests
    {
        /// <summary>The project of the session: the NHibernate repository reads none without a database.</summary>
        private class ProyectoEnMemoria : NHProyectoPropuestaRepository, IProyectoPropuestaRepository
        {
            private readonly ProyectoPropuesta proyecto;
            /// <summary>
            /// The base repository is given null; the method below answers from the held project
            /// instead of reading a database.
            /// </summary>
            public ProyectoEnMemoria(ProyectoPropuesta proyecto) : base(null) { this.proyecto = proyecto; }
            /// <summary>
            /// Because the class restates IProyectoPropuestaRepository, calls made through that
            /// interface map to this hiding method rather than the base one. A call through an
            /// NHProyectoPropuestaRepository reference would still reach the base method.
            /// </summary>
            public new ProyectoPropuesta ObtenerProyectoPropuesta() => proyecto;
        }

        /// <summary>A destination catalogue that holds the given equivalent of the copied resource and every component as it is.</summary>
        private class CatalogoDestino : NHRecursoDesglosableRepository, IRecursoRepository
        {
            private readonly Recurso origen, equivalente;
            public CatalogoDestino(Recurso origen, Recurso equivalente) : base(null) { this.origen = origen; this.equivalente = equivalente; }
            /// <summary>
            /// Only the source resource is swapped for its equivalent; any other resource maps to
            /// itself, so components keep their identity in the destination. As with the project
            /// class, restating IRecursoRepository routes interface calls here.
            /// </summary>
            public new Recurso ObtenerRecursoEquivalente(Recurso recurso) => recurso == origen ? equivalente : recurso;
        }

        /// <summary>
        /// Every resource these tests create belongs to this one project, and the in-memory
        /// repository registered in the constructor returns this same instance.
        /// </summary>
        private readonly ProyectoPropuesta proyecto = new ProyectoPropuestaFactory().CrearProyectoPropuestaBasica();
        private readonly RecalculoInfo info;

        /// <summary>The overhead service registered as App.config registers it; pesos, and dollars at 20.</summary>
        public BudgetTests()
        {
            // The container is installed globally before anything resolves a service. The overhead
            // service is registered transient under a name, so each resolve yields a new instance.
            var container = new WindsorContainer();
            container.Register(
                Component.For<ISimpleExpressionEvaluator>().ImplementedBy<SimpleExpressionEvaluator>(),
                Component.For<IProyectoPropuestaRepository>().Instance(new ProyectoEnMemoria(proyecto)),
                Component.For<ICalculoSobrecostosService>().ImplementedBy<CalculoSobrecostosService>().Named("calculoSobrecostosService").LifestyleTransient());
            IocContainer.Instance.SetContainer(container);
            // Default decimals must be initialised before GetDecInfo is read on the next lines.
            DecimalesInfoSingleton.InitializeDefaultDecInfo();
            var peso = new Moneda("MXN") { Nombre = "pesos", TipoDeCambio = 1m };
            // The arguments are the default decimal info, pesos twice at rate 1, and dollars at
            // 20. With these values 10 USD counts as 10 x 20 = 200 in the totals the tests check.
            info = new RecalculoInfo(DecimalesInfoSingleton.GetDecInfo(string.Empty), peso, peso, new Moneda("USD") { Nombre = "dolares", TipoDeCambio = 20m });
        }

        /// <summary>
        /// Creates a material of the shared project and sets a national and a foreign base cost,
        /// each through the shared info.
        /// </summary>
        private Recurso Material(decimal costoMn, decimal costoMe)
        {
            var material = new RecursoFactory().CrearRecurso(TipoDeRecurso.Material, proyecto);
            material.EstablecerCostoBaseMonedaNacional(costoMn, info);
            material.EstablecerCostoBaseMonedaExtranjera(costoMe, info);
            return material;
        }

        /// <summary>
        /// Each component is inserted at its own index, so the matrix keeps the argument order. Its
        /// quantity is set as an expression string, such as "0.5".
        /// </summary>
        private RecursoConcepto Concepto(params (Recurso recurso, string cantidad)[] componentes)
        {
            var concepto = (RecursoConcepto) new RecursoFactory().CrearRecurso(TipoDeRecurso.Concepto, proyecto);
            for (int i = 0; i < componentes.Length; i++)
            {
                concepto.Matriz.InsertarComponente(componentes[i].recurso, i).ExpresionCantidad = componentes[i].cantidad;
            }
            // Recalculating once after every component is in gives the concept a cost that covers
            // all of them.
            concepto.RecalculaCostos(info);
            return concepto;
        }

        /// <summary>A sheet of one group holding a unit-price row per concept.</summary>
        private static HojaDePresupuesto Hoja(params (string cantidad, RecursoConcepto concepto)[] conceptos)
        {
            var hoja = new HojaDePresupuesto();
            // The root row must exist before the grouping row can name it as its parent.
            hoja.AgregarRenglonRaiz();
            var partida = hoja.CreaNuevoRenglon(TipoDeRenglonPresupuesto.Agrupador);
            partida.RenglonPadre = hoja.RenglonRaiz;
            // Rows are added in the order root, grouping, concepts; the tests read Renglones[1] as
            // this grouping and the last entry as the final concept row.
            hoja.Renglones.Add(partida);
            foreach (var (cantidad, concepto) in conceptos)
            {
                var renglon = hoja.CreaNuevoRenglon(TipoDeRenglonPresupuesto.PrecioUnitario);
                renglon.RenglonPadre = partida;
                renglon.Nivel = 1;
                renglon.AsignarMatriz(concepto);
                // The quantity is an expression string, for example "10", which sheet totals
                // multiply by the concept's unit price.
                renglon.EstablecerExpresionCantidad(cantidad);
                hoja.Renglones.Add(renglon);
            }
            return hoja;
        }

        private void CalcularTotal(HojaDePresupuesto hoja)
        {
            // The session id "presupuesto" is the same one the explosion service in the second
            // test is given.
            hoja.CalcularTotal(new RenglonDePresupuestoOpcionesCalculo(true, true, false) { RecalculoInfo = info, ProjectSessionId = "presupuesto" });
        }

        [Fact]
        public void SheetTotalAddsTheDefaultFootersOverheadsToEachRowsDirectCost()
        {
            // One row of quantity 2 holding a concept of one 200-peso material and one 10-dollar
            // material, each taken once.
            var hoja = Hoja(("2", Concepto((Material(200m, 0m), "1"), (Material(0m, 10m), "1"))));
            // The sheet comes with default overheads, one of them named IO. Its national and
            // foreign values of 10 and 5 give the percentages traced below.
            var indirectosDeOficina = hoja.Sobrecostos.Single(s => s.Nombre == "IO");
            indirectosDeOficina.ValorMn = 10m;
            indirectosDeOficina.ValorMe = 5m;

            CalcularTotal(hoja);

            // Direct cost 200 MXN + 10 USD x 20 = 400; IO = 10% of 200 + 5% of 10 USD = 20 + 0.50 x 20 = 30,
            // the only charge with a percentage, so TOTAL = IO and the unit price is 430.
            var renglon = hoja.Renglones.Last();
            Assert.Equal(30m, renglon.Sobrecostos.Single(s => s.Nombre == "IO").ResultadoMo);
            Assert.Equal(30m, renglon.Sobrecostos.Single(s => s.Nombre == "TOTAL").ResultadoMo);
            Assert.Equal(430m, renglon.PrecioUnitario);
            // The sheet total is 2 x 430 = 860, and the grouping row at Renglones[1] carries the
            // same amount.
            Assert.Equal(860m, hoja.ImporteTotal);
            Assert.Equal(860m, hoja.Renglones[1].Total);
        }

        [Fact]
        public void ExplosionGivesEachConceptOneDetailPerResourceAndTotalsTheSheetsDirectCost()
        {
            // Both concepts share these two resource instances, so each concept's details list
            // cemento and then arena, the order in which they were inserted.
            Recurso cemento = Material(150.25m, 0m), arena = Material(400m, 0m);
            var hoja = Hoja(("10", Concepto((cemento, "2"), (arena, "0.5"))), ("3.5", Concepto((cemento, "1"), (arena, "0.25"))));
            CalcularTotal(hoja);
            var conceptos = hoja.Renglones.Where(r => r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario).ToList();

            var explosion = new ServicioExplosionPorConcepto("presupuesto", new ParametrosDeExplosionArgs(NivelDeExplosion.RecursosBasicos))
                .ExplotarConceptos(conceptos.Cast<IConceptoExplosionable>().ToList(), true, false);

            // 10 x (2 cemento + 0.5 arena) and 3.5 x (1 cemento + 0.25 arena); 3.5 x 150.25 = 525.875 rounds to 525.88.
            Assert.Equal(new[] { (cemento, 20m, 3005m), (arena, 5m, 2000m) }, conceptos[0].DetallesExplosionables.Select(d => ((Recurso) d.RecursoExplosionable, d.Cantidad, d.Importe)));
            Assert.Equal(new[] { (cemento, 3.5m, 525.88m), (arena, 0.875m, 350m) }, conceptos[1].DetallesExplosionables.Select(d => ((Recurso) d.RecursoExplosionable, d.Cantidad, d.Importe)));
            // 3005 + 2000 + 525.88 + 350 = 5880.88. The grouping's direct cost, the explosion's
            // total and the sheet's explosion amount all agree on it.
            Assert.Equal(5880.88m, hoja.Renglones[1].TotalCostoDirecto);
            Assert.Equal(5880.88m, explosion.ImporteExplosion);
            Assert.Equal(5880.88m, hoja.ImporteExplosion);
        }

        [Fact]
        public void AnalysisKeepsItsRowOrderAndUnitCostFollowsAChangedFormula()
        {
            Recurso[] m = { Material(1m, 0m), Material(2m, 0m), Material(3m, 0m), Material(100m, 0m) };
            // The keys let the order check read the matrix by key; M3's cost of 100 feeds the
            // formula check.
            for (int i = 0; i < m.Length; i++) m[i].Clave = "M" + i;
            var concepto = Concepto((m[0], "1"), (m[1], "1"), (m[2], "1"));

            // Inserted after the second of three rows, M3 lands before the last one.
            concepto.Matriz.InsertarComponente(m[3], 1);
            Assert.Equal(new[] { "M0", "M1", "M3", "M2" }, Enumerable.Range(0, concepto.Matriz.Count).Select(i => concepto.Matriz[i].Recurso.Clave));

            // A formula changed after a recalculation gives the new cost, 100 x 3.
            m[3].FormulaDeCostoUnitarioMn = "CostoMonedaNacional * 2";
            // Under the first formula the cost would be 200. The assertion shows that value is not
            // kept once the formula changes and the cost is recalculated again.
            m[3].RecalculaCostos(info);
            m[3].FormulaDeCostoUnitarioMn = "CostoMonedaNacional * 3";
            m[3].RecalculaCostos(info);
            Assert.Equal(300m, m[3].CostoUnitario);
        }

        [Fact]
        public void AConfirmedReplacementOfAConceptTakesTheSourcesComponentsInPlaceOfItsOwn()
        {
            Recurso cemento = Material(100m, 0m), arena = Material(10m, 0m);
            RecursoConcepto origen = Concepto((cemento, "1")), destino = Concepto((arena, "1"));
            // The catalogue maps origen to destino, and the confirmation callback accepts only
            // destino, so the replacement is confirmed for that resource alone.
            var clonado = new ClonadoDeRecursosService(new CatalogoDestino(origen, destino)) { OnConfirmarReemplazo = r => r == destino };

            // Replace mode with confirmation requested. Afterwards destino's matrix holds cemento
            // alone, and its unit cost becomes cemento's 100 instead of arena's 10.
            clonado.TransferirRecurso(origen, proyecto, new TransferenciaRecursoParams { TipoTransferencia = TipoDeTransferenciaRecurso.Reemplazar, ConfirmarReemplazoRecursos = true }, DecimalesInfoSingleton.GetDecInfo(string.Empty));

            Assert.Equal(new Recurso[] { cemento }, destino.Matriz.ObtieneComponentes().Select(c => c.Recurso));
            Assert.Equal(100m, destino.CostoUnitario);
        }

        [Fact]
        public void AnHourlyCostEquipmentsViewShowsItsInstalledCapacityPerHour()
        {
            var equipo = (CostoHorario) new RecursoFactory().CrearRecurso(TipoDeRecurso.EquipoCostoHorario, proyecto);
            equipo.CapacidadInstaladaPorHora = 5m;
            equipo.ConsumoDeCapacidadInstalada = 2m;
            // A consumption of 2 leaves the installed capacity shown by the view at 5.
            Assert.Equal(5m, new EquipoVista(equipo).CapacidadInstaladaPorHora);
        }

        [Fact]
        public void AConceptTablesRootRowKeepsItsWholeKey()
        {
            // A root-type row built with the key CATALOGO gives back that same string as ClaveToc.
            Assert.Equal("CATALOGO", new RenglonDeToc(1, null, "CATALOGO", TipoDeRenglonToc.Raiz, 0, "Tabla de conceptos").ClaveToc);
        }

        [Fact]
        public void AnEscalationsRelativesOfAFamilyAreThoseWhoseResourceIsOfThatFamily()
        {
            Recurso cemento = Material(100m, 0m), arena = Material(10m, 0m);
            cemento.Clave = "CEM-01";
            cemento.Familia = "CEMENTOS";
            arena.Clave = "ARE-01";
            arena.Familia = "AGREGADOS";
            var escalatoria = new Escalatoria(1, 0m);
            escalatoria.Relativos.Add(new Relativo(escalatoria, cemento));
            // Both resources get a relative; only the cement's family matches CEMENTOS, so one key
            // comes back.
            escalatoria.Relativos.Add(new Relativo(escalatoria, arena));

            Assert.Equal(new[] { "CEM-01" }, escalatoria.ObtenerRelativosPorFamilia("CEMENTOS").Select(r => r.Recurso.Clave));
        }

        [Fact]
        public void AGeneralConceptIsEvaluatedWhenTheParserHoldsAnOverheadVariable()
        {
            // The parser's overhead variable is given to it blank and then with its value.
            var adaptador = new SobrecostosParserAdapter(2, 4);
            adaptador.UspParser.Variables.Add(new VariableOpusNumeric { Name = "FACTOR", Prefix = "Obra", Category = "Sobrecosto" });
            var servicio = new CalculoSobrecostosService(adaptador, info);
            // The service starts from an empty list of overheads before the evaluation.
            servicio.InicializarSobrecostos(new List<Sobrecosto>());
            // A formula-only overhead whose expression is the constant 10.
            var indirectos = new Sobrecosto(null, null, "IO", "Indirectos", 0, TipoSobrecosto.Solo_formula) { Expresion = "10" };

            // The row carries no concept, only a sheet whose Oid is 5; the constant expression
            // alone supplies the result.
            var resultado = servicio.EvaluarSobrecostos(new RenglonDePresupuesto { HojaDePresupuesto = new HojaDePresupuesto { Oid = 5 } }, new List<IVariableSobrecosto> { indirectos });

            Assert.Equal(10m, resultado.Single().ResultadoMn);
        }

        [Fact]
        public void ProductRoundsEachOperandToItsDecimalsHalfToEven()
        {
            // As a row's scheduled total: quantity (2 decimals) times unit price (0 decimals), to 2 decimals.
            // 2.345 rounds half-to-even to 2.34 before the product, so the total is 7.02, not 7.05.
            Assert.Equal(7.02m, MathExt.Mult(2.345m, 3m, 2, 0, 2));
            // Sum rounds each operand to 2 decimals half-to-even: 1.505 becomes 1.50 and 2.255
            // becomes 2.26, so the sum is 3.76. Rounding halves away from zero would give 1.51 +
            // 2.26 = 3.77.
            Assert.Equal(3.76m, MathExt.Sum(1.505m, 2.255m, 2, 2));
        }
    }
}
