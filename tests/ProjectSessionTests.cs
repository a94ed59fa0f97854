/*
 * Checks that a session list saved by one ProjectSessionService can be read from its XML file by a
 * second service built over the same folder. The second service finds a session by its id and
 * filters the list by module. A second test checks that a data repository's Ubicacion names its
 * user but leaves out its password.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JalreRex.Commons.Services;
using JalreRex.Windows.ProjectSession;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The session list that the export dialog reads (by id and by module) and that is saved to its file.
    /// </summary>
    public class ProjectSessionTests
    {
        /// <summary>
        /// Each call makes a separate service over the given folder and the same file name. The
        /// first test uses one call for the writer and another for the reader.
        /// </summary>
        private static ProjectSessionService NewService(string folder)
        {
            // A rooted relative path replaces the common data folder, so the list lands in the temp folder.
            return new ProjectSessionService(new PathProviderService(folder, null, null, null, null, null, null), "ProjectSessionList.xml");
        }

        [Fact]
        public void SavedSessionsAreReadBackFromTheFileAndFoundById()
        {
            // A new GUID-named folder for each run keeps a list saved by an earlier run out of
            // this one.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var budget = new ProjectSessionInfo { Path = "srv", DataBaseName = "Obra1", ProjectTypeId = "proyectoPropuesta", Modulo = DataRepositoryModule.PresupuestoProgramable };
            var control = new ProjectSessionInfo { Path = "srv", DataBaseName = "Control1", Modulo = DataRepositoryModule.ControlIntegral };
            NewService(folder).SaveProjectSessionList(new List<ProjectSessionInfo> { budget, control });

            ProjectSessionService service = NewService(folder);
            // The id is read from the object that was saved, so the lookup has to match the id
            // stored in the file.
            ProjectSessionInfo found = service.GetProjectSessionInfo(budget.ProjectSessionId);

            Assert.True(File.Exists(Path.Combine(folder, "ProjectSessionList.xml")));
            Assert.Equal("Obra1", found.ShortName);
            Assert.Equal("proyectoPropuesta", found.ProjectTypeId);
            // An unknown id gives null, not an exception.
            Assert.Null(service.GetProjectSessionInfo("no-such-id"));
            // Only the budget session comes back for PresupuestoProgramable; the control session
            // saved beside it belongs to ControlIntegral and is filtered out.
            Assert.Equal(new[] { budget }, service.GetProjectSessionList(DataRepositoryModule.PresupuestoProgramable));
        }

        [Fact]
        public void AListedSessionsLocationNamesItsUserButNotItsPassword()
        {
            var entrada = new JalreRex.Data.DataRepositoryInfo { Name = "srv (SQL)", UserId = "u", Password = "p" };

            // Ubicacion is the Name, then ";User ID=", then the user id, so "srv (SQL)" with user
            // "u" reads "srv (SQL);User ID=u"; the password "p" appears nowhere in it.
            Assert.Equal("srv (SQL);User ID=u", entrada.Ubicacion);
        }
    }
}
