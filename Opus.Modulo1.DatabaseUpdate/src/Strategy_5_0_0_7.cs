using Jalrerex.Container;
using JalreRex.Windows.ProjectSchema.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using JalreRex.Commons.Services;
using System.Linq;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_5_0_0_7 : ModuloUnoUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            InitVistaReporteData();
        }

        /// <summary>
        /// Inserts one VistaReporte row for each name in the semicolon-separated report list of
        /// every proyectoPropuesta view. Each row's title is the report name.
        /// </summary>
        private void InitVistaReporteData()
        {
            var projectSchemaService = IocContainer.Instance.GetContainer().Resolve<IProjectSchemaService>("projectSchemaService");
            var projecType = projectSchemaService.GetProjectType("proyectoPropuesta");
            var views = projecType.GetViews();
            var defaultHeaderOid = GetDefaultReportHeaderOid();

            foreach (IViewDescriptor view in views)
            {
                //presentations
                var vistaNombre = view.Name;

                if (!string.IsNullOrEmpty(view.ReportList))
                {
                    var reportList = view.ReportList.Split(';');
                    SaveVistaReports(vistaNombre, reportList, defaultHeaderOid);
                }
            }
            
        }


        private void SaveVistaReports(string vistaNombre, IEnumerable<string> reportes, int encabezadoReporteId)
        {
            try
            {
                // A failure stops the remaining reports of this view only. The following views are
                // still processed.
                foreach (var reporte in reportes)
                {
                    var generator = new GeneradorOid();
                    var oid = generator.GenerarNextOid(connection);

                    var command = new SqlCommand("Insert into VistaReporte (VistaReporteId, VistaNombre, ReporteNombre, TituloReporte, EncabezadoReporteId) Values(@oid, @vistaNombre, @reporteNombre, @tituloReporte, @encabezadoReporteId)", connection);
                    command.Parameters.AddWithValue("@oid", oid);
                    command.Parameters.AddWithValue("@vistaNombre", vistaNombre);
                    command.Parameters.AddWithValue("@reporteNombre", reporte);
                    command.Parameters.AddWithValue("@tituloReporte", reporte);
                    // An id of 0 means no default header was found, so the column is stored as
                    // NULL.
                    if (encabezadoReporteId > 0)
                    {
                        command.Parameters.AddWithValue("@encabezadoReporteId", encabezadoReporteId);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@encabezadoReporteId", DBNull.Value);
                    }

                    command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("No se pudo importar la descripción del reporte\n" + ex.Message);
            }
        }

        private int GetDefaultReportHeaderOid()
        {
            var command = new SqlCommand("Select EncabezadoReporteId from EncabezadoReporte where Predeterminado = 1", connection);
            var reader = command.ExecuteReader();
            int encabezadoReporteId = 0;

            try
            {
                // If several headers are marked default, the last one read wins. A value that
                // fails to parse resets the id to 0.
                while (reader.Read())
                {
                    int.TryParse(reader[0].ToString(), out encabezadoReporteId);
                }
            }
            finally
            {
                reader.Close();
            }

            return encabezadoReporteId;
        }

    }
}
