// Stand-in for DevExpress XtraEditors: ButtonEdit, a text editor with buttons at its right edge.
// Each EditorButton shows as a small bordered box inside the text box; clicking it raises ButtonClick.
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
                Label button = new Label
                {
                    Text = editorButton.DisplayText,
                    Image = editorButton.ImageOptions.Image,
                    Dock = DockStyle.Right,
                    Width = 20,
                    BorderStyle = BorderStyle.FixedSingle,
                    BackColor = System.Drawing.SystemColors.Control,
                    TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                    Enabled = editorButton.Enabled,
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
