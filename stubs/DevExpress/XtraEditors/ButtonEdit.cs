// Stand-in for DevExpress XtraEditors: ButtonEdit, a text editor with buttons at its right edge.
// Each EditorButton shows as a small Button inside the text box; pressing it raises ButtonClick.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)PropertiesCore;

        protected override RepositoryItemTextEdit PropertiesCore { get; } = new RepositoryItemButtonEdit();

        public event ButtonPressedEventHandler ButtonClick;

        public ImageOptions ImageOptions { get; } = new ImageOptions();

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            ReadOnly |= Properties.TextEditStyle != TextEditStyles.Standard;
            Controls.Clear();
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                if (!editorButton.Visible)
                {
                    continue;
                }
                Button button = new Button
                {
                    Text = editorButton.DisplayText,
                    Image = editorButton.ImageOptions.Image,
                    Dock = DockStyle.Right,
                    Width = 18,
                    Enabled = editorButton.Enabled,
                    TabStop = false,
                    Cursor = Cursors.Default
                };
                EditorButton pressed = editorButton;
                button.Click += delegate { OnButtonClick(new ButtonPressedEventArgs(pressed)); };
                new ToolTip().SetToolTip(button, editorButton.ToolTip);
                Controls.Add(button);
            }
        }

        protected virtual void OnButtonClick(ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }
    }
}
