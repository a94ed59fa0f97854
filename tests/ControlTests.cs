using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml;
using Castle.MicroKernel.Registration;
using CatalogoGeneral.Utils;
using Jalrerex.Container;
using JalreRex.Commons.Services;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Dao;
using JalreRex.Windows;
using JalreRex.Windows.Commons;
using JalreRex.Windows.Core.Configuration;
using JalreRex.Windows.ProjectSession;
using Opus.Control.AdministradorReportes.Servicios;
using Opus.Control.Aplicacion.Bodega;
using Opus.Control.Aplicacion.Services.Context;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Implementation;
using Xunit;

namespace Tests
{
    public class ControlTests
    {
        [Fact]
        public void TakenKeyAdvancesToTheNextFreeNumberUnderItsPrefix()
        {
            var usadas = new HashSet<string> { "OB000041", "OB000042" };

            Assert.Equal("OB000043", GeneradorClaveConsecutivaService.GenerarClaveConsecutiva("OB000041", usadas.Contains));
            Assert.Equal("OB9", GeneradorClaveConsecutivaService.GenerarClaveConsecutiva("OB9", usadas.Contains));
        }

        /// <summary>
        /// The sample control project (tests/data/ControlDemo.sql) opened from the session list as a control project
        /// window; the explosion of inputs of its plan, run by the control report explorer's service over the shipped
        /// report, gives each resource's quantity in the project's decimals and the plan's direct cost in total.
        /// </summary>
        [Fact]
        public void TheSampleControlProjectsExplosionOfInputsTotalsEachResourceOfItsPlan()
        {
            using (ControlDemo.Open())
            {
                string archivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Formatos y reportes", "Control de obra", "Explosión de insumos.rm2x");
                var reporte = new ServicioReportesUsuarioModulo2().LoadReportToPrint(archivo, ReportTarget.Printer);
                reporte.CreateDocument();

                var lineas = reporte.Pages.SelectMany(p => p.Lines).ToList();
                Assert.Contains(lineas, l => l.Contains("CEM-01\t\tTonelada\t12.5000\t$2,100.00\t$26,250.00"));
                Assert.Contains(lineas, l => l.Contains("Jornada\t126.0000\t$450.00\t$56,700.00"));
                Assert.Contains(lineas, l => l.StartsWith("\t\tTotal") && l.EndsWith("$121,080.00"));
            }
        }

