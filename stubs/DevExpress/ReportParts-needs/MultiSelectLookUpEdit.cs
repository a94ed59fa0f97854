// Stand-in for DevExpress XtraEditors (needed by 043's report parameters form): MultiSelectLookUpEdit, a
// look-up editor of the parameters panel.
namespace DevExpress.XtraEditors
{
    public class MultiSelectLookUpEdit : LookUpEdit
    {
    }
}
