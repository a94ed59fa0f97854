// Stand-in for DevExpress XtraWaitForm: ProgressPanel, a caption and a description beside a running marquee bar.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : Panel
    {
        private readonly Label caption = new Label { Dock = DockStyle.Top, Height = 16, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Label description = new Label { Dock = DockStyle.Top, Height = 16 };

        public ProgressPanel()
        {
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Top, Height = 6 });
            Controls.Add(description);
            Controls.Add(caption);
            Appearance.Changed += delegate
            {
                if (Appearance.BackColor != Color.Transparent)
                {
                    Appearance.ApplyTo(this);
                }
            };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>
        /// Only stored here; DevExpress fits the panel height to its content.
        /// </summary>
        public bool AutoHeight { get; set; }

        public string Caption
        {
            get { return caption.Text; }
            set { caption.Text = value; }
        }

        public string Description
        {
            get { return description.Text; }
            set { description.Text = value; }
        }
    }
}
