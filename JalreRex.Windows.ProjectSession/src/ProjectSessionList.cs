using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalreRex.Windows.ProjectSession
{
    /// <summary>
    /// The saved project sessions, as kept in the session list file.
    /// </summary>
    [CollectionDataContract]
    public class ProjectSessionList : List<ProjectSessionInfo>
    {
    }
}
