namespace JalreRex.Gui.SQLServersDialog
{
    /// <summary>
    /// The engine, server and database a connection view points at; two views point at the same
    /// store when all three match.
    /// </summary>
    public class ConexionConBaseDeDatos
    {
        public ConexionConBaseDeDatos(string nombreMotor, string servidor, string baseDeDatos)
        {
            NombreMotor = nombreMotor;
            Servidor = servidor;
            BaseDeDatos = baseDeDatos;
        }

        public string NombreMotor { get; }
        public string Servidor { get; }
        public string BaseDeDatos { get; }
    }
}
