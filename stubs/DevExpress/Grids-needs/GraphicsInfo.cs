// Stand-in for DevExpress Utils.Drawing (needed by the grid and tree stand-ins): GraphicsInfo, a
// Graphics lent for measuring outside a paint.
using System;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class GraphicsInfo
    {
        private Bitmap bitmap;

        public Graphics Graphics { get; private set; }

        public GraphicsCache Cache { get; private set; }

        /// <summary>Takes the given Graphics, or one of a small bitmap when it is null.</summary>
        public void AddGraphics(Graphics graphics)
        {
            ReleaseGraphics();
            if (graphics == null)
            {
                bitmap = new Bitmap(1, 1);
                graphics = Graphics.FromImage(bitmap);
            }
            Graphics = graphics;
            Cache = new GraphicsCache(graphics);
        }

        public void ReleaseGraphics()
        {
            if (bitmap != null)
            {
                Graphics.Dispose();
                bitmap.Dispose();
                bitmap = null;
            }
            Graphics = null;
            Cache = null;
        }
    }
}
