using System.Drawing;
using System.Windows.Forms;

namespace JalreRex.Presentation
{
    /// <summary>
    /// The font and colours a presentation uses where it sets none of its own.
    /// </summary>
    public sealed class JalreRexConfigurationManager
    {
        private static readonly JalreRexConfigurationManager instance = new JalreRexConfigurationManager();

        private JalreRexConfigurationManager()
        {
            DefaultFont = Control.DefaultFont;
            DefaultFontColor = SystemColors.WindowText;
            DefaultBackColor = SystemColors.Window;
        }

        public static JalreRexConfigurationManager Instance
        {
            get { return instance; }
        }

        public Font DefaultFont { get; set; }

        public Color DefaultFontColor { get; set; }

        public Color DefaultBackColor { get; set; }
    }
}
