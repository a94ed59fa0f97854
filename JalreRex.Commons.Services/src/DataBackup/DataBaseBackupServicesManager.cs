namespace JalreRex.Commons.Services.DataBackup
{
    using Jalrerex.Commons.Services.Utility.DataBaseManagement;
    using JalreRex.Windows.ProjectSession;

    /// <summary>
    /// Da acceso a las bases de obras de ajuste que están en el mismo servidor que el proyecto.
    /// </summary>
    public class DataBaseBackupServicesManager
    {
        private readonly ProjectSessionInfo proyecto;

        public DataBaseBackupServicesManager(ProjectSessionInfo proyecto)
        {
            this.proyecto = proyecto;
        }

        /// <summary>
        /// Fábrica de contextos de la base de datos nombrada, con las credenciales del proyecto.
        /// </summary>
        public SarOpContextFactory GetSarOpContextFactory(string nombreBaseDeDatos)
        {
            return new SarOpContextFactory(SQLServerConnectionStringFactory.CreateForDataBase(new InfoConexion(proyecto), nombreBaseDeDatos));
        }
    }
}
