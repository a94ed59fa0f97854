// Stand-in for DevExpress XtraLayout: SizeConstraintsType, whether an item keeps its MinSize and MaxSize.
namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType
    {
        Default,
        Custom,
        SupportHorzAlignment
    }
}
