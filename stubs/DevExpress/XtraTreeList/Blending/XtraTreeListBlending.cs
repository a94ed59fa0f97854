// Stand-in for DevExpress XtraTreeList: XtraTreeListBlending, a component that would blend a
// tree's colours with its background. It has no visible effect here.
namespace DevExpress.XtraTreeList.Blending
{
    public class XtraTreeListBlending
    {
    }
}
