using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using Opus.BusinessDomain.Recursos;
using Opus.Planet.AdministradorReportes.Datos;
using Opus.Planet.AdministradorReportes.Reportes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 036's materials catalogue laid out over resources made in memory, with the cells its Excel
    /// design gives it: the family (the report's own calculated fields) on the group header, key and
    /// weight a row, the family's weight total on the group footer.
    /// </summary>
    public class ReportLayoutTests
    {
        private static XRLabel Celda(string campo, string formato = null)
        {
            var celda = new XRLabel();
            celda.DataBindings.Add("Text", null, campo, formato);
            return celda;
        }

        private static RecursoMaterial Material(string clave, string familia, decimal peso)
        {
            return new RecursoMaterial { Clave = clave, Familia = familia, Peso = peso };
        }

        [Fact]
        public void TheMaterialsCatalogueGroupsByFamilyTotalsEachGroupAndNamesTheMissingFamily()
        {
            var reporte = new ReporteCatalogoRecursoMaterial();
            reporte.Parameters["Agrupacion"].Value = ERRecursosAgrupacion.PorFamilia;
            // What PreparaReporte does for PorFamilia before it reads the resources.
            var encabezado = (GroupHeaderBand)reporte.Bands["EncabezadoDeAgrupacion"];
            encabezado.GroupFields.Add(new GroupField("Familia"));
            encabezado.Controls.Add(Celda("DatoAgrupacion"));
            reporte.Bands["Detalle"].Controls.AddRange(new XRControl[] { Celda("Clave"), Celda("Peso", "{0:0.00}") });
            var total = Celda("Peso", "{0:0.00}");
            total.Summary = new XRSummary(SummaryRunning.Group, SummaryFunc.Sum, "{0:0.00}");
            reporte.Bands["PieDeAgrupacion"].Controls.Add(total);
            reporte.bindingSource.DataSource = new DatosReporteCatalogoRecursoMaterial
            {
                Recurso = new List<RecursoMaterial> { Material("cem-01", "Cemento", 10.5m), Material("are-01", null, 2m), Material("cem-02", "Cemento", 4m) }
            };

            reporte.CreateDocument();

            var lineas = reporte.Pages.SelectMany(p => p.Lines).Where(l => l.Length > 0).ToList();
            Assert.Equal(new[] { "SIN FAMILIA", "ARE-01\t2.00", "2.00", "Cemento", "CEM-01\t10.50", "CEM-02\t4.00", "14.50" }, lineas);
        }
    }
}
