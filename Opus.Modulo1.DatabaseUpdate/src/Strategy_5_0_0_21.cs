using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Links each VistaReporte row to the ControlPresentation whose DescriptorName equals its
    /// VistaNombre. It then deletes rows that no presentation matched.
    /// </summary>
    public class Strategy_5_0_0_21 : ModuloUnoUpdateStrategy
    {
        public override void Update(string version)
        {
            base.Update(version);
            UpdateVistaReporte();
        }

        private struct Presentation
        {
            public int Oid { get; set; }
            public string VistaNombre { get; set; }
        }

        private void AsignarControlPresentationEnVistaReporte(int controlPresentationId, string vistaNombre)
        {
            var vistaReporteCommand = new SqlCommand("update VistaReporte set ControlPresentationId = @controlPresentationId where VistaNombre = @vistaNombre", connection);
            vistaReporteCommand.Parameters.AddWithValue("@controlPresentationId", controlPresentationId);
            vistaReporteCommand.Parameters.AddWithValue("@vistaNombre", vistaNombre);
            vistaReporteCommand.ExecuteNonQuery();
                
        }

        private void UpdateVistaReporte()
        {
            var queryPresentation = new SqlCommand("Select ControlPresentationId, DescriptorName from ControlPresentation", connection);
            // The reader is drained into a list and closed before any update runs, because this
            // connection cannot run another command while a reader is open.
            var reader = queryPresentation.ExecuteReader();

            IList<Presentation> presentationList = new List<Presentation>();

            while (reader.Read())
            {
                presentationList.Add(new Presentation() { Oid = reader.GetInt32(0), VistaNombre = reader.GetString(1) });
            }

            reader.Close();

            // Views with no VistaReporte rows are not affected, because each update only touches
            // rows whose name matches.
            foreach (var presesntation in presentationList)
            {
                AsignarControlPresentationEnVistaReporte(presesntation.Oid, presesntation.VistaNombre);
            }

            // Se eliminan Reportes que no esten asociados a ninguna vista
            var removeReportsWithoutPresentationCommand = new SqlCommand("Delete from VistaReporte where ControlPresentationId is null", connection);
            removeReportsWithoutPresentationCommand.ExecuteNonQuery();
        }
    }
}
