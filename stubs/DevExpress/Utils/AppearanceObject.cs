// Stand-in for DevExpress Utils: AppearanceObject, the colours, font and text layout of an element.
// Controls that own one apply it when Changed is raised; painters draw with it.
using System;
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public class AppearanceObject : ICloneable
    {
        private Color backColor = Color.Empty;
        private Color backColor2 = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;
        private FontStyle fontStyleDelta;

        public AppearanceObject()
        {
            TextOptions = new TextOptions(this);
        }

        public event EventHandler Changed;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Options.UseBackColor = true; OnChanged(); }
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Options.UseForeColor = true; OnChanged(); }
        }

        public Font Font
        {
            get { return font ?? SystemFonts.DefaultFont; }
            set { font = value; Options.UseFont = true; OnChanged(); }
        }

        public FontStyle FontStyleDelta
        {
            get { return fontStyleDelta; }
            set { fontStyleDelta = value; OnChanged(); }
        }

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public TextOptions TextOptions { get; }

        public void Assign(AppearanceObject source)
        {
            backColor = source.backColor;
            backColor2 = source.backColor2;
            foreColor = source.foreColor;
            font = source.font;
            fontStyleDelta = source.fontStyleDelta;
            Options.Assign(source.Options);
            TextOptions.Assign(source.TextOptions);
            OnChanged();
        }

        public virtual object Clone()
        {
            AppearanceObject copy = new AppearanceObject();
            copy.Assign(this);
            return copy;
        }

        /// <summary>The font with FontStyleDelta added.</summary>
        public Font GetFont()
        {
            return fontStyleDelta == FontStyle.Regular ? Font : new Font(Font, Font.Style | fontStyleDelta);
        }

        public Color GetForeColor()
        {
            return foreColor.IsEmpty ? SystemColors.ControlText : foreColor;
        }

        public Brush GetBackBrush(GraphicsCache cache)
        {
            return cache.GetSolidBrush(backColor.IsEmpty ? SystemColors.Window : backColor);
        }

        public SizeF CalcTextSize(GraphicsCache cache, string text, int width)
        {
            return width > 0
                ? cache.Graphics.MeasureString(text ?? string.Empty, GetFont(), width, TextOptions.GetStringFormat())
                : cache.Graphics.MeasureString(text ?? string.Empty, GetFont());
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            using (StringFormat format = TextOptions.GetStringFormat())
            {
                cache.Graphics.DrawString(text ?? string.Empty, GetFont(), cache.GetSolidBrush(GetForeColor()), bounds, format);
            }
        }

        /// <summary>Puts the set colours and font on a Windows Forms control.</summary>
        public void ApplyTo(System.Windows.Forms.Control control)
        {
            if (!backColor.IsEmpty)
            {
                control.BackColor = backColor;
            }
            if (!foreColor.IsEmpty)
            {
                control.ForeColor = foreColor;
            }
            if (font != null || fontStyleDelta != FontStyle.Regular)
            {
                control.Font = GetFont();
            }
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
