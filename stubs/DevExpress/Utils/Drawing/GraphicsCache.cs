// Stand-in for DevExpress Utils.Drawing: GraphicsCache, a Graphics with cached brushes for painters.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils.Drawing
{
    public partial class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();

        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }

        public Brush GetSolidBrush(Color color)
        {
            SolidBrush brush;
            if (!brushes.TryGetValue(color, out brush))
            {
                brush = new SolidBrush(color);
                brushes.Add(color, brush);
            }
            return brush;
        }

        public void FillRectangle(Brush brush, RectangleF rectangle)
        {
            Graphics.FillRectangle(brush, rectangle);
        }

        public void DrawRectangle(Pen pen, RectangleF rectangle)
        {
            Graphics.DrawRectangle(pen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        public void DrawLine(float x1, float y1, float x2, float y2, Color color, int thickness)
        {
            using (Pen pen = new Pen(color, thickness))
            {
                Graphics.DrawLine(pen, x1, y1, x2, y2);
            }
        }

        public void DrawString(string text, Font font, Color foreColor, RectangleF bounds, StringFormatInfo format)
        {
            Graphics.DrawString(text, font, GetSolidBrush(foreColor), bounds, format.Value);
        }

        public void TranslateTransform(float dx, float dy, MatrixOrder order)
        {
            Graphics.TranslateTransform(dx, dy, order);
        }

        public void Dispose()
        {
            foreach (SolidBrush brush in brushes.Values)
            {
                brush.Dispose();
            }
            brushes.Clear();
        }
    }
}
