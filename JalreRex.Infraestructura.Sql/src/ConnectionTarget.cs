/*
 * Whether a connection string names a specific database or only the server.
 */
namespace JalreRex.Infraestructura.Sql
{
    public enum ConnectionTarget
    {
        ServerInstance,
        Database
    }
}
