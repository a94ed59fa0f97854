/*
 * Chooses how ConnectionStringFactory authenticates: with user id and password, or with integrated
 * Windows security (SSPI).
 */
namespace JalreRex.Infraestructura.Sql
{
    public enum ConnectionSecurityType
    {
        Authentication,
        Integrated
    }
}
