// Stand-in for DevExpress XtraEditors: ListBoxControl, a list over ListBox. With a DrawItem handler the
// items are drawn by their owner, each with the text and appearance the handler leaves.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private ListBoxDrawItemEventHandler drawItem;
        private BorderStyles borderStyle;

        public ListBoxControl()
        {
            IntegralHeight = false;
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
            }
        }

        public new event ListBoxDrawItemEventHandler DrawItem
        {
            add
            {
                drawItem += value;
                DrawMode = DrawMode.OwnerDrawFixed;
            }
            remove
            {
                drawItem -= value;
            }
        }

        /// <summary>The text shown for the item at an index.</summary>
        public string GetItemText(int index)
        {
            return index >= 0 && index < Items.Count ? GetItemText(Items[index]) : string.Empty;
        }

        /// <summary>Room left of each item's text.</summary>
        protected virtual int TextIndent => 0;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0)
            {
                return;
            }
            object item = Items[e.Index];
            AppearanceObject appearance = new AppearanceObject();
            ListBoxDrawItemEventArgs args = new ListBoxDrawItemEventArgs(item, GetItemText(item), appearance);
            drawItem?.Invoke(this, args);
            e.DrawBackground();
            Color foreColor = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText
                : appearance.ForeColor.IsEmpty ? ForeColor : appearance.ForeColor;
            Font font = appearance.FontStyleDelta == FontStyle.Regular ? Font : new Font(Font, Font.Style | appearance.FontStyleDelta);
            Rectangle textBounds = new Rectangle(e.Bounds.X + TextIndent, e.Bounds.Y, e.Bounds.Width - TextIndent, e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, args.DisplayText, font, textBounds, foreColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
        }
    }
}
