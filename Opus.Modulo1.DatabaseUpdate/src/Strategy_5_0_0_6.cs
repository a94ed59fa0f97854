using Jalrerex.Container;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services;
using JalreRex.Presentation.Reporting;
using JalreRex.Windows.ProjectSession;
using JalreRex.Windows.ProjectSchema.Interfaces;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_5_0_0_6 : ModuloUnoUpdateStrategy
    {
        /// <summary>
        /// The base update runs first, so the EncabezadoReporte table is expected to exist before
        /// the inserts.
        /// </summary>
        public override void Update(string version)
        {
            base.Update(version);
            ImportHeaders();
        }

        private void ImportHeaders()
        {
            try
            {
                // The header carried over from the previous version is tried first. If it was
                // saved, the standard header is stored as not default. Otherwise the standard
                // header becomes the default.
                var processSuccess = ImportDefaultHeader();
                var pathProviderService = IocContainer.Instance.GetContainer().Resolve<PathProviderService>();
                var reportPath = Path.Combine(pathProviderService.ApplicationReportsPath, "base.encabezado");
                var baseHeader = ImportarConfiguracionReporte(reportPath, "Estándar", !processSuccess);
                SaveHeader(baseHeader);
            }
            catch (Exception ex)
            {
                // Any failure, including a missing base.encabezado, is only reported to the user,
                // and the update goes on.
                XtraMessageBox.Show("No se pudo importar el formato de encabezado predefinido. \nEs necesario hacerlo manualmente utilizando la opción \"Configuraciones de página\" del menú Informes. \nPara mayores detalles consulte con soporte técnico de OPUS \nError en: " + ex.Message, System.Windows.Forms.Application.ProductName);
            }
        }

        private bool ImportDefaultHeader()
        {
            try
            {
                var projectSessionId = GetProjectSessionId();
                var pathProviderService = IocContainer.Instance.GetContainer().Resolve<PathProviderService>();
                var fileName = Path.Combine(pathProviderService.ApplicationHeadersPath, projectSessionId + ".encabezado");

                // Any failure here, such as a missing file, makes this return false instead of
                // throwing.
                var header = ImportarConfiguracionReporte(fileName, "Personalizado (de versión anterior)", true);
                SaveHeader(header);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private EncabezadoReporte ImportarConfiguracionReporte(string fileName, string headerName, bool isDefault)
        {
            var reporte = ObtenerEncabezadoDesdeArchivo(fileName);
            reporte.Name = headerName;
            var stream = new MemoryStream();
            reporte.SaveLayout(stream);

            return new EncabezadoReporte
            {
                Nombre = headerName,
                Predeterminado = isDefault,
                Encabezado = stream.ToArray()
            };
        }

        private string GetProjectSessionId()
        {
            ProjectSessionService projectSessionService = new ProjectSessionService(IocContainer.Instance.GetContainer().Resolve<PathProviderService>(), "ProjectSessionList.xml");
            // The session is matched on both the database name and the server, with exact string
            // comparison.
            var projectSession = projectSessionService.GetProjectSessionList().FirstOrDefault(s => s.DataBaseName == connection.Database && s.Path == connection.DataSource);
            if (projectSession != null)
            {
                return projectSession.ProjectSessionId;
            }

            return null;
        }


        private void SaveHeader(EncabezadoReporte header)
        {
            var generator = new GeneradorOid();
            var oid = generator.GenerarNextOid(connection);

            var command = new SqlCommand("Insert into EncabezadoReporte (EncabezadoReporteId, Nombre, Encabezado, Predeterminado) Values(@oid, @name, @header, @isDefault)", connection);
            command.Parameters.AddWithValue("@oid", oid);
            command.Parameters.AddWithValue("@name", header.Nombre);
            command.Parameters.AddWithValue("@header", header.Encabezado);
            command.Parameters.AddWithValue("@isDefault", header.Predeterminado);

            command.ExecuteNonQuery();
        }

        private XtraReport ObtenerEncabezadoDesdeArchivo(string fileName)
        {
            // A missing file is raised explicitly so that callers treat it as a failed import.
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException(fileName);
            }

            var report = new XtraReport();
            report.LoadLayout(fileName);
            report.DisplayName = Path.GetFileNameWithoutExtension(fileName);
            return report;
        }
    }
}
