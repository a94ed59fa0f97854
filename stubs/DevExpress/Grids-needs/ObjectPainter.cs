// Stand-in for DevExpress Utils.Drawing (needed by the grid and tree stand-ins): the painters
// that measure elements: a header adds its padding around its content, a glyph is its image.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class ObjectPainter
    {
        public virtual Rectangle CalcObjectMinBounds(ObjectInfoArgs e)
        {
            return CalcBoundsByClientRectangle(e, Rectangle.Empty);
        }

        public virtual Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e, Rectangle client)
        {
            return client;
        }

        public virtual void DrawObject(ObjectInfoArgs e)
        {
        }
    }

    /// <summary>Draws an indicator cell: a raised box with its text, or the focused-row arrow.</summary>
    public class IndicatorObjectPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            IndicatorObjectInfoArgs info = (IndicatorObjectInfoArgs)e;
            e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
            System.Windows.Forms.ControlPaint.DrawBorder3D(e.Graphics, e.Bounds, System.Windows.Forms.Border3DStyle.RaisedInner);
            string text = info.DisplayText ?? (info.ImageIndex >= 0 ? "\u25BA" : null);
            if (text != null)
            {
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
                {
                    e.Graphics.DrawString(text, SystemFonts.DefaultFont, SystemBrushes.ControlText, e.Bounds, format);
                }
            }
        }
    }

    public class HeaderObjectPainter : ObjectPainter
    {
        private const int Padding = 3;

        public override Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e, Rectangle client)
        {
            return Rectangle.Inflate(client, Padding, Padding);
        }
    }

    public class GlyphElementPainter : ObjectPainter
    {
        public override Rectangle CalcObjectMinBounds(ObjectInfoArgs e)
        {
            GlyphElementInfoArgs glyph = e as GlyphElementInfoArgs;
            return new Rectangle(Point.Empty, glyph == null ? Size.Empty : glyph.GlyphSize);
        }
    }
}
