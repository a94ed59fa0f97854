using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using JalreRex.Data.ProjectSession;
using JalreRex.Windows.ProjectSession;
using Jalrerex.Commons.Services.Utility.DataBaseManagement.Dialogos;

namespace JalreRex.Data.ProjectSession
{
    /// <summary>
    ///     Summary description for ProjectSessionServiceM2.
    /// </summary>
    public class ProjectSessionServiceM2
    {
        /// <summary>
        /// Upper bound applied by SetProjectListMaxItems. A negative value is treated as zero.
        /// </summary>
        private int projectSessionListMaxItems;
        private string filePath;

        /// <summary>
        /// The saved sessions handed out as list entries, by session id.
        /// </summary>
        private readonly Dictionary<string, ProjectSessionInfo> listadas = new Dictionary<string, ProjectSessionInfo>();

        public int ProjectSessionListMaxItems
        {
            get => projectSessionListMaxItems;
            set => projectSessionListMaxItems = value;
        }

        public ProjectSessionServiceM2(string fileName)
        {
            filePath = fileName;
        }

        public ProjectSessionServiceM2() : this(null)
        {
        }

        /// <summary>
        /// Summary of a session taken from what its entry holds: title, location and version.
        /// </summary>
        public ProjectSessionExtract GetProjectSessionExtract(DataRepositoryInfo dri)
        {
            return new ProjectSessionExtract(dri.Title, string.Empty, DateTime.MinValue, string.Empty, decimal.Zero, dri.Ubicacion, dri.DatabaseVersion);
        }

        public string FilePath
        {
            get => filePath;
            set => filePath = value;
        }

        /// <summary>
        /// The sessions of the program's session list ("projectInfoListService"), one
        /// DataRepositoryInfo each.
        /// </summary>
        public ProjectSessionList GetProjectSessionList()
        {
            ProjectSessionList list = new ProjectSessionList();
            list.AddRange(Sesiones().GetProjectSessionList().Select(ToDataRepositoryInfo));
            return list;
        }

        /// <summary>
        /// The sessions of one module.
        /// </summary>
        public ProjectSessionList GetProjectSessionList(DataRepositoryModule modulo)
        {
            ProjectSessionList list = new ProjectSessionList();
            list.AddRange(Sesiones().GetProjectSessionList(modulo).Select(ToDataRepositoryInfo));
            return list;
        }

        /// <summary>
        /// A saved session as a list entry, named after its server as the InfoConexion constructor
        /// does; the service keeps the session, so saving writes back what the entry doesn't hold.
        /// </summary>
        public DataRepositoryInfo ToDataRepositoryInfo(ProjectSessionInfo info)
        {
            listadas[info.ProjectSessionId] = info;
            return new DataRepositoryInfo
            {
                Name = new ServerConnectionIdentifier(info.Path, !info.IntegratedSecurity).ToString(),
                Title = info.Title,
                Path = info.Path,
                DataBaseName = info.DataBaseName,
                IntegratedSecurity = info.IntegratedSecurity,
                UserId = info.UserId,
                Password = info.Password,
                SessionId = info.ProjectSessionId,
                LastAccessDate = info.LastAccessDate,
                DatabaseVersion = info.DatabaseVersion,
                ProtectionString = info.ProtectionString
            };
        }

        /// <summary>
        /// An entry for the same database on the same server is replaced and keeps its session id;
        /// any other is added at the end.
        /// </summary>
        public void AddOrUpdateProjectSession(ProjectSessionList projectSessionList, DataRepositoryInfo dri)
        {
            int indice = projectSessionList.IndexOf(dri);
            if (indice < 0)
            {
                projectSessionList.Add(dri);
                return;
            }
            dri.SessionId = projectSessionList[indice].SessionId;
            projectSessionList[indice] = dri;
        }

        /// <summary>
        /// Writes the list to the program's session list: each entry with the module, type and root
        /// of its session, a new entry as a new session; a session that this service listed and the
        /// list no longer holds is dropped, and those it never listed (another module's) stay.
        /// </summary>
        public void SaveProjectSessionList(ProjectSessionList list)
        {
            List<ProjectSessionInfo> sesiones = Sesiones().GetProjectSessionList().Where(info => !listadas.ContainsKey(info.ProjectSessionId)).ToList();
            foreach (DataRepositoryInfo dri in list)
            {
                ProjectSessionInfo info;
                if (dri.SessionId == null || !listadas.TryGetValue(dri.SessionId, out info))
                {
                    info = new ProjectSessionInfo();
                    dri.SessionId = info.ProjectSessionId;
                    listadas[info.ProjectSessionId] = info;
                }
                info.Title = dri.Title;
                info.Path = dri.Path;
                info.DataBaseName = dri.DataBaseName;
                info.IntegratedSecurity = dri.IntegratedSecurity;
                info.UserId = dri.UserId;
                info.Password = dri.Password;
                info.LastAccessDate = dri.LastAccessDate;
                info.DatabaseVersion = dri.DatabaseVersion;
                info.ProtectionString = dri.ProtectionString;
                sesiones.Add(info);
            }
            Sesiones().SaveProjectSessionList(sesiones);
        }

        private static JalreRex.Windows.ProjectSession.ProjectSessionService Sesiones()
        {
            return Jalrerex.Container.IocContainer.Instance.GetContainer().Resolve<JalreRex.Windows.ProjectSession.ProjectSessionService>("projectInfoListService");
        }

        /// <summary>
        /// Reorders the list in place, placing entries without a session id first in their original
        /// order, then trims it to the maximum.
        /// </summary>
        public virtual void SetProjectListMaxItems(ProjectSessionList items)
        {
            ProjectSessionList withoutSession = new ProjectSessionList();
            ProjectSessionList withSession = new ProjectSessionList();

            foreach (DataRepositoryInfo i in items)
            {
                // A null or empty session id both count as having no session.
                if (i.SessionId == null || string.Empty == i.SessionId)
                {
                    withoutSession.Add(i);
                }
                else
                {
                    withSession.Add(i);
                }
            }

            // The list is cleared and rebuilt so that the order from the split is kept.
            items.Clear();
            items.AddRange(withoutSession);

            foreach (DataRepositoryInfo sri in withSession)
            {
                int index = items.FindIndex((s) => s.SessionId == sri.SessionId);
                if (index == -1)
                {
                    items.Add(sri);
                }
            }

            if (items.Count > ProjectSessionListMaxItems)
            {
                // Removes from the end, so the earliest entries survive. For example, with a
                // maximum of 3 and 5 items, indexes 4 and 3 are removed.
                for (int i = items.Count - 1; i >= Math.Max(ProjectSessionListMaxItems, 0); i--)
                {
                    items.RemoveAt(i);
                }
            }
        }
    }
}
