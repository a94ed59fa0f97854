// Stand-in for DevExpress Skins: SkinElement, a part of a skin with its content margins.
namespace DevExpress.Skins
{
    public class SkinElement
    {
        public SkinPaddingEdges ContentMargins { get; } = new SkinPaddingEdges(4);
    }
}
