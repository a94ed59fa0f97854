// Stand-in for DevExpress XtraEditors.Registrator: EditorClassInfoCollection, the registered editors by name.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraEditors.Registrator
{
    public class EditorClassInfoCollection : Collection<EditorClassInfo>
    {
        public EditorClassInfo this[string name] => this.LastOrDefault(info => info.Name == name);
    }
}
