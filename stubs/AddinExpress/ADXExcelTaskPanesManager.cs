// Stand-in for Add-in Express (AddinExpress.XL): holds an add-in module's task panes.
using System.Collections.Generic;
using System.ComponentModel;
using AddinExpress.MSO;

namespace AddinExpress.XL
{
    public class ADXExcelTaskPanesManager : Component
    {
        public ADXExcelTaskPanesManager(IContainer container)
        {
            container.Add(this);
        }

        public List<ADXExcelTaskPanesCollectionItem> Items { get; } = new List<ADXExcelTaskPanesCollectionItem>();

        public ADXAddinModule Owner { get; private set; }

        public void SetOwner(ADXAddinModule owner)
        {
            Owner = owner;
        }
    }
}
