namespace JalreRex.Commons.Services.DbAccess
{
    /// <summary>
    /// Enumeration for SQL Servers for their collections
    /// </summary>
    public enum SqlVersion
    {
        /// <summary>
        /// version 2005
        /// </summary>
        SqlServer2005,
        /// <summary>
        /// version 2008
        /// </summary>
        SqlServer2008,
    }

    /// <summary>
    /// Interface for SQL Data types and their collections/translations across versions
    /// </summary>
    interface ISqlTypeStrategy
    {
        /// <summary>
        /// Returns the set of SQL types that the chosen strategy supports for its server version.
        /// </summary>
        SqlTypeCollection GetSqlTypes();
    }
}
