// Stand-in for DevExpress XtraEditors: RepositoryItemTextEdit, the settings of a text editor.
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char passwordChar;
        private int maxLength;

        public char PasswordChar
        {
            get { return passwordChar; }
            set { passwordChar = value; OnChanged(); }
        }

        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; OnChanged(); }
        }

        public string NullText { get; set; } = string.Empty;

        public MaskProperties Mask { get; } = new MaskProperties();

        public override string DisplayText(object value)
        {
            return value == null ? NullText : base.DisplayText(value);
        }
    }
}
