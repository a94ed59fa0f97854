// Stand-in for DevExpress XtraEditors.Repository (needed by the grid and tree stand-ins):
// RepositoryItemCollection, the in-place editors a grid or tree owns.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }
    }
}
