// Stand-in for DevExpress XtraEditors: PopupContainerEdit, an editor that drops down its PopupControl.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupContainerEdit : PopupBaseEdit
    {
        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)PropertiesCore;

        protected override RepositoryItemTextEdit PropertiesCore { get; } = new RepositoryItemPopupContainerEdit();

        protected override Control CreatePopupControl()
        {
            return Properties.PopupControl;
        }
    }
}
