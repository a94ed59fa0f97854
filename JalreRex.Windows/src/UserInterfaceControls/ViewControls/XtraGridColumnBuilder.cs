/*
 * Specializes the base column builder for grid views by wrapping the view in a
 * CustomColumnGridView; a view that is not a ColumnView is passed on as null.
 */
namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using JalreRex.Commons.Data;
    using DevExpress.XtraGrid.Views.Base;

    public class XtraGridColumnBuilder : BaseColumnBuilder
    {
        public XtraGridColumnBuilder(CustomTypeInfo typeInfo, ColumnView columnView)
            : base(typeInfo, columnView)
        {
        }

        protected override ICustomColumnView GetCustomizableView(object aView)
        {
            return new CustomColumnGridView(aView as ColumnView);
        }
    }
}
