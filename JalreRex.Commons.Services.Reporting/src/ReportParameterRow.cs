using DevExpress.XtraVerticalGrid.Rows;

namespace JalreRex.Commons.Services.Reporting
{
    /// <summary>
    /// One option row of the print-options dialog: the option's id, its caption and the value the
    /// user chose (an int index for lists, a bool, a DateTime or a string).
    /// </summary>
    public class ReportParameterRow : EditorRow
    {
        public ReportParameterRow(string id, string caption, object value)
        {
            Id = id;
            Caption = caption;
            Value = value;
        }

        public string Id { get; private set; }
        public string Caption { get; set; }
        public object Value { get; set; }
    }
}
