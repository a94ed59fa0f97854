// Stand-in for DevExpress XtraLayout: LayoutControl, a panel that places its controls by the cells of
// its Root group: at the cells' designer locations and sizes, or stacked top to bottom where a cell has
// no size. Each visible caption is a Label at the cell's left (or right); group captions are painted.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private const int RootPadding = 10;
        private const int GroupCaptionHeight = 20;
        private readonly List<KeyValuePair<LayoutControlGroup, Rectangle>> groupBounds = new List<KeyValuePair<LayoutControlGroup, Rectangle>>();
        private LayoutControlGroup root;

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                root = value;
                root.Owner = this;
                PerformLayout();
            }
        }

        public LayoutControlItems Items { get; } = new LayoutControlItems();

        public bool AllowCustomizationMenu { get; set; } = true;

        public OptionsView OptionsView { get; } = new OptionsView();

        internal void OnItemRemoved(BaseLayoutItem item)
        {
            Hide(item);
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            groupBounds.Clear();
            if (root != null)
            {
                Rectangle area = ClientRectangle;
                area.Inflate(-RootPadding, -RootPadding);
                Arrange(root, area);
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (KeyValuePair<LayoutControlGroup, Rectangle> group in groupBounds)
            {
                Rectangle bounds = group.Value;
                e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                if (group.Key.TextVisible)
                {
                    TextRenderer.DrawText(e.Graphics, group.Key.Text, Font, new Point(bounds.X + 4, bounds.Y + 3), ForeColor);
                }
            }
        }

        private void Arrange(LayoutControlGroup group, Rectangle area)
        {
            int top = area.Y;
            foreach (BaseLayoutItem item in group.Items)
            {
                if (item.Visibility == LayoutVisibility.Never)
                {
                    Hide(item);
                    continue;
                }
                Rectangle bounds;
                if (item.Size.IsEmpty)
                {
                    bounds = new Rectangle(area.X, top, area.Width, PreferredHeight(item));
                    top = bounds.Bottom;
                }
                else
                {
                    bounds = new Rectangle(area.Location + (Size)item.Location, item.Size);
                }
                LayoutControlGroup childGroup = item as LayoutControlGroup;
                if (childGroup != null)
                {
                    Rectangle inner = bounds;
                    if (childGroup.GroupBordersVisible)
                    {
                        groupBounds.Add(new KeyValuePair<LayoutControlGroup, Rectangle>(childGroup, bounds));
                        inner = Rectangle.FromLTRB(bounds.Left + 5, bounds.Top + (childGroup.TextVisible ? GroupCaptionHeight : 5), bounds.Right - 5, bounds.Bottom - 5);
                    }
                    Arrange(childGroup, inner);
                }
                else if (item is LayoutControlItem controlItem && controlItem.Control != null)
                {
                    Place(controlItem, bounds, group.OptionsItemText.TextToControlDistance);
                }
            }
        }

        private void Place(LayoutControlItem item, Rectangle bounds, int distance)
        {
            bounds.Inflate(-2, -2);
            Control control = item.Control;
            if (control.Parent != this)
            {
                Controls.Add(control);
            }
            control.Visible = true;
            if (item.TextVisible && !string.IsNullOrEmpty(item.Text))
            {
                if (item.Label == null)
                {
                    item.Label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
                    Controls.Add(item.Label);
                }
                int textWidth = item.TextSize.Width > 0 ? item.TextSize.Width : TextRenderer.MeasureText(item.Text, Font).Width;
                bool right = item.TextLocation == Locations.Right;
                item.Label.Text = item.Text;
                item.Label.Visible = true;
                item.Label.Bounds = new Rectangle(right ? bounds.Right - textWidth : bounds.X, bounds.Y, textWidth, bounds.Height);
                bounds.Width -= textWidth + distance;
                if (!right)
                {
                    bounds.X += textWidth + distance;
                }
            }
            else if (item.Label != null)
            {
                item.Label.Visible = false;
            }
            control.Bounds = bounds.Width > 0 && bounds.Height > 0 ? bounds : control.Bounds;
        }

        private int PreferredHeight(BaseLayoutItem item)
        {
            LayoutControlGroup group = item as LayoutControlGroup;
            if (group != null)
            {
                int height = group.GroupBordersVisible ? (group.TextVisible ? GroupCaptionHeight : 5) + 5 : 0;
                foreach (BaseLayoutItem child in group.Items)
                {
                    if (child.Visibility != LayoutVisibility.Never)
                    {
                        height += child.Size.IsEmpty ? PreferredHeight(child) : child.Size.Height;
                    }
                }
                return height;
            }
            Control control = (item as LayoutControlItem)?.Control;
            return control != null ? control.Height + 4 : item.MinSize.Height;
        }

        private static void Hide(BaseLayoutItem item)
        {
            if (item is LayoutControlGroup group)
            {
                foreach (BaseLayoutItem child in group.Items)
                {
                    Hide(child);
                }
            }
            else if (item is LayoutControlItem controlItem)
            {
                if (controlItem.Control != null)
                {
                    controlItem.Control.Visible = false;
                }
                if (controlItem.Label != null)
                {
                    controlItem.Label.Visible = false;
                }
            }
        }
    }
}
