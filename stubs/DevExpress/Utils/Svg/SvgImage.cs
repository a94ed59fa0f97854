// Stand-in for DevExpress Utils.Svg: SvgImage, a vector image of a command or bar item (not drawn here).
namespace DevExpress.Utils.Svg
{
    public class SvgImage
    {
    }
}
