// Stand-in for DevExpress XtraEditors: PopupBaseEdit, a button editor whose combo button opens a drop-down
// (a ToolStripDropDown hosting the control that CreatePopupControl makes).
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public abstract class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown dropDown;

        protected PopupBaseEdit()
        {
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }

        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)PropertiesCore;

        public bool IsPopupOpen => dropDown != null && dropDown.Visible;

        /// <summary>
        /// This stub raises no QueryPopUp, so the drop-down cannot be cancelled before it opens,
        /// unlike DevExpress.
        /// </summary>
        public void ShowPopup()
        {
            if (IsPopupOpen)
            {
                return;
            }
            Control content = CreatePopupControl();
            if (content == null)
            {
                return;
            }
            content.Size = Properties.PopupFormSize;
            dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(new ToolStripControlHost(content) { AutoSize = false, Size = content.Size, Margin = Padding.Empty });
            dropDown.Show(this, 0, Height);
            Properties.RaisePopup(this);
        }

        public void ClosePopup()
        {
            dropDown?.Close();
        }

        /// <summary>The control the drop-down shows.</summary>
        protected abstract Control CreatePopupControl();

        protected override void OnButtonClick(ButtonPressedEventArgs e)
        {
            base.OnButtonClick(e);
            if (e.Button.Kind == ButtonPredefines.Combo)
            {
                ShowPopup();
            }
        }
    }
}
