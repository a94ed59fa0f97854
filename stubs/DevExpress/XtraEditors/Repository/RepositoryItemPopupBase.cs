// Stand-in for DevExpress XtraEditors: RepositoryItemPopupBase, the settings of an editor with a drop-down.
using System;
using System.Drawing;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public Size PopupFormSize { get; set; } = new Size(250, 200);

        public bool ShowPopupCloseButton { get; set; } = true;

        public event EventHandler Popup;

        /// <summary>Raises Popup when an editor of these settings opens its drop-down.</summary>
        public void RaisePopup(object editor)
        {
            Popup?.Invoke(editor, EventArgs.Empty);
        }
    }
}
