using DevExpress.XtraReports.UI;

namespace Jalrerex.Commons.Services.VisualReporting
{
    /// <summary>
    /// La forma corta de CreaCeldaEnRow; el nombre de la etiqueta se forma con el campo, como en
    /// CreaCeldaEnRow(row, control, fieldName).
    /// </summary>
    public partial class ServicioManejoDeTags<TObject>
    {
        /// <summary>
        /// A cell under the control, bound to the field (and the given binding) when it resolves
        /// as a property, else showing the text as it is (empty when there is none). With alinea
        /// the label takes the control's text alignment.
        /// </summary>
        public XRTableCell CreaCeldaEnRow(XRTableRow row, XRControl control, string fieldName = "", bool alinea = false, XRBinding binding = null)
        {
            XRTableCell tableCell = CreaCeldaEnRow(row, control, fieldName, "label" + fieldName, false, binding);
            XRLabel label = (XRLabel)tableCell.Controls[0];
            if (reporte.GetDesglosePropertyDescriptor(fieldName) == null)
            {
                label.Text = fieldName;
            }
            if (alinea)
            {
                label.TextAlignment = control.TextAlignment;
            }
            return tableCell;
        }
    }
}
