// Stand-in for DevExpress XtraBars: BarEditItem, a bar item that holds an editor value.
using System;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarEditItem : BarItem
    {
        private object editValue;

        public RepositoryItem Edit { get; set; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        public event ItemClickEventHandler HiddenEditor;
    }
}
