/*
 * Collects project types keyed by their Name. Lookup by name is direct, and adding two types with
 * the same name throws ArgumentException.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace JalreRex.Windows.ProjectSchema
{
   
    [CollectionDataContract]
    internal class ProjectTypeList : KeyedCollection<string,ProjectType>
    {
      

        public ProjectTypeList()
        {
        }

        protected override string GetKeyForItem(ProjectType item)
        {
            return item.Name;
        }
    }
}
