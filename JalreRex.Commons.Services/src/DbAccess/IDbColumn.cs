namespace JalreRex.Commons.Services.DbAccess
{
    /// <summary>
    /// Interface for database columns
    /// </summary>
    public interface IDbColumn
    {
        #region Properties

        /// <summary>
        /// gets Column Name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// gets or sets SQL Data Type
        /// </summary>
        string SqlType { get; set; }

        /// <summary>
        /// gets or sets if column is nullable
        /// </summary>
        bool Nullable { get; set; }

        /// <summary>
        /// gets or sets default value for field
        /// </summary>
        string Default { get; set; }
        #endregion

    }
}
