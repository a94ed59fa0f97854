// Stand-in for DevExpress XtraBars: BarItemAppearances, an item's look in its normal, hovered and pressed states.
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();

        public AppearanceObject Hovered { get; } = new AppearanceObject();

        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }
}
