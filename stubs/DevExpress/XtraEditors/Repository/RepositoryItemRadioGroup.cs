// Stand-in for DevExpress XtraEditors: RepositoryItemRadioGroup, the settings of a radio group.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private int columns;

        public RepositoryItemRadioGroup()
        {
            Items.CollectionChanged += delegate { OnChanged(); };
        }

        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();

        /// <summary>How many choices stand in a row; 0 puts them all in one row.</summary>
        public int Columns
        {
            get { return columns; }
            set { columns = value; OnChanged(); }
        }
    }
}
