// Stand-in for DevExpress Skins: SkinPaddingEdges, the margins of a skin element.
namespace DevExpress.Skins
{
    public class SkinPaddingEdges
    {
        public SkinPaddingEdges(int all)
        {
            Left = Top = Right = Bottom = all;
        }

        public int Left { get; }

        public int Top { get; }

        public int Right { get; }

        public int Bottom { get; }
    }
}
