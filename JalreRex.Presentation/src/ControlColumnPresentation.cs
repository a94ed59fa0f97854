namespace JalreRex.Presentation
{
    /// <summary>
    /// A column of a control's presentation, bound to a field and shown under a grid header.
    /// </summary>
    public class ControlColumnPresentation : ColumnPresentation
    {
        public ControlColumnPresentation(ControlPresentation controlPresentation, IGridHeader header, bool visible,
            string caption, string fieldName, string formatString)
            : base(controlPresentation, fieldName)
        {
            Header = header;
            Visible = visible;
            Caption = caption;
            FormatString = formatString;
        }

        protected ControlColumnPresentation()
        {
        }
    }
}
