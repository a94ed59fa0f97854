// Stand-in for DevExpress XtraEditors: RepositoryItemColorEdit, the settings of a colour editor.
using System.Drawing;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemColorEdit : RepositoryItemButtonEdit
    {
        public override string DisplayText(object value)
        {
            return value is Color ? ((Color)value).Name : base.DisplayText(value);
        }
    }
}
