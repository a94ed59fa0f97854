using System.Linq;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Jalrerex.Container;
using JalreRex.Commons.Services;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessComponents.Services;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Repositories;
using Opus.BusinessDomain.Services;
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
            public ProyectoEnMemoria(ProyectoPropuesta proyecto) : base(null) { this.proyecto = proyecto; }
            public new ProyectoPropuesta ObtenerProyectoPropuesta() => proyecto;
        }

        [Fact]
        public void SheetTotalAddsTheDefaultFootersOverheadsToEachRowsDirectCost()
        {
            var proyecto = new ProyectoPropuestaFactory().CrearProyectoPropuestaBasica();
            var container = new WindsorContainer();
            container.Register(
                Component.For<ISimpleExpressionEvaluator>().ImplementedBy<SimpleExpressionEvaluator>(),
                Component.For<IProyectoPropuestaRepository>().Instance(new ProyectoEnMemoria(proyecto)),
                Component.For<ICalculoSobrecostosService>().ImplementedBy<CalculoSobrecostosService>().Named("calculoSobrecostosService").LifestyleTransient());
            IocContainer.Instance.SetContainer(container);
            DecimalesInfoSingleton.InitializeDefaultDecInfo();
            var peso = new Moneda("MXN") { Nombre = "pesos", TipoDeCambio = 1m };
            var dolar = new Moneda("USD") { Nombre = "dolares", TipoDeCambio = 20m };
            var info = new RecalculoInfo(DecimalesInfoSingleton.GetDecInfo(string.Empty), peso, peso, dolar);

            var fabrica = new RecursoFactory();
            var cemento = fabrica.CrearRecurso(TipoDeRecurso.Material, proyecto);
            cemento.EstablecerCostoBaseMonedaNacional(200m, info);
            var bomba = fabrica.CrearRecurso(TipoDeRecurso.Material, proyecto);
            bomba.EstablecerCostoBaseMonedaExtranjera(10m, info);
            var concepto = (RecursoConcepto) fabrica.CrearRecurso(TipoDeRecurso.Concepto, proyecto);
            concepto.Matriz.InsertarComponente(cemento, 0).ExpresionCantidad = "1";
            concepto.Matriz.InsertarComponente(bomba, 1).ExpresionCantidad = "1";
            concepto.RecalculaCostos(info);

            var hoja = new HojaDePresupuesto();
            hoja.AgregarRenglonRaiz();
            var partida = hoja.CreaNuevoRenglon(TipoDeRenglonPresupuesto.Agrupador);
            partida.RenglonPadre = hoja.RenglonRaiz;
            hoja.Renglones.Add(partida);
            var renglon = hoja.CreaNuevoRenglon(TipoDeRenglonPresupuesto.PrecioUnitario);
            renglon.RenglonPadre = partida;
            renglon.Nivel = 1;
            renglon.AsignarMatriz(concepto);
            renglon.EstablecerExpresionCantidad("2");
            hoja.Renglones.Add(renglon);
            var indirectosDeOficina = hoja.Sobrecostos.Single(s => s.Nombre == "IO");
            indirectosDeOficina.ValorMn = 10m;
            indirectosDeOficina.ValorMe = 5m;

            hoja.CalcularTotal(new RenglonDePresupuestoOpcionesCalculo(true, true, false) { RecalculoInfo = info, ProjectSessionId = "presupuesto" });

            // Direct cost 200 MXN + 10 USD x 20 = 400; IO = 10% of 200 + 5% of 10 USD = 20 + 0.50 x 20 = 30.
            Assert.Equal(30m, renglon.Sobrecostos.Single(s => s.Nombre == "IO").ResultadoMo);
            Assert.Equal(30m, renglon.Sobrecostos.Single(s => s.Nombre == "TOTAL").ResultadoMo);
            Assert.Equal(430m, renglon.PrecioUnitario);
            Assert.Equal(860m, hoja.ImporteTotal);
            Assert.Equal(860m, partida.Total);
        }

        [Fact]
        public void ProductRoundsEachOperandToItsDecimalsHalfToEven()
        {
            // As a row's scheduled total: quantity (2 decimals) times unit price (0 decimals), to 2 decimals.
            // 2.345 rounds half-to-even to 2.34 before the product, so the total is 7.02, not 7.05.
            Assert.Equal(7.02m, MathExt.Mult(2.345m, 3m, 2, 0, 2));
            Assert.Equal(3.76m, MathExt.Sum(1.505m, 2.255m, 2, 2));
        }
    }
}
