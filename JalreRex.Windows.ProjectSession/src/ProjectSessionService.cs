/*
 * Keeps the saved project sessions in one file, whose path is fixed when the service is built, and
 * reads and writes it through a serializer bound to that path. Each query deserializes the whole
 * file again, so a returned list is a detached copy. Edits to it persist only when the list is
 * passed to SaveProjectSessionList, which rewrites the file with the full list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalreRex.Commons.Services;

namespace JalreRex.Windows.ProjectSession
{
    /// <summary>
    /// The list of known project sessions, kept in a file in the application's common data folder.
    /// </summary>
    public class ProjectSessionService
    {
        private readonly ISessionListSerializer serializer;

        public ProjectSessionService(PathProviderService pathProviderService, string fileName)
        {
            FilePath = Path.Combine(pathProviderService.CommonApplicationPath, fileName);
            serializer = new SessionListSerializer(FilePath);
        }

        public string FilePath { get; }

        public List<ProjectSessionInfo> GetProjectSessionList()
        {
            return serializer.Deserialize();
        }

        public List<ProjectSessionInfo> GetProjectSessionList(DataRepositoryModule modulo)
        {
            return GetProjectSessionList().Where(psi => psi.Modulo == modulo).ToList();
        }

        /// <summary>
        /// Returns null when no session has that id.
        /// </summary>
        public ProjectSessionInfo GetProjectSessionInfo(string id)
        {
            // Matches ProjectSessionId by exact, case-sensitive comparison, not by the Path and
            // DataBaseName equality the class defines.
            return GetProjectSessionList().Find(psi => psi.ProjectSessionId == id);
        }

        public void SaveProjectSessionList(List<ProjectSessionInfo> list)
        {
            // The serializer takes a ProjectSessionList, so the entries are copied into one first.
            ProjectSessionList sessionList = new ProjectSessionList();
            sessionList.AddRange(list);
            serializer.Serialize(sessionList);
        }
    }
}
