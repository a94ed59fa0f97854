// Stand-in for DevExpress XtraEditors: LabelControl, a label over Label.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate
            {
                Appearance.ApplyTo(this);
                TextAlign = ToContentAlignment(Appearance.TextOptions);
            };
        }

        public AppearanceObject Appearance { get; }

        /// <summary>
        /// Stored only; DevExpress takes the label's appearance from its style controller, but this
        /// class never reads it.
        /// </summary>
        public object StyleController { get; set; }

        public LabelLineOrientation LineOrientation { get; set; }

        /// <summary>
        /// Stored only; DevExpress draws a line beside the text when this is true, while this class
        /// draws none and also ignores LineOrientation.
        /// </summary>
        public bool LineVisible { get; set; }

        /// <summary>None keeps the given size; Vertical keeps the width and wraps the text; the others fit the text.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                FitHeight();
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            FitHeight();
        }

        /// <summary>In Vertical mode the label keeps its width and grows to the height of its wrapped text.</summary>
        private void FitHeight()
        {
            if (autoSizeMode == LabelAutoSizeMode.Vertical && Width > 0)
            {
                int height = TextRenderer.MeasureText(Text, Font, new System.Drawing.Size(Width, int.MaxValue), TextFormatFlags.WordBreak).Height;
                if (height != Height)
                {
                    Height = height;
                }
            }
        }

        private static System.Drawing.ContentAlignment ToContentAlignment(TextOptions options)
        {
            int column = options.HAlignment == HorzAlignment.Center ? 1 : options.HAlignment == HorzAlignment.Far ? 2 : 0;
            int row = options.VAlignment == VertAlignment.Center ? 1 : options.VAlignment == VertAlignment.Bottom ? 2 : 0;
            return (System.Drawing.ContentAlignment)(1 << (row * 4 + column));
        }
    }
}
