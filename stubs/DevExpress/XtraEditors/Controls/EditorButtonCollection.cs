// Stand-in for DevExpress XtraEditors.Controls: EditorButtonCollection, the buttons of a button editor.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButtonCollection : ObservableCollection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Add(button);
            }
        }
    }
}
