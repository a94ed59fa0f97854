// Stand-in for DevExpress XtraPrinting (not served by any registry): the shape brick that custom
// report controls draw, and the unit conversion they use.
using System.Drawing;
using DevExpress.XtraPrinting.Shape;

namespace DevExpress.XtraPrinting
{
    public class ShapeBrick : VisualBrick
    {
        public ShapeBrick() { }
        public ShapeBrick(IBrickOwner owner) : base(owner) { }
        public ShapeBase Shape { get; set; }
        public Color FillColor { get; set; }
    }

    public static class GraphicsUnitConverter
    {
        public static float Convert(float value, float fromDpi, float toDpi) => value * toDpi / fromDpi;
    }
}

namespace DevExpress.XtraPrinting.Shape
{
    public abstract class ShapeBase
    {
    }

    public class ShapeRectangle : ShapeBase
    {
        public int Fillet { get; set; }
    }
}

namespace DevExpress.XtraPrinting.Control
{
    /// <summary>The preview control; the code only passes it along as null.</summary>
    public class PrintControl : System.Windows.Forms.Control
    {
    }
}
