/*
 * A list of repository entries serialized as a collection data contract. Sessions returns the list
 * itself, not a copy, so changes made through it change this list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace JalreRex.Data.ProjectSession
{
    /// <summary>
    /// Summary description for ProjectSessionList.
    /// </summary>
    [CollectionDataContract()]
    public class ProjectSessionList : List<DataRepositoryInfo>
    {
        public IList<DataRepositoryInfo> Sessions => this;

        public void RemoveByProjectType(string projectType)
        {
        }

        internal void SaveAs(string fileName)
        {
        }
    }
}
