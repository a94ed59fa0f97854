// Stand-in for DevExpress XtraBars.Docking: DockManager, which owns a form's dock panels.
using System.ComponentModel;

namespace DevExpress.XtraBars.Docking
{
    public class DockManager : Component
    {
        public DockPanelCollection Panels { get; } = new DockPanelCollection();
    }
}
