using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Control.AdministradorReportes.Reportes;
using Opus.Control.AdministradorReportes.Servicios;
using Opus.Planet.AdministradorReportes;
using Opus.Planet.AdministradorReportes.Services;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 043's report discovery over App: each module's public reports are found by [ReportePublico], and the types marked
    /// [KnownTypeToReportCfg] are the ones a report's saved parameters may hold.
    /// </summary>
    public class ReportDiscoveryTests
    {
        [Fact]
        public void EachModuleListsItsOwnPublicReportsOfAppByTheirDisplayName()
        {
            var modulo1 = new ServicioReportesUsuarioModulo1();
            var modulo2 = new ServicioReportesUsuarioModulo2();

            // Only exported types that declare ReportePublico themselves count, because the
            // attribute is not looked up on base classes.
            var publicos = typeof(ReportTelrovikBase).Assembly.GetExportedTypes().Where(t => t.IsDefined(typeof(ReportePublicoAttribute), false)).ToList();
            // Each module's keys are full type names, split by the report's base class.
            Assert.Equal(publicos.Where(t => typeof(ReporteModulo1Base).IsAssignableFrom(t)).Select(t => t.FullName).OrderBy(n => n), modulo1.TiposReportes.Keys.OrderBy(n => n));
            Assert.Equal(publicos.Where(t => typeof(ReporteModulo2Base).IsAssignableFrom(t)).Select(t => t.FullName).OrderBy(n => n), modulo2.TiposReportes.Keys.OrderBy(n => n));
            Assert.Contains(typeof(Opus.Planet.AdministradorReportes.Reportes.ReporteListadoConceptos).FullName, modulo1.TiposReportes.Keys);
            Assert.DoesNotContain(typeof(ReportePagos).FullName, modulo1.TiposReportes.Keys);
            Assert.Contains(typeof(ReportePagos).FullName, modulo2.TiposReportes.Keys);
            foreach (var tipo in publicos)
            {
                var displayName = tipo.GetCustomAttributes(typeof(DisplayNameAttribute), false).Cast<DisplayNameAttribute>().FirstOrDefault();
                // Any public report that is not a Modulo1 report is expected in module 2.
                var servicio = typeof(ReporteModulo1Base).IsAssignableFrom(tipo) ? (ServicioReportesUsuario)modulo1 : modulo2;
                // Without a DisplayName attribute, the listed name falls back to the bare type
                // name.
                Assert.Equal(displayName?.DisplayName ?? tipo.Name, servicio.TiposReportes[tipo.FullName].Value);
            }
        }

        [Fact]
        public void AParameterOfAKnownTypeIsSavedAndLoadedWithTheReportConfiguration()
        {
            var servicio = new ServicioReportesUsuarioModulo1();
            var reporte = new ReportTelrovikBase();
            reporte.Parameters.Add(new Parameter { Name = "Escala", Type = typeof(Periodicidad), Value = Periodicidad.Quincenal });
            // A unique name per run keeps parallel or repeated runs apart. File.Delete does not
            // throw when saving never created the file.
            string archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rm2x");
            try
            {
                servicio.SaveConfigurationReport(archivo, servicio.CreateReportCfg("Reporte"), reporte);

                // Both sides are compared as objects, so this passes only if the value comes back
                // as a Periodicidad and not as a string or number.
                Assert.Equal(Periodicidad.Quincenal, servicio.LoadConfigurationReport(archivo).ParameterValues["Escala"]);
            }
            finally
            {
                File.Delete(archivo);
            }
        }
    }
}
