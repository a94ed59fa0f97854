using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using DevExpress.XtraReports.UI;
using Jalrerex.Commons.Services.VisualReporting;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Windows.ProjectContext;
using NHibernate;
using NHibernate.Linq;
using NPOI.XSSF.UserModel;
using Opus.BusinessDomain.Recursos;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.Planet.AdministradorReportes.Services;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 036's shipped materials catalogue over the sample project, grouped by family as the explorer's parameters
    /// save it and previewed through the explorer's service: a group a family, the resources without one under
    /// "SIN FAMILIA". And a printed view's columns fitted to the page (022's AjusteControlesReporteService).
    /// </summary>
    public class ReportLayoutTests
    {
        [Fact]
        public void TheMaterialsCatalogueGroupedByFamilyHeadsEachFamilyAndNamesTheMissingOne()
        {
            var obra = ObraDemo.OpenInWindow();
            FijaFamilia(obra, "MAT-01", "Cemento");
            try
            {
                // "Agrupar por: Familia" accepted in the explorer's parameter form.
                var impreso = ImprimeInstalado("Catálogo de materiales", modelo => modelo.Parameters["Agrupacion"].Value = ERRecursosAgrupacion.PorFamilia);

                // The lines between the column titles and the report's footer.
                var lineas = impreso.Select(l => l.Trim('\t')).SkipWhile(l => !l.StartsWith("Clave")).Skip(1).TakeWhile(l => l.Length > 0);
                Assert.Equal(new[] { "Familia\tSIN FAMILIA", "MAT-02\tArena\tm3\t$400.00", "Familia\tCemento", "MAT-01\tCemento gris\tton\t$3,000.00" }, lineas);
            }
            finally
            {
                FijaFamilia(obra, "MAT-01", null);
            }
        }

        // "Período de fechas: del conjunto de datos a imprimir" with every "Incluir" box cleared: no supply to take
        // the dates from, so the report keeps the typed ones and prints its titles without rows.
        [Fact]
        public void TheSuppliesProgrammeOfNoResourceTypeOverItsOwnDatesPrintsNoRows()
        {
            ObraDemo.OpenInWindow();
            var impreso = ImprimeInstalado("Programa de suministros", modelo =>
            {
                foreach (var incluir in modelo.Parameters.Cast<DevExpress.XtraReports.Parameters.Parameter>().Where(p => p.Name.StartsWith("Incluir")))
                    incluir.Value = false;
                modelo.Parameters["PeriodoPrograma"].Value = PeriodoPrograma.DelConjuntoDeDatosAImprimir;
            });

            Assert.Empty(impreso.SkipWhile(l => !l.Trim('\t').StartsWith("Clave")).Skip(1));
        }

        // "Incluir personal" off, over overheads whose groupings hold the sums the calculation gives them: the report's
        // total counts each expense once, not again in each grouping above it.
        [Fact]
        public void TheAnnualOverheadReportWithoutPersonnelTotalsEachExpenseOnce()
        {
            ObraDemo.OpenInWindow();
            FijaTotalesDeAgrupadores(100000m, 1900m);
            try
            {
                var impreso = ImprimeInstalado("Calculo de Indirectos Anualizado", modelo => modelo.Parameters["pIncluirPersonal"].Value = false);

                Assert.Contains(new[] { "Total", "$100,000.00", "$0.00" }, impreso.Select(l => l.Split('\t').Where(c => c.Length > 0).ToArray()));
            }
            finally
            {
                FijaTotalesDeAgrupadores(0m, 0m);
            }
        }

        // "Desglosar equipo" on: a composite hourly-cost equipment among the components is broken down like any other equipment.
        [Fact]
        public void TheEquipmentBreakdownAlsoBreaksDownACompositeHourlyCostEquipment()
        {
            var reporte = new ReporteAnalisisAuxiliaresPrecioUnitario();
            reporte.DesglosarEquipo.Value = true;

            Assert.True(reporte.VaADesglosarRecurso(new Recurso(TipoDeRecurso.EquipoCostoHorario) { Composicion = ComposicionDeRecurso.Compuesto }));
        }

        // A component row that has lost its resource prints without a breakdown instead of stopping the report.
        [Fact]
        public void AComponentWithoutAResourceIsNotBrokenDown()
        {
            Assert.False(new ReporteAnalisisAuxiliaresPrecioUnitario().VaADesglosarRecurso(null));
        }

        // A view printed with "scale to page" whose columns run past the printable width (850 less
        // margins of 100 and 100): its table is narrowed to that width.
        [Fact]
        public void AViewsColumnsWiderThanThePageAreNarrowedToIt()
        {
            var reporte = new XtraReport();
            var tabla = new XRTable { WidthF = 1300 };
            var detalle = new DetailBand();
            detalle.Controls.Add(tabla);
            reporte.Bands.Add(detalle);

            new AjusteControlesReporteService().FitReport(reporte, 1, new string[0], false);

            Assert.InRange(tabla.WidthF, 600, 650);
        }

        // A manual printer's preferences saved with its own paper of 2159 x 2794.
        [Fact]
        public void SavingAManualPrintersPreferencesKeepsItsPaperSize()
        {
            var servicio = new PrinterPreferencesService();
            servicio.GetPrinterPreferences += (s, e) => e.Handled = true;

            servicio.SavePrinterPreferences(new JalreRex.Presentation.Reporting.PrinterPreferences { PrinterType = JalreRex.Presentation.Reporting.PrinterType.Manual, ManualPaperHeightConfiguration = 2794, ManualPaperWithConfiguration = 2159 });

            Assert.Equal(2794, Assert.IsType<JalreRex.Presentation.Reporting.ManualPrinterPreferences>(servicio.PrinterPreferences).PaperHeight);
        }

        // The footer totals of a report's listed fields: each field gets its own total cell, the first one too.
        [Fact]
        public void EveryListedFieldGetsATotalCellInTheFooter()
        {
            var reporte = new ReportTelrovikBase { DataSource = new[] { new { Importe = 10m, Porcentaje = 50m } } };
            var fila = new XRTableRow();
            fila.Cells.Add(new XRTableCell { Text = "Importe total" });
            var tabla = new XRTable();
            tabla.Rows.Add(fila);
            var pie = new ReportFooterBand();
            pie.Controls.Add(tabla);
            reporte.Bands.Add(pie);

            new ServicioManejoDeTags<ReportTelrovikBase>(reporte).CreaSumariosEnBanda(pie, "Importe total", new List<string> { "Importe", "Porcentaje" });

            Assert.Equal(new[] { "labelImporte", "labelPorcentaje" }, fila.Cells.Cast<XRTableCell>().Skip(1).Select(c => c.Controls.Cast<XRControl>().Last().Name));
        }

        // A design laid out from the sheet's fourth row: its last band marker and the rows under it are read too.
        [Fact]
        public void ADesignStartingBelowTheFirstRowsGivesEachBandItsOwnRows()
        {
            string diseno = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            var libro = new XSSFWorkbook();
            var hoja = libro.CreateSheet();
            string[] filas = { "{Detalle}", "Clave", "{PieDeReporte}", "Total" };
            for (int i = 0; i < filas.Length; i++)
                hoja.CreateRow(3 + i).CreateCell(0).SetCellValue(filas[i]);
            using (var archivo = File.Create(diseno))
                libro.Write(archivo);
            var reporte = new ReportTelrovikBase();
            var traduccion = new ServicioTraduccionExcelAReporte(reporte, SpreadsheetGear.Factory.GetWorkbook(diseno), ReportTarget.Printer);
            File.Delete(diseno);

            // A scan that misses the last marker runs on through the whole sheet: it fails here instead of hanging.
            var conversion = Task.Run(() => typeof(ServicioTraduccionExcelAReporte).GetMethod("ConvierteDisenioAReporte", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(traduccion, null));
            Assert.True(conversion.Wait(TimeSpan.FromMinutes(1)), "The design's conversion did not end.");

            Assert.Equal(new[] { "Clave" }, reporte.Bands["Detalle"].Controls.Cast<XRControl>().Select(c => c.Text));
            Assert.Equal(new[] { "Total" }, reporte.Bands["PieDeReporte"].Controls.Cast<XRControl>().Select(c => c.Text));
        }

        // The installed budget report of that name, its parameters set and saved as the explorer's parameter form saves
        // them, in a folder of its own, then printed through the explorer's service: the lines of its pages.
        private static List<string> ImprimeInstalado(string nombre, Action<ReportTelrovikBase> fijaParametros)
        {
            string carpeta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            try
            {
                string instalado = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Formatos y reportes", "Presupuesto programable", nombre);
                string copia = Path.Combine(carpeta, nombre + ".rm1x");
                File.Copy(instalado + ".xlsx", Path.ChangeExtension(copia, "xlsx"));
                var servicio = new ServicioReportesUsuarioModulo1();
                var cfg = servicio.LoadConfigurationReport(instalado + ".rm1x");
                var modelo = servicio.LoadReportModel(cfg, false);
                fijaParametros(modelo);
                servicio.SaveConfigurationReport(copia, cfg, modelo);
                var reporte = servicio.LoadReportToPrint(copia, ReportTarget.Printer);
                reporte.CreateDocument();
                return reporte.Pages.SelectMany(p => p.Lines).ToList();
            }
            finally
            {
                Directory.Delete(carpeta, true);
            }
        }

        // As the overhead calculation leaves them: each grouping holds the sums of the rows under it.
        private static void FijaTotalesDeAgrupadores(decimal oficina, decimal campo)
        {
            using (var connection = SqlServerTests.Connect(ObraDemo.DataBaseName))
            using (var command = new System.Data.SqlClient.SqlCommand("UPDATE Indirecto SET TotalOficina = @oficina WHERE IndirectoId IN (1, 2); UPDATE Indirecto SET TotalCampo = @campo WHERE IndirectoId IN (1, 4)", connection))
            {
                command.Parameters.AddWithValue("@oficina", oficina);
                command.Parameters.AddWithValue("@campo", campo);
                command.ExecuteNonQuery();
            }
        }

        private static void FijaFamilia(IProjectContext obra, string clave, string familia)
        {
            using (ISession session = obra.WorkSpaceDataSession.OpenSession())
            {
                session.Query<RecursoMaterial>().Single(r => r.Clave == clave).Familia = familia;
                session.Flush();
            }
        }
    }
}
