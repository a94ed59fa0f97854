// Stand-in for DevExpress XtraEditors.Controls: EditorButton, a button of a button editor.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        /// <summary>
        /// This stub drops width, isLeft, shortcut, the four appearances, superTip and
        /// toolTipAnchor; DevExpress keeps each on the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions, KeyShortcut shortcut, AppearanceObject appearance, AppearanceObject appearanceHovered, AppearanceObject appearancePressed, AppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor)
            : this(kind)
        {
            Caption = caption;
            Enabled = enabled;
            Visible = visible;
            ImageOptions = imageOptions;
            ToolTip = toolTip;
            Tag = tag;
        }

        public ButtonPredefines Kind { get; set; }

        public EditorButtonImageOptions ImageOptions { get; set; } = new EditorButtonImageOptions();

        public string ToolTip { get; set; }

        public string Caption { get; set; }

        public object Tag { get; set; }

        public bool Visible { get; set; } = true;

        public bool Enabled { get; set; } = true;

        /// <summary>The text the button shows for its kind.</summary>
        public string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption))
                {
                    return Caption;
                }
                return Kind == ButtonPredefines.Combo ? "v" : Kind == ButtonPredefines.Glyph && ImageOptions.Image != null ? string.Empty : "...";
            }
        }
    }
}
