// Stand-in for DevExpress XtraEditors: RepositoryItemSpinEdit, the settings of a number editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue;
        private bool isFloatValue = true;

        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; OnChanged(); }
        }

        public bool IsFloatValue
        {
            get { return isFloatValue; }
            set { isFloatValue = value; OnChanged(); }
        }
    }
}
