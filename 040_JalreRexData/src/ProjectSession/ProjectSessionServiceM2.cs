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

        public int ProjectSessionListMaxItems
        {
            get => projectSessionListMaxItems;
            set => projectSessionListMaxItems = value;
        }

        public ProjectSessionServiceM2(string fileName)
        {
        }

        public ProjectSessionServiceM2() : this(null)
        {
        }

        /// <summary>
        /// The saved list of project sessions.
        /// </summary>
        public ProjectSessionList SessionList => GetProjectSessionList();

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

        public ProjectSessionList GetProjectSessionList()
        {
            return null;
        }

        public void AddOrUpdateProjectSession(ProjectSessionList projectSessionList, DataRepositoryInfo dri)
        {
        }

        public void SaveProjectSessionList(ProjectSessionList list)
        {
        }

        /// <summary>
        /// Reorders the list in place, placing entries without a session id first in their original
        /// order, then trims it to the maximum.
        /// </summary>
        public virtual void SetProjectListMaxItems(ProjectSessionList items)
        {
            ProjectSessionList itemsGrtZero = new ProjectSessionList();
            ProjectSessionList itemsGrtOne = new ProjectSessionList();

            foreach (DataRepositoryInfo i in items)
            {
                // A null or empty session id both count as having no session.
                if (i.SessionId == null || string.Empty == i.SessionId)
                {
                    itemsGrtZero.Add(i);
                }
                else
                {
                    itemsGrtOne.Add(i);
                }
            }

            // The list is cleared and rebuilt so that the order from the split is kept.
            items.Clear();
            items.AddRange(itemsGrtZero);

            foreach (DataRepositoryInfo sri in itemsGrtOne)
            {
                int index = items.FindIndex((s) => true);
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
