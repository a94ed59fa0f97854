// Stand-in for DevExpress XtraWizard: WizardControl, which shows its pages one at a time with a title
// and Back, Next (Finish on the last page) and Cancel buttons. Next raises NextClick before moving on;
// Finish and Cancel close the form.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWizard
{
    public class WizardControl : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private readonly Label title = new Label { Dock = DockStyle.Top, Height = 40, Padding = new Padding(8, 4, 8, 4), Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
        private readonly Button back = new Button { Text = "< Atrás" };
        private readonly Button next = new Button { Text = "Siguiente >" };
        private readonly Button cancel = new Button { Text = "Cancelar" };
        private BaseWizardPage selectedPage;

        public WizardControl()
        {
            buttons.Controls.AddRange(new Control[] { cancel, next, back });
            base.Controls.Add(buttons);
            base.Controls.Add(title);
            back.Click += delegate { Move(-1); };
            next.Click += delegate { OnNext(); };
            cancel.Click += delegate { FindForm()?.Close(); };
        }

        public WizardPageCollection Pages { get; } = new WizardPageCollection();

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public BaseWizardPage SelectedPage
        {
            get { return selectedPage ?? (Pages.Count > 0 ? Pages[0] : null); }
            set
            {
                selectedPage = value;
                foreach (BaseWizardPage page in Pages)
                {
                    page.Dock = DockStyle.Fill;
                    page.Visible = page == value;
                }
                if (value != null)
                {
                    value.BringToFront();
                    WizardPage inner = value as WizardPage;
                    title.Text = inner != null && !string.IsNullOrEmpty(inner.DescriptionText) ? value.Text + "\n" + inner.DescriptionText : value.Text;
                    int index = Pages.IndexOf(value);
                    back.Enabled = index > 0 && value.AllowBack;
                    next.Enabled = value.AllowNext;
                    cancel.Enabled = value.AllowCancel;
                    next.Text = index == Pages.Count - 1 ? "Finalizar" : "Siguiente >";
                }
            }
        }

        public event WizardCommandButtonClickEventHandler NextClick;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            SelectedPage = SelectedPage;
        }

        private void OnNext()
        {
            BaseWizardPage page = SelectedPage;
            if (Pages.IndexOf(page) == Pages.Count - 1)
            {
                FindForm()?.Close();
                return;
            }
            NextClick?.Invoke(this, new WizardCommandButtonClickEventArgs());
            // This moves on whatever the NextClick handlers do; in DevExpress, setting Handled in
            // NextClick keeps the current page.
            Move(1);
        }

        private void Move(int step)
        {
            int index = Pages.IndexOf(SelectedPage) + step;
            if (index >= 0 && index < Pages.Count)
            {
                SelectedPage = Pages[index];
            }
        }
    }
}
