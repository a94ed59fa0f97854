// Stand-in for DevExpress XtraTreeList: TreeListStringId, the ids of the TreeList's own texts;
// the items of the column menu carry them as their Tag.
namespace DevExpress.XtraTreeList.Localization
{
    public enum TreeListStringId
    {
        MenuColumnBestFit,
        MenuColumnColumnCustomization,
        MenuColumnFilterEditor,
        MenuColumnAutoFilterRowHide
    }
}
