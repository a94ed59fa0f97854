// Stand-in for Add-in Express (AddinExpress.XL): the settings of one task pane of an add-in.
using System.ComponentModel;

namespace AddinExpress.XL
{
    public class ADXExcelTaskPanesCollectionItem : Component
    {
        public ADXExcelTaskPanesCollectionItem(IContainer container)
        {
            container.Add(this);
        }

        public bool AlwaysShowHeader { get; set; }

        public ADXExcelTaskPanePosition Position { get; set; }

        public string TaskPaneClassName { get; set; }

        public bool UseOfficeThemeForBackground { get; set; }
    }
}
