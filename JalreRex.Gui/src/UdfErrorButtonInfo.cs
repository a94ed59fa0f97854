/*
 * DevExpress editor view-info for a user-defined-field error button; CalcObjectState always
 * returns ObjectState.Normal, so hover and pressed states are not reflected in how the button is
 * painted.
 */
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using JalreRex.Data.Services.UserDefinedFields;

namespace JalreRex.Gui
{
    class UdfErrorButtonInfo : BaseEditViewInfo
    {
        public UdfErrorButtonInfo(RepositoryItem item) : base(item)
        {
        }

        protected override global::DevExpress.Utils.Drawing.ObjectState CalcObjectState()
        {
            return ObjectState.Normal;
        }
    }
}
