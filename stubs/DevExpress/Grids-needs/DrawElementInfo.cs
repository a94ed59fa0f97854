// Stand-in for DevExpress Utils.Drawing (needed by the grid and tree stand-ins): DrawElementInfo,
// an element drawn inside another (a glyph inside a header), and the collection that measures them.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class DrawElementInfo
    {
        public DrawElementInfo(ObjectPainter painter, ObjectInfoArgs elementInfo, StringAlignment alignment)
        {
            ElementPainter = painter;
            ElementInfo = elementInfo;
            Alignment = alignment;
        }

        public ObjectPainter ElementPainter { get; }

        public ObjectInfoArgs ElementInfo { get; }

        public StringAlignment Alignment { get; }
    }

    public class DrawElementInfoCollection : Collection<DrawElementInfo>
    {
        /// <summary>The size the elements need side by side; isTop tells whether they were laid vertically.</summary>
        public Size CalcMinSize(Graphics graphics, ref bool isTop)
        {
            Size size = Size.Empty;
            foreach (DrawElementInfo element in this)
            {
                Size elementSize = element.ElementPainter.CalcObjectMinBounds(element.ElementInfo).Size;
                size.Width += elementSize.Width;
                size.Height = Math.Max(size.Height, elementSize.Height);
            }
            isTop = false;
            return size;
        }
    }
}
