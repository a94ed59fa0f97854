using System.Diagnostics;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace Jalrerex.Commons.Services.VisualReporting
{
    /// <summary>
    /// Formato de los controles de sumario, parámetros de moneda y bitácora que usan los métodos
    /// que arman las bandas.
    /// </summary>
    public partial class ServicioManejoDeTags<TObject>
    {
        /// <summary>
        /// Un control que muestra un sumario se imprime en negritas y, si es etiqueta, con dos
        /// decimales y separador de miles.
        /// </summary>
        private void FormatearControlSumario(XRControl control)
        {
            control.Font = new Font(reporte.GetControlFont(control), FontStyle.Bold);
            XRLabel label = control as XRLabel;
            if (label != null)
            {
                label.TextFormatString = "{0:n2}";
            }
        }

        public XRTableCell CreaTableCellEnRow(XRControl control, string fieldName, XRTableRow row)
        {
            return CreaTableCellEnRow(control, fieldName, row, "label" + fieldName);
        }

        public void CreaEtiquetaPieAgrupacion(XRTableRow row, XRControl control, string fieldName)
        {
            CreaEtiquetaPieAgrupacion(row, control, fieldName, "label" + fieldName);
        }

        private Font GetControlFont(XRControl control)
        {
            return reporte.GetControlFont(control);
        }

        private Color GetControlBackColor(XRControl control)
        {
            return reporte.GetControlBackColor(control);
        }

        /// <summary>Bitácora de la construcción del reporte.</summary>
        private static class FileTarea
        {
            public static void Log(string concepto, string valor)
            {
                Trace.WriteLine(concepto + ": " + valor, "ServicioManejoDeTags");
            }
        }
    }
}
