// Stand-in for DevExpress XtraEditors: GroupControl, a captioned group over GroupBox.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private bool showCaption = true;
        private string caption = string.Empty;

        public GroupControl()
        {
            DockPadding = new DockPaddingEdges(this);
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
            AppearanceCaption.Changed += delegate { Font = AppearanceCaption.GetFont(); };
        }

        public DockPaddingEdges DockPadding { get; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        /// <summary>
        /// Buttons added here are never drawn in this stub; DevExpress shows them in the caption
        /// bar.
        /// </summary>
        public CustomHeaderButtonCollection CustomHeaderButtons { get; } = new CustomHeaderButtonCollection();

        public override string Text
        {
            get { return caption; }
            set
            {
                caption = value ?? string.Empty;
                base.Text = showCaption ? caption : string.Empty;
            }
        }

        public bool ShowCaption
        {
            get { return showCaption; }
            set
            {
                showCaption = value;
                base.Text = value ? caption : string.Empty;
            }
        }
    }
}
