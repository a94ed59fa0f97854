/*
 * Specializes the base column builder for tree lists by wrapping the view in a
 * CustomColumnTreeView; a view that is not a TreeList is passed on as null.
 */
namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using JalreRex.Commons.Data;
    using DevExpress.XtraTreeList;

    public class XtraTreeListColumnBuilder : BaseColumnBuilder
    {
        public XtraTreeListColumnBuilder(CustomTypeInfo aTypeInfo, TreeList aTreeView)
            : base(aTypeInfo, aTreeView)
        {
        }

        protected override ICustomColumnView GetCustomizableView(object aView)
        {
            return new CustomColumnTreeView(aView as TreeList);
        }
    }
}
