// Stand-in for DevExpress XtraEditors: TextEdit, a one-line text editor over TextBox.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox, BaseEdit
    {
        private object editValue;

        public TextEdit()
        {
            Properties.Changed += delegate { ApplyProperties(); };
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
            Properties.Appearance.Changed += delegate { Properties.Appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public RepositoryItemTextEdit Properties => PropertiesCore;

        protected virtual RepositoryItemTextEdit PropertiesCore { get; } = new RepositoryItemTextEdit();

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                string text = Properties.DisplayText(value);
                if (Text != text)
                {
                    Text = text;
                }
                else
                {
                    OnEditValueChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler EditValueChanged;

        /// <summary>
        /// Never raised in this stub; DevExpress raises it when validation fails.
        /// </summary>
        public event InvalidValueExceptionEventHandler InvalidValue;

        public object StyleController { get; set; }

        public string ErrorText { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public string ToolTip { get; set; }

        /// <summary>Whether the editor has the input focus.</summary>
        public bool IsEditorActive => Focused;

        protected override void OnTextChanged(EventArgs e)
        {
            if (Properties.DisplayText(editValue) != Text)
            {
                editValue = Text;
            }
            base.OnTextChanged(e);
            OnEditValueChanged(e);
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            EditValueChanged?.Invoke(this, e);
        }

        protected virtual void ApplyProperties()
        {
            ReadOnly = Properties.ReadOnly;
            PasswordChar = Properties.PasswordChar;
            // A MaxLength of 0 caps input at 32767 here; DevExpress reads 0 as no limit.
            MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
        }
    }
}
