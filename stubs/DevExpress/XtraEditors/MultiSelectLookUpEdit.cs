// Stand-in for DevExpress XtraEditors: MultiSelectLookUpEdit, a lookup editor that the parameters
// form of the reports names beside LookUpEdit; it picks from its data source as LookUpEdit does.
namespace DevExpress.XtraEditors
{
    public class MultiSelectLookUpEdit : LookUpEdit
    {
    }
}
