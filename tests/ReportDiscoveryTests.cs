using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using JalreRex.Commons.Services.Reporting.Custom;
using Opus.Control.AdministradorReportes.Reportes;
using Opus.Planet.AdministradorReportes.Services;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 043's report discovery over App: the public reports are found by [ReportePublico], and the types marked
    /// [KnownTypeToReportCfg] are the ones a report's saved parameters may hold.
    /// </summary>
    public class ReportDiscoveryTests
    {
        [Fact]
        public void DiscoveryListsThePublicReportsOfAppByTheirDisplayName()
        {
            var servicio = new ServicioReportesUsuarioModulo1();

            var publicos = typeof(ReportTelrovikBase).Assembly.GetExportedTypes().Where(t => t.IsDefined(typeof(ReportePublicoAttribute), false)).ToList();
            Assert.Equal(publicos.Select(t => t.FullName).OrderBy(n => n), servicio.TiposReportes.Keys.OrderBy(n => n));
            Assert.Contains(typeof(Opus.Planet.AdministradorReportes.Reportes.ReporteListadoConceptos).FullName, servicio.TiposReportes.Keys);
            Assert.Contains(typeof(ReportePagos).FullName, servicio.TiposReportes.Keys);
            foreach (var tipo in publicos)
            {
                var displayName = tipo.GetCustomAttributes(typeof(DisplayNameAttribute), false).Cast<DisplayNameAttribute>().FirstOrDefault();
                Assert.Equal(displayName?.DisplayName ?? tipo.Name, servicio.TiposReportes[tipo.FullName].Value);
            }
        }

        [Fact]
        public void AParameterOfAKnownTypeIsSavedAndLoadedWithTheReportConfiguration()
        {
            var servicio = new ServicioReportesUsuarioModulo1();
            var reporte = new ReportTelrovikBase();
            reporte.Parameters.Add(new Parameter { Name = "Escala", Type = typeof(Periodicidad), Value = Periodicidad.Quincenal });
            string archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rm2x");
            try
            {
                servicio.SaveConfigurationReport(archivo, servicio.CreateReportCfg("Reporte"), reporte);

                Assert.Equal(Periodicidad.Quincenal, servicio.LoadConfigurationReport(archivo).ParameterValues["Escala"]);
            }
            finally
            {
                File.Delete(archivo);
            }
        }
    }
}
