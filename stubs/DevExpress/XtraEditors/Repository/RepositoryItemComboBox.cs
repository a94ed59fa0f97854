// Stand-in for DevExpress XtraEditors: RepositoryItemComboBox, the settings of a drop-down list editor.
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items.CollectionChanged += delegate { OnChanged(); };
        }

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();

        public event CancelEventHandler QueryPopUp;

        /// <summary>Raises QueryPopUp before an editor of these settings opens its list.</summary>
        public void RaiseQueryPopUp(object editor, CancelEventArgs e)
        {
            QueryPopUp?.Invoke(editor, e);
        }
    }
}
