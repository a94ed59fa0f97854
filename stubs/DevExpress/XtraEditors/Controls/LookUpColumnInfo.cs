// Stand-in for DevExpress XtraEditors.Controls: LookUpColumnInfo, a column of a lookup editor's list.
using DevExpress.Data;

namespace DevExpress.XtraEditors.Controls
{
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption)
            : this(fieldName, 0, caption)
        {
        }

        public LookUpColumnInfo(string fieldName, int width, string caption)
        {
            FieldName = fieldName;
            Width = width;
            Caption = caption;
        }

        public string FieldName { get; set; }

        public int Width { get; set; }

        public string Caption { get; set; }

        public bool Visible { get; set; } = true;

        /// <summary>The order the lookup list shows its items in by this column.</summary>
        public ColumnSortOrder SortOrder { get; set; }
    }
}
