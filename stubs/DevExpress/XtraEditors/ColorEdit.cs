// Stand-in for DevExpress XtraEditors: ColorEdit, a colour editor: the text box shows the colour and its
// button opens a ColorDialog. EditValue is the Color.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ColorEdit : ButtonEdit
    {
        public ColorEdit()
        {
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            EditValueChanged += delegate { BackColor = EditValue is Color ? (Color)EditValue : SystemColors.Window; };
        }

        protected override RepositoryItemTextEdit PropertiesCore { get; } = new RepositoryItemColorEdit();

        protected override void OnButtonClick(ButtonPressedEventArgs e)
        {
            base.OnButtonClick(e);
            using (ColorDialog dialog = new ColorDialog())
            {
                if (EditValue is Color)
                {
                    dialog.Color = (Color)EditValue;
                }
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    EditValue = dialog.Color;
                }
            }
        }
    }
}
