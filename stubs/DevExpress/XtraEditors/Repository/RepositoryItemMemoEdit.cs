// Stand-in for DevExpress XtraEditors: RepositoryItemMemoEdit, the settings of a multi-line editor.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars = ScrollBars.Vertical;
        private bool wordWrap = true;

        public ScrollBars ScrollBars
        {
            get { return scrollBars; }
            set { scrollBars = value; OnChanged(); }
        }
    
        public bool WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; OnChanged(); }
        }
    }
}
