// Stand-in for DevExpress Skins: GridSkins, the skin of grids and trees.
using DevExpress.LookAndFeel;

namespace DevExpress.Skins
{
    public static class GridSkins
    {
        public const string SkinHeader = "Header";

        public static Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            return new Skin();
        }
    }
}
