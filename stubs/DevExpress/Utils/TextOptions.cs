// Stand-in for DevExpress Utils: TextOptions, how an appearance lays out its text.
using System.Drawing;

namespace DevExpress.Utils
{
    public class TextOptions
    {
        private readonly AppearanceObject owner;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;
        private Trimming trimming;

        public TextOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public HorzAlignment HAlignment
        {
            get { return hAlignment; }
            set { hAlignment = value; Changed(); }
        }

        public VertAlignment VAlignment
        {
            get { return vAlignment; }
            set { vAlignment = value; Changed(); }
        }

        public WordWrap WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; Changed(); }
        }

        public Trimming Trimming
        {
            get { return trimming; }
            set { trimming = value; Changed(); }
        }

        public void Assign(TextOptions source)
        {
            hAlignment = source.hAlignment;
            vAlignment = source.vAlignment;
            wordWrap = source.wordWrap;
            trimming = source.trimming;
        }

        public StringFormat GetStringFormat()
        {
            StringFormat format = new StringFormat();
            format.Alignment = hAlignment == HorzAlignment.Far ? StringAlignment.Far
                : hAlignment == HorzAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
            format.LineAlignment = vAlignment == VertAlignment.Top ? StringAlignment.Near
                : vAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (wordWrap != WordWrap.Wrap)
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
            }
            format.Trimming = trimming == Trimming.None ? StringTrimming.None : StringTrimming.EllipsisCharacter;
            return format;
        }

        private void Changed()
        {
            owner.Options.UseTextOptions = true;
            owner.OnChanged();
        }
    }
}
