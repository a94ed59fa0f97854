// Stand-in for DevExpress XtraEditors: the DockPadding of a group control, each edge written into the control's Padding.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class DockPaddingEdges
    {
        private readonly Control owner;

        public DockPaddingEdges(Control owner)
        {
            this.owner = owner;
        }

        public int All
        {
            get { return owner.Padding.All; }
            set { owner.Padding = new Padding(value); }
        }

        public int Left
        {
            get { return owner.Padding.Left; }
            set { owner.Padding = new Padding(value, owner.Padding.Top, owner.Padding.Right, owner.Padding.Bottom); }
        }

        public int Top
        {
            get { return owner.Padding.Top; }
            set { owner.Padding = new Padding(owner.Padding.Left, value, owner.Padding.Right, owner.Padding.Bottom); }
        }

        public int Right
        {
            get { return owner.Padding.Right; }
            set { owner.Padding = new Padding(owner.Padding.Left, owner.Padding.Top, value, owner.Padding.Bottom); }
        }

        public int Bottom
        {
            get { return owner.Padding.Bottom; }
            set { owner.Padding = new Padding(owner.Padding.Left, owner.Padding.Top, owner.Padding.Right, value); }
        }
    }
}
