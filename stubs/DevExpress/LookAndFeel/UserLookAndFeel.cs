// Stand-in for DevExpress LookAndFeel: UserLookAndFeel, a control's skin settings (no visible effect here).
namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;

        public string SkinName { get; set; }

        public bool UseDefaultLookAndFeel { get; set; } = true;

        public bool UseWindowsXPTheme { get; set; }
    }
}
