// Stand-in for DevExpress XtraTab: XtraTabControl, tab pages over TabControl. With a close-button
// mode set, the selected tab shows a "×" that raises CloseButtonClick.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private ClosePageButtonShowMode closePageButtonShowMode;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public TabButtons HeaderButtons { get; set; }

        public TabButtonShowMode HeaderButtonsShowMode { get; set; }

        public ClosePageButtonShowMode ClosePageButtonShowMode
        {
            get { return closePageButtonShowMode; }
            set
            {
                closePageButtonShowMode = value;
                DrawMode = value == ClosePageButtonShowMode.Default ? TabDrawMode.Normal : TabDrawMode.OwnerDrawFixed;
                Padding = value == ClosePageButtonShowMode.Default ? new Point(6, 3) : new Point(14, 3);
            }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public event EventHandler CloseButtonClick;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(SelectedTabPage));
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (TabPages.Count == 1)
            {
                OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            Rectangle bounds = GetTabRect(e.Index);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, bounds, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.LeftAndRightPadding);
            // Only the selected tab gets the "×" here, whatever the mode; DevExpress draws one on
            // every tab in InAllTabPageHeaders mode.
            if (e.Index == SelectedIndex)
            {
                TextRenderer.DrawText(e.Graphics, "×", Font, CloseButtonBounds(bounds), ForeColor);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (closePageButtonShowMode != ClosePageButtonShowMode.Default && SelectedIndex >= 0
                && CloseButtonBounds(GetTabRect(SelectedIndex)).Contains(e.Location))
            {
                CloseButtonClick?.Invoke(this, EventArgs.Empty);
            }
        }

        private static Rectangle CloseButtonBounds(Rectangle tab)
        {
            return new Rectangle(tab.Right - 16, tab.Top + (tab.Height - 14) / 2, 14, 14);
        }
    }
}
