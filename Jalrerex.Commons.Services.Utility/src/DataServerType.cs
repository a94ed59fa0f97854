namespace Jalrerex.Commons.Services.Utility.DataBaseManagement
{
    /// <summary>
    /// Where the project databases live: the local LocalDB instance or a SQL Server. Stored as its number.
    /// </summary>
    public enum DataServerType
    {
        LocalDB,
        Server
    }
}
