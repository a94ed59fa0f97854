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
            // The same "1" is passed to every service call below that takes it.
            IAduInfo adu = AduService.CreateAduField("1");
            adu.Entity = "RenglonDePresupuesto";
            adu.EntityView = "RenglonDePresupuestoVista";
            adu.ViewDescriptor = "vistaPresupuesto";
            adu.DisplayName = nombre;
            adu.DomainDataType = tipo;
            return adu;
        }

        [Fact]
        public void AFieldAddedToTheBudgetSheetKeepsAValueReadBackThroughTheDataSessionAndLeavesWithItsColumn()
        {
            IProjectContext context = ObraDemo.Open();
            IAduService service = ((IProjectContextServiceProvider)context).Find<ProjectAduService>().GetService();
            IAduInfo peso = Campo("Peso prueba", "Money");
            // This adds the field's column to the table; the check at the end finds it gone after
            // DeleteAduField.
            service.AddAduField(peso);
            // The project opened again: its data session maps the new field.
            var provider = context.CreateWorkSpaceDataSession();
            // Created after the field exists, so the rows get its property through TypeDescriptor;
            // they are removed before the field is deleted.
            var providers = service.CreateAduTypeDescriptionProviders("1");
            try
            {
                using (ISession session = provider.OpenSession())
                {
                    var renglon = session.Query<RenglonDePresupuesto>().Single(r => r.ClaveDeRenglon == "B-01");
                    TypeDescriptor.GetProperties(renglon)[peso.FieldName].SetValue(renglon, 12.5m);
                    session.Flush();
                }
                // A second session reads through the view, so the value comes from the database
                // and not from the first session.
                using (ISession session = provider.OpenSession())
                {
                    var vista = session.Query<RenglonDePresupuestoVista>().Single(r => r.ClaveDeRenglon == "B-01");
                    Assert.Equal(12.5m, TypeDescriptor.GetProperties(vista)[peso.FieldName].GetValue(vista));
                    Assert.Equal("Peso prueba", service.GetAdusForViewDescriptor("1", "vistaPresupuesto").GetCustomProperty(peso.FieldName).Caption);
                }
            }
            finally
            {
                service.RemoveAduTypeDescriptionProviders(providers);
                service.DeleteAduField(peso.FieldName);
            }
            // After deletion the view descriptor has no custom properties left.
            Assert.Empty(service.GetAdusForViewDescriptor("1", "vistaPresupuesto").GetCustomProperties());
            using (var connection = new SqlConnection(provider.GetConnectionString()))
            {
                connection.Open();
                var columnas = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'RenglonDePresupuesto' AND COLUMN_NAME = @name", connection);
                columnas.Parameters.AddWithValue("@name", peso.FieldName);
                // COUNT(*) comes back as an int from SQL Server, so the cast holds; 0 means the
                // column was dropped with the field.
                Assert.Equal(0, (int)columnas.ExecuteScalar());
            }
        }

        [Fact]
        public void ANameThatAColumnOrAnotherFieldOfItsEntityHasIsTaken()
        {
            IProjectContext context = ObraDemo.Open();
            IAduService service = ((IProjectContextServiceProvider)context).Find<ProjectAduService>().GetService();
            IAduInfo observacion = Campo("Observacion", "Varchar");
            service.AddAduField(observacion);
            try
            {
                // "Cantidad" is taken by a column of the entity, and "OBSERVACION" by the field
                // above, so the comparison ignores case.
                Assert.True(service.ContainsAdu(Campo("Cantidad", "Money")));
                Assert.True(service.ContainsAdu(Campo("OBSERVACION", "Varchar")));
                Assert.False(service.ContainsAdu(Campo("Marca", "Varchar")));
            }
            finally
            {
                service.DeleteAduField(observacion.FieldName);
            }
        }
    }
}
