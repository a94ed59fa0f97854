// Stand-in for DevExpress Skins: Skin, the colours and elements of a look; here the plain system look.
using System.Drawing;

namespace DevExpress.Skins
{
    public class Skin
    {
        public SkinElement this[string name] => new SkinElement();

        /// <summary>The skin's colour for a system colour; the system colour itself with no skin.</summary>
        public Color TranslateColor(Color color)
        {
            return color;
        }
    }
}
