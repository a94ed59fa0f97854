// Stand-in for DevExpress Utils.Drawing: ObjectInfoArgs, what a painter draws an element with: its cache and bounds.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class ObjectInfoArgs
    {
        public ObjectInfoArgs()
        {
        }

        public ObjectInfoArgs(GraphicsCache cache)
        {
            Cache = cache;
        }

        public GraphicsCache Cache { get; set; }

        public Rectangle Bounds { get; set; }
    }
}
