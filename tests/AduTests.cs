using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using JalreRex.Commons.Services.Adu;
using JalreRex.Commons.Services.Adu.Interfaces;
using JalreRex.Windows.ProjectContext;
using NHibernate;
using NHibernate.Linq;
using Opus.BusinessDomain.Presupuesto;
using Xunit;

namespace Tests
{
    /// <summary>
    /// User-defined fields (ADU) of the budget sheet's view on the sample project, through the project's own ADU service.
    /// </summary>
    public class AduTests
    {
        private static IAduInfo Campo(string nombre, string tipo)
        {
            IAduInfo adu = AduService.CreateAduField("1");
            adu.Entity = "RenglonDePresupuesto";
            adu.EntityView = "RenglonDePresupuestoVista";
            adu.ViewDescriptor = "vistaPresupuesto";
            adu.FieldName = adu.DisplayName = nombre;
            adu.DomainDataType = tipo;
            return adu;
        }

        [Fact]
        public void AFieldAddedToTheBudgetSheetKeepsAValueReadBackThroughTheDataSessionAndLeavesWithItsColumn()
        {
            IProjectContext context = ObraDemo.Open();
            IAduService service = ((IProjectContextServiceProvider)context).Find<ProjectAduService>().GetService();
            service.AddAduField(Campo("PesoPrueba", "Money"));
            // The project opened again: its data session maps the new field.
            var provider = context.CreateWorkSpaceDataSession();
            var providers = service.CreateAduTypeDescriptionProviders("1");
            try
            {
                using (ISession session = provider.OpenSession())
                {
                    var renglon = session.Query<RenglonDePresupuesto>().Single(r => r.ClaveDeRenglon == "B-01");
                    TypeDescriptor.GetProperties(renglon)["PesoPrueba"].SetValue(renglon, 12.5m);
                    session.Flush();
                }
                using (ISession session = provider.OpenSession())
                {
                    var vista = session.Query<RenglonDePresupuestoVista>().Single(r => r.ClaveDeRenglon == "B-01");
                    Assert.Equal(12.5m, TypeDescriptor.GetProperties(vista)["PesoPrueba"].GetValue(vista));
                    Assert.Equal("PesoPrueba", service.GetAdusForViewDescriptor("1", "vistaPresupuesto").GetCustomProperties().Single().PropertyName);
                }
            }
            finally
            {
                service.RemoveAduTypeDescriptionProviders(providers);
                service.DeleteAduField("PesoPrueba");
            }
            Assert.Empty(service.GetAdusForViewDescriptor("1", "vistaPresupuesto").GetCustomProperties());
            using (var connection = new SqlConnection(provider.GetConnectionString()))
            {
                connection.Open();
                Assert.Equal(0, (int)new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'RenglonDePresupuesto' AND COLUMN_NAME = 'PesoPrueba'", connection).ExecuteScalar());
            }
        }

        [Fact]
        public void ANameThatAColumnOrAnotherFieldOfItsEntityHasIsTaken()
        {
            IProjectContext context = ObraDemo.Open();
            IAduService service = ((IProjectContextServiceProvider)context).Find<ProjectAduService>().GetService();
            service.AddAduField(Campo("Observacion", "Varchar"));
            try
            {
                Assert.True(service.ContainsAdu(Campo("Cantidad", "Money")));
                Assert.True(service.ContainsAdu(Campo("OBSERVACION", "Varchar")));
                Assert.False(service.ContainsAdu(Campo("Marca", "Varchar")));
            }
            finally
            {
                service.DeleteAduField("Observacion");
            }
        }
    }
}
