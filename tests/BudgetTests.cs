using System.Collections.Generic;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Jalrerex.Container;
using JalreRex.Commons.Services;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Services;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A budget sheet totalled as the program totals it, and the arithmetic the totals are computed with.
    /// </summary>
    public class BudgetTests
    {
        /// <summary>Overhead evaluation for a budget whose price footer has no lines.</summary>
        private class SinSobrecostos : ICalculoSobrecostosService
        {
            public void InicializarSobrecostos(IList<Sobrecosto> sobrcostos) { }
            public IList<Sobrecosto> EvaluarSobrecostos(RenglonDePresupuesto concepto, IList<IVariableSobrecosto> variables) => new List<Sobrecosto>();
            public IList<Sobrecosto> CalcularSobrecostos(IList<Sobrecosto> sobrecostos, List<int> oIdsPresupuesto, decimal costoDirecto, decimal costoDirectoMn, decimal costoDirectoMe) => sobrecostos;
        }

        [Fact]
        public void SheetTotalIsTheSumOfItsRowsQuantityTimesUnitCost()
        {
            var container = new WindsorContainer();
            container.Register(
                Component.For<ISimpleExpressionEvaluator>().ImplementedBy<SimpleExpressionEvaluator>(),
                Component.For<ICalculoSobrecostosService>().ImplementedBy<SinSobrecostos>());
            IocContainer.Instance.SetContainer(container);
            DecimalesInfoSingleton.InitializeDefaultDecInfo();
            var peso = new Moneda("MXN") { Nombre = "pesos", TipoDeCambio = 1m };
            var info = new RecalculoInfo(DecimalesInfoSingleton.GetDecInfo(string.Empty), peso, peso, peso);

            var proyecto = new ProyectoPropuestaFactory().CrearProyectoPropuestaBasica();
            var fabrica = new RecursoFactory();
            RecursoConcepto Concepto(decimal cantidadCemento, decimal cantidadArena)
            {
                var cemento = fabrica.CrearRecurso(TipoDeRecurso.Material, proyecto);
                cemento.EstablecerCostoBaseMonedaNacional(150.25m, info);
                var arena = fabrica.CrearRecurso(TipoDeRecurso.Material, proyecto);
                arena.EstablecerCostoBaseMonedaNacional(400m, info);
                var concepto = (RecursoConcepto) fabrica.CrearRecurso(TipoDeRecurso.Concepto, proyecto);
                concepto.Matriz.InsertarComponente(cemento, 0).ExpresionCantidad = cantidadCemento.ToString(System.Globalization.CultureInfo.InvariantCulture);
                concepto.Matriz.InsertarComponente(arena, 1).ExpresionCantidad = cantidadArena.ToString(System.Globalization.CultureInfo.InvariantCulture);
                concepto.RecalculaCostos(info);
                return concepto;
            }

            var hoja = new HojaDePresupuesto();
            hoja.AgregarRenglonRaiz();
            var partida = hoja.CreaNuevoRenglon(TipoDeRenglonPresupuesto.Agrupador);
            partida.RenglonPadre = hoja.RenglonRaiz;
            hoja.Renglones.Add(partida);
            foreach (var (cantidad, concepto) in new[] { ("10", Concepto(2m, 0.5m)), ("3.5", Concepto(1m, 0.25m)) })
            {
                var renglon = hoja.CreaNuevoRenglon(TipoDeRenglonPresupuesto.PrecioUnitario);
                renglon.RenglonPadre = partida;
                renglon.Nivel = 1;
                renglon.AsignarMatriz(concepto);
                renglon.EstablecerExpresionCantidad(cantidad);
                hoja.Renglones.Add(renglon);
            }

            hoja.CalcularTotal(new RenglonDePresupuestoOpcionesCalculo(true, true, false) { RecalculoInfo = info, ProjectSessionId = "presupuesto" });

            // Unit costs: 2 x 150.25 + 0.5 x 400 = 500.50 and 150.25 + 0.25 x 400 = 250.25.
            // Total: 10 x 500.50 + 3.5 x 250.25 = 5005.00 + 875.88 (875.875 half to even) = 5880.88.
            Assert.Equal(5880.88m, hoja.ImporteTotal);
            Assert.Equal(5880.88m, partida.Total);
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
