// Stand-in for DevExpress XtraEditors.Mask: MaskType.
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        DateTime,
        Numeric,
        RegEx,
        Simple
    }
}
