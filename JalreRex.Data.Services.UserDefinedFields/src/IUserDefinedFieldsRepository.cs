/*
 * Gives connection-based access to stored field definitions and to the schema changes behind them.
 * Callers pass an open IDbConnection to list, get, save, update or delete definitions, and use the
 * other members to add or drop table columns, drop a default restriction, and change a SQL view's
 * definition for a field.
 */
using System.Collections.Generic;
using System.Data;
using JalreRex.Data.Services.UserDefinedFields.DbAccess;
using JalreRex.Dao;

namespace JalreRex.Data.Services.UserDefinedFields

{
    public interface IUserDefinedFieldsRepository
    {
        /// <summary>
        /// Lists the definitions for one view descriptor; the overload below takes no descriptor.
        /// </summary>
        IList<IUserDefinedField> GetAdus(IDbConnection connection, string viewDescriptor);
        IList<IUserDefinedField> GetAdus(IDbConnection connection);
        void SaveAdu(IDbConnection connection, IUserDefinedField adu);
        /// <summary>
        /// Deletes a definition by view descriptor and field name; the overload below takes only
        /// the name.
        /// </summary>
        void DeleteAdu(IDbConnection cnn, string viewDescriptor, string fieldName);
        void DeleteAdu(IDbConnection cnn, string fieldName);
        IUserDefinedField GetAdu(IDbConnection connection, string fieldName);
        void UpdateAdu(IDbConnection cnn, IUserDefinedField aduInfo);
        void AddColumn(IDbConnection connection, SqlColumn column, string tableName);
        void RemoveColumn(IDbConnection connection, string columnName, string tableName);
        /// <summary>
        /// The add flag chooses between adding the field to the view definition text or removing
        /// it.
        /// </summary>
        void ModifySqlView(IDbConnection connection, IUserDefinedField userDefinedField, 
            string viewDefinitionString, bool add);
        /// <summary>
        /// Takes a session provider rather than a connection.
        /// </summary>
        string GetViewDefinitionString(IDataSessionProvider sessionProvider, string viewName);
        void RemoveDefaultRestriction(IDbConnection dbConnection, string columnName, string tableName);
    }
}
