/*
 * Provides a database version check, visible only within its assembly, that reports every database
 * as valid because it returns true without inspecting anything.
 */
namespace Opus.Control.CatalogoGeneral.DataBaseUpdate
{
    using System.Reflection;

    public class DataBaseUpdateController
    {
        internal bool ValidateDataBaseVersion()
        {
            return true;
        }


        private void RespaldarBaseDeDatos(JalreRex.Data.DataRepositoryInfo repositoryInfo, string databaseVersion)
        {
        }


        private Assembly ObtenerEnsambladoUpdates()
        {
            return null;
        }
    }
}
