/*
 * View-info for a repository editor item. It passes the item to the base constructor and returns
 * the base object state unchanged, adding no logic of its own.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;

namespace JalreRex.Gui
{
    internal class UdfErrorButtonInfo : BaseEditViewInfo
    {
        public UdfErrorButtonInfo(RepositoryItem item)
            : base(item)
        {
        }

        protected override ObjectState CalcObjectState()
        {
            return base.CalcObjectState();
        }
    }
}
