// Stand-in for DevExpress XtraEditors.Controls: CustomHeaderButtonCollection, the buttons in a group's caption.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class CustomHeaderButtonCollection : Collection<CustomHeaderButton>
    {
        public void AddRange(CustomHeaderButton[] buttons)
        {
            foreach (CustomHeaderButton button in buttons)
            {
                Add(button);
            }
        }
    }
}
