// Stand-in for DevExpress XtraBars.Docking: DockPanelCollection, the panels of a DockManager.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraBars.Docking
{
    public class DockPanelCollection : Collection<DockPanel>
    {
        public DockPanel FindByName(string name)
        {
            return this.FirstOrDefault(p => p.Name == name);
        }
    }
}