        /// <summary>
        /// E-01 made to take a tenth of C-01's unit price beside its own resources: the explosion still lists its block,
        /// which no other unit price takes.
        /// </summary>
        [Fact]
        public void TheExplosionOfInputsKeepsTheResourcesOfAUnitPriceThatTakesAnother()
        {
            using (ControlDemo.Open())
            using (var connection = SqlServerTests.Connect("ControlDemo"))
            {
                new SqlCommand("INSERT INTO Recursos (Id, Clave, Descripcion, Composicion, TipoRecurso, ClaveUnidad, CostoPlaneacion, CostoBaseOferta, SalarioBase, Peso, Indivisible, EsPorcentaje, Producto, Administrable, FamiliaId) VALUES (203, 'C-01', 'Excavación a mano en cepas', 2, 6, 'Metro Cúbico', 112.5, 112.5, 0, 0, 0, 0, 0, 0, 1); " +
                    "INSERT INTO ComponenteRecurso (ComponenteID, PadreID, RecursoID, Posicion, Cantidad, CantidadRelativa, CostoPlaneacion, FactorRendimientoBase, FactorRendimiento1, FactorRendimiento2) VALUES (310, 206, 203, 5, 0.1, 20, 112.5, 1, 1, 1)", connection).ExecuteNonQuery();
                try
                {
                    string archivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Formatos y reportes", "Control de obra", "Explosión de insumos.rm2x");
                    var reporte = new ServicioReportesUsuarioModulo2().LoadReportToPrint(archivo, ReportTarget.Printer);
                    reporte.CreateDocument();

                    Assert.Contains(reporte.Pages.SelectMany(p => p.Lines), l => l.Contains("BLK-01"));
                }
                finally
                {
                    new SqlCommand("DELETE FROM ComponenteRecurso WHERE ComponenteID = 310; DELETE FROM Recursos WHERE Id = 203", connection).ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The supplies programme of the sample's plan, day by day: cement goes on the days of the tasks that take it,
        /// 3 m3 of footings a day x 0.35 t x 2,100.00 on the 22nd of January, 5 m2 of wall a day x 0.01 t on the 5th of February.
        /// </summary>
        [Fact]
        public void TheSampleControlProjectsSuppliesProgrammeSpreadsEachResourceOverTheDaysOfItsTasks()
        {
            using (ControlDemo.Open())
            {
                string archivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Formatos y reportes", "Control de obra", "Programa de suministros.rm2x");
                var reporte = new ServicioReportesUsuarioModulo2().LoadReportToPrint(archivo, ReportTarget.Printer);
                reporte.CreateDocument();

                var lineas = reporte.Pages.SelectMany(p => p.Lines).Select(l => l.Split('\t')).ToList();
                var dias = lineas.First(l => l.Contains("Clave")).ToList();
                var cemento = lineas.First(l => l.Contains("CEM-01"));
                Assert.Equal("$2,205.00", cemento[dias.IndexOf("01/22/2024")]);
                Assert.Equal("$105.00", cemento[dias.IndexOf("02/05/2024")]);
                Assert.Equal("$0.00", cemento[dias.IndexOf("01/08/2024")]);
            }
        }

        /// <summary>
        /// The shipped warehouse-cost report leaves "print all" unchecked and no key range chosen: every material with
        /// movements is listed, the sample's cement with its four movements.
        /// </summary>
        [Fact]
        public void TheSampleControlProjectsWarehouseCostReportWithNoKeyRangeListsEachMaterial()
        {
            using (ControlDemo.Open())
            {
                string archivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Formatos y reportes", "Control de obra", "Reporte costo de almacen.rm2x");
                var reporte = new ServicioReportesUsuarioModulo2().LoadReportToPrint(archivo, ReportTarget.Printer);
                reporte.CreateDocument();

                var lineas = reporte.Pages.SelectMany(p => p.Lines).ToList();
                Assert.Contains(lineas, l => l.Contains("CEM-01\tCemento gris\tTonelada\t15.0000\t12.0000\t3.0000\t$2,100.00"));
            }
        }

        /// <summary>
        /// The sample's warehouse documents of one date and kind: the exit to the footings on the 25th of January.
        /// </summary>
        [Fact]
        public void TheSampleControlProjectsWarehouseDocumentsOfADateAreThoseOfThatDateAndKind()
        {
            using (ControlDemo.Open())
            {
                var context = Program.Container.Resolve<ProjectContextContainer>().GetCurrentContext().ProjectDataContext;
                var documentos = new RepositorioBodega(context).ObtieneDocumentosPorFecha(new DateTime(2024, 1, 25), TipoDeDocumentoBodega.Salida);
                Assert.Equal(new[] { "SAL-001" }, documentos.Select(d => d.Clave));
            }
        }

        /// <summary>
        /// The average cost of the sample's exit of 8 t of cement on the 25th of January leaves that exit itself out: the
        /// 15 t bought before it for 31,500.00 give 2,100.00 a tonne.
        /// </summary>
        [Fact]
        public void TheAverageCostOfAWarehouseExitLeavesTheExitItselfOut()
        {
            using (ControlDemo.Open())
            {
                var context = Program.Container.Resolve<ProjectContextContainer>().GetCurrentContext().ProjectDataContext;
                var cemento = context.UnitOfWork.Get<EstadoDeBodega>(901);
                Assert.Equal(2100m, new MovimientosDeBodegaServices(context).ObtenerCostoSalida(cemento, new DateTime(2024, 1, 25), 923));
            }
        }
    }

    /// <summary>
    /// The sample control project on the SQL Server stand-in: a ControlIntegral session of the session list, its
    /// database made afresh (once a run) with the schema of the control mappings and loaded with the sample, then opened by the main
    /// window as the program opens it.
    /// </summary>
    public static class ControlDemo
    {
        public const string SessionId = "control-demo";
        private static bool loaded;

        public static MainForm Open()
        {
            var session = new ProjectSessionInfo
            {
                ProjectSessionId = SessionId, Title = "Obra de control de demostración", DataBaseName = "ControlDemo", ProjectTypeId = "ControlIntegral",
                ProjectRootId = 1, Modulo = DataRepositoryModule.ControlIntegral, Path = Environment.GetEnvironmentVariable("SQLSERVER_SERVER"),
                UserId = Environment.GetEnvironmentVariable("SQLSERVER_USER"), Password = Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD"),
            };
            if (!loaded)
                SqlServerTests.CreateDatabase(session.DataBaseName);
            IocContainer.Instance.SetContainer(null);
            var container = Program.Container;
            EncryptionService.Key = ConfigurationManager.AppSettings["EncryptionServiceKey"];
            EncryptionService.IV = ConfigurationManager.AppSettings["EncryptionServiceIV"];
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProjectSchema.xml"), Path.Combine(folder, "ProjectSchema.xml"));
            container.Register(Component.For<PathProviderService>().Instance(new PathProviderService(folder, null, null, null, null, null, null)).Named("controlDemoPaths").IsDefault());
            container.Resolve<ProjectSessionService>("projectInfoListService").SaveProjectSessionList(new List<ProjectSessionInfo> { session });

            // A data session with the control mappings makes the tables, which the sample then fills.
            var parametros = new WorkSpaceDataSessionBuilder().GetDalServiceParameters(session, null, null);
            parametros.MappingFiles = container.Resolve<NHibernateConfigInfo>("nHibernateConfigInfoModulo2").MappingFiles;
            container.Resolve<ISessionsContainer>().CreateProvider(session.ProjectSessionId, parametros, new List<XmlDocument>());
            if (!loaded)
            using (var connection = SqlServerTests.Connect(session.DataBaseName))
                new SqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "ControlDemo.sql")), connection).ExecuteNonQuery();
            loaded = true;

            var form = new MainForm(container);
            form.AbrirProyecto(SessionId);
            return form;
        }
    }
}
