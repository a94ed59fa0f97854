using System.Linq;
using Castle.MicroKernel;
using Jalrerex.Container;
using Opus.BusinessComponents.Repositories;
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
            var arguments = new Arguments { { "projectSessionId", context.ProjectSessionId } };
            var hojas = (NHHojaDePresupuestoRepository)IocContainer.Instance.GetContainer().Resolve<IHojaDePresupuestoRepository>(arguments);
            var proyecto = (NHProyectoPropuestaRepository)IocContainer.Instance.GetContainer().Resolve<IProyectoPropuestaRepository>(arguments);

            var hoja = hojas.ObtenerHojaDePresupuesto();
            var arbol = hojas.ObtenerRenglonesDePresupuestoVista(hoja).ToDictionary(r => r.Oid);

            Assert.Equal(48070m, hojas.ObtenerTotalDePresupuesto());
            Assert.Equal("IVA", proyecto.ObtenerNombreDeImpuesto());
            Assert.Equal(new[] { "A", "A-01", "A-02", "B", "B-01" },
                arbol.Values.Where(r => r.Tipo != TipoDeRenglonPresupuesto.Raiz).OrderBy(r => r.Indice).Select(r => r.ClaveDeRenglon));
            Assert.Equal("A", arbol[arbol.Values.Single(r => r.Clave == "C-01").RenglonPadreOid].ClaveDeRenglon);
            Assert.Equal(30360m, arbol.Values.Single(r => r.ClaveDeRenglon == "B").Total);
        }
    }
}
