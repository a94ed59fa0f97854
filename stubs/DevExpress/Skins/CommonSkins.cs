// Stand-in for DevExpress Skins: CommonSkins, the skin shared by all controls.
using DevExpress.LookAndFeel;

namespace DevExpress.Skins
{
    public static class CommonSkins
    {
        public static Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            return new Skin();
        }
    }
}
