// Stand-in for DevExpress XtraBars: BarItem, a command shown by its links on bars and popup menus.
// Each link shows as a ToolStrip item; clicking it raises ItemClick. Setting a property to the value it has
// redraws nothing, so the command manager's update on every idle moment costs nothing when nothing changed.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> shown = new List<ToolStripItem>();
        private string caption = string.Empty;
        private string hint;
        private Image glyph;
        private Image largeGlyph;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private BarItemPaintStyle paintStyle;

        public string Name { get; set; }

        public int Id { get; set; }

        public object Tag { get; set; }

        public int ImageIndex { get; set; } = -1;

        public int LargeImageIndex { get; set; } = -1;

        public BarShortcut ItemShortcut { get; set; }

        public BarItemLinkAlignment Alignment { get; set; }

        public Size MinSize { get; set; }

        public ImageOptions ImageOptions { get; } = new ImageOptions();

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();

        public string Caption
        {
            get { return caption; }
            set { if (caption != (value ?? string.Empty)) { caption = value ?? string.Empty; UpdateShown(); } }
        }

        public string Hint
        {
            get { return hint; }
            set { if (hint != value) { hint = value; UpdateShown(); } }
        }

        public Image Glyph
        {
            get { return glyph; }
            set { if (glyph != value) { glyph = value; UpdateShown(); } }
        }

        public Image LargeGlyph
        {
            get { return largeGlyph; }
            set { if (largeGlyph != value) { largeGlyph = value; UpdateShown(); } }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { if (enabled != value) { enabled = value; UpdateShown(); } }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { if (visibility != value) { visibility = value; UpdateShown(); } }
        }

        public BarItemPaintStyle PaintStyle
        {
            get { return paintStyle; }
            set { paintStyle = value; UpdateShown(); }
        }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Makes the ToolStrip item that shows a link of this item on a bar or in a menu.</summary>
        internal ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = CreateView(link, inMenu);
            view.Tag = link;
            shown.Add(view);
            view.Disposed += delegate { shown.Remove(view); };
            UpdateView(view, inMenu);
            return view;
        }

        protected virtual ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            ToolStripItem view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            view.Click += delegate { OnItemClick(new ItemClickEventArgs(this, link)); };
            return view;
        }

        protected virtual void UpdateView(ToolStripItem view, bool inMenu)
        {
            view.Text = caption;
            view.ToolTipText = hint;
            view.Image = inMenu ? glyph : ShownGlyph ?? glyph;
            view.Enabled = enabled;
            view.Visible = visibility != BarItemVisibility.Never;
            view.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            if (!inMenu)
            {
                view.DisplayStyle = view.Image == null || paintStyle == BarItemPaintStyle.CaptionGlyph ? ToolStripItemDisplayStyle.ImageAndText
                    : paintStyle == BarItemPaintStyle.Caption || ShowCaption ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            }
        }

        /// <summary>The image a bar shows for this item.</summary>
        protected virtual Image ShownGlyph => glyph;

        /// <summary>Whether a bar shows the caption beside the image.</summary>
        protected virtual bool ShowCaption => true;

        protected void UpdateShown()
        {
            foreach (ToolStripItem view in shown.ToArray())
            {
                UpdateView(view, view.Owner is ToolStripDropDown);
            }
        }

        protected virtual void OnItemClick(ItemClickEventArgs e)
        {
            ItemClick?.Invoke(this, e);
        }
    }
}
