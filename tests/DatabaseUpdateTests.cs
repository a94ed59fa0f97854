using System;
using System.Data.SqlClient;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using JalreRex.Data;
using JalreRex.Windows.ProjectSession;
using Opus.Modulo1.DatabaseUpdate;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 044's version check, which the main window runs before it opens a budget project.
    /// </summary>
    public class DatabaseUpdateTests
    {
        // The sample is at the program's version; an old number of before 2015 is first renumbered into the
        // chain (1.0.0.175 is 3.0.0.1), and is then older than the program.
        [Fact]
        public void TheSampleProjectIsUpToDateAndAnOlderVersionIsNot()
        {
            ObraDemo.Open();
            var sesion = Program.Container.Resolve<ProjectSessionService>("projectInfoListService").GetProjectSessionInfo(ObraDemo.SessionId);
            Assert.True(DatabaseUpdateService.DatabaseIsUpToDate(sesion));

            FijarVersion(sesion, "1.0.0.175");
            try
            {
                Assert.False(DatabaseUpdateService.DatabaseIsUpToDate(sesion));
                Assert.Equal(new Version(3, 0, 0, 1), DatabaseUpdateService.ObtenerVersionEnBd(sesion));
            }
            finally
            {
                FijarVersion(sesion, "9.0.0.25");
            }
        }

        private static void FijarVersion(ProjectSessionInfo sesion, string version)
        {
            using (var connection = new SqlConnection(SQLServerConnectionStringFactory.CreateForDataBase(DataRepositoryType.Server, sesion.Path, sesion.DataBaseName, sesion.UserId, sesion.Password, false)))
            {
                connection.Open();
                var command = new SqlCommand("UPDATE DataBaseConfig SET Version = @version", connection);
                command.Parameters.AddWithValue("@version", version);
                command.ExecuteNonQuery();
            }
        }
    }
}
