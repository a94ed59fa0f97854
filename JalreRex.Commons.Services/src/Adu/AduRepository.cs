/*
 * Reads and writes the Adu table's field-definition rows through the ADO.NET interfaces. Each
 * query builds a parameterized command with CreateCommand, which takes name/value pairs. It then
 * passes the command to Read, which maps every row into a new AduInfo through
 * SetInstanceProperties and appends it to a list. Writes take their pairs from Values, which
 * serves both insert and update, and run through ExecuteCommand, which disposes the command
 * afterwards. GetColumnsNameFromEntity is the one method that opens and closes its own
 * SqlConnection, built from a connection string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using JalreRex.Commons.Services.Adu.Interfaces;

namespace JalreRex.Commons.Services.Adu
{
    /// <summary>
    /// Static-only access point for stored field definitions; the private constructor blocks
    /// instances. The definitions are the rows of the project database's Adu table, one per field;
    /// each method works on the connection it is given, opened and closed by its caller.
    /// </summary>
    internal class AduRepository
    {
        /// <summary>
        /// Every SELECT uses this list, and SetInstanceProperties reads each of these columns back
        /// by name, so a column dropped here makes that name lookup fail for every row.
        /// </summary>
        private const string Columnas = "Id, ProjectId, Entity, EntityView, ViewDescriptor, FieldName, DisplayName, Description, DomainDataType, SqlDataType, Length, Comment, IsCalculated, Formula";

        private AduRepository()
        {
        }

        /// <summary>
        /// Every field of the database, of any project and view.
        /// </summary>
        public static List<IAduInfo> GetAduList(IDbConnection connection)
        {
            // A fresh list is made on each call, so the result holds only this query's rows. An
            // empty table gives an empty list, not null.
            var aduList = new List<IAduInfo>();
            Read(CreateCommand(connection, "SELECT " + Columnas + " FROM Adu"), aduList);
            return aduList;
        }

        /// <summary>
        /// Adds to aduList the fields of the project's view descriptor.
        /// </summary>
        public static void GetAdus(string projectId, string viewDescriptor, IDbConnection connection, IList<IAduInfo> aduList)
        {
            // Rows are appended without clearing aduList, so calling twice with the same arguments
            // adds each field twice. A null argument becomes DBNull, and "= NULL" matches no row
            // in SQL.
            Read(CreateCommand(connection, "SELECT " + Columnas + " FROM Adu WHERE ProjectId = @ProjectId AND ViewDescriptor = @ViewDescriptor",
                "@ProjectId", projectId, "@ViewDescriptor", viewDescriptor), aduList);
        }

        /// <summary>
        /// Adds to columnsList the names of the columns of the table or view named entity.
        /// </summary>
        public static void GetColumnsNameFromEntity(string connectionString, string entity, List<string> columnsList)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // The filter is on TABLE_NAME only, so same-named tables in different schemas all
                // add their columns. Results are appended to columnsList, which is not cleared
                // first.
                using (IDbCommand command = CreateCommand(connection, "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @Entity", "@Entity", entity))
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        columnsList.Add(Convert.ToString(reader[0]));
                    }
                }
            }
        }

        /// <summary>
        /// Adds to aduList the fields of the project, of every view descriptor.
        /// </summary>
        public static void GetAdus(string projectId, IDbConnection connection, IList<IAduInfo> aduList)
        {
            // Only the project is filtered, so fields of all its view descriptors are appended to
            // the list.
            Read(CreateCommand(connection, "SELECT " + Columnas + " FROM Adu WHERE ProjectId = @ProjectId", "@ProjectId", projectId), aduList);
        }

        public static void SaveAdu(IDbConnection connection, IAduInfo adu)
        {
            // The column list has no Id, so adu.Id is ignored here and the stored Id is left to
            // the database.
            ExecuteCommand(connection, CreateCommand(connection,
                "INSERT INTO Adu (ProjectId, Entity, EntityView, ViewDescriptor, FieldName, DisplayName, Description, DomainDataType, SqlDataType, Length, Comment, IsCalculated, Formula) " +
                "VALUES (@ProjectId, @Entity, @EntityView, @ViewDescriptor, @FieldName, @DisplayName, @Description, @DomainDataType, @SqlDataType, @Length, @Comment, @IsCalculated, @Formula)",
                Values(adu)));
        }

        /// <summary>
        /// One more than the greatest id of the fields.
        /// </summary>
        internal static int GetNextId(IDbConnection cnn)
        {
            // ISNULL turns the MAX of an empty table into 0, so the first id is 1. A greatest id
            // of 41 gives 42.
            using (IDbCommand command = CreateCommand(cnn, "SELECT ISNULL(MAX(Id), 0) + 1 FROM Adu"))
            {
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Deletes every row matching all three values, which may be none.
        /// </summary>
        internal static void DeleteAdu(IDbConnection cnn, string viewDescriptor, string fieldName, string projectId)  
        {
            ExecuteCommand(cnn, CreateCommand(cnn, "DELETE FROM Adu WHERE ViewDescriptor = @ViewDescriptor AND FieldName = @FieldName AND ProjectId = @ProjectId",
                "@ViewDescriptor", viewDescriptor, "@FieldName", fieldName, "@ProjectId", projectId));
        }

        /// <summary>
        /// Only the field name is matched, so rows of that name in every project and view
        /// descriptor are deleted.
        /// </summary>
        internal static void DeleteAdu(IDbConnection cnn, string fieldName)
        {
            ExecuteCommand(cnn, CreateCommand(cnn, "DELETE FROM Adu WHERE FieldName = @FieldName", "@FieldName", fieldName));
        }

        /// <summary>
        /// The first field of that name, or null when there is none.
        /// </summary>
        internal static IAduInfo GetAdu(IDbConnection connection, string fieldName)
        {
            var aduList = new List<IAduInfo>();
            Read(CreateCommand(connection, "SELECT " + Columnas + " FROM Adu WHERE FieldName = @FieldName", "@FieldName", fieldName), aduList);
            // The SELECT has no ORDER BY, so when several rows share the name, "first" is whatever
            // row the server returns first.
            return aduList.Count > 0 ? aduList[0] : null; 
        }

        internal static void UpdateAdu(IDbConnection cnn, IAduInfo aduInfo)
        {
            // The collection initializer adds "@Id" and the id as two separate elements, keeping
            // the name/value pairing that CreateCommand expects.
            var values = new List<object>(Values(aduInfo)) { "@Id", aduInfo.Id };
            ExecuteCommand(cnn, CreateCommand(cnn,
                "UPDATE Adu SET ProjectId = @ProjectId, Entity = @Entity, EntityView = @EntityView, ViewDescriptor = @ViewDescriptor, FieldName = @FieldName, " +
                "DisplayName = @DisplayName, Description = @Description, DomainDataType = @DomainDataType, SqlDataType = @SqlDataType, Length = @Length, " +
                "Comment = @Comment, IsCalculated = @IsCalculated, Formula = @Formula WHERE Id = @Id", values.ToArray()));
        }

        #region Operaciones de Acceso

        private static void SetInstanceProperties(IDataReader dataReader, IAduInfo instance)
        {
            // Convert.ToInt32 throws InvalidCastException on DBNull, so a row with a null Id fails
            // here.
            instance.Id = Convert.ToInt32(dataReader["Id"]);
            instance.ProjectId = Text(dataReader["ProjectId"]);
            instance.Entity = Text(dataReader["Entity"]);
            instance.EntityView = Text(dataReader["EntityView"]);
            instance.ViewDescriptor = Text(dataReader["ViewDescriptor"]);
            instance.FieldName = Text(dataReader["FieldName"]);
            instance.DisplayName = Text(dataReader["DisplayName"]);
            instance.Description = Text(dataReader["Description"]);
            instance.DomainDataType = Text(dataReader["DomainDataType"]);
            instance.SqlDataType = Text(dataReader["SqlDataType"]);
            instance.Length = Text(dataReader["Length"]);
            instance.Comment = Text(dataReader["Comment"]);
            // Anything that is not a boxed bool, including DBNull, yields false.
            instance.IsCalculated = dataReader["IsCalculated"] is bool calculated && calculated;
            instance.Formula = Text(dataReader["Formula"]);
        }

        /// <summary>
        /// The using disposes the command even when ExecuteNonQuery throws.
        /// </summary>
        private static void ExecuteCommand(IDbConnection cnn, IDbCommand cmd)
        {
            using (cmd)
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The command with its parameters, given as name, value pairs.
        /// </summary>
        private static IDbCommand CreateCommand(IDbConnection connection, string sql, params object[] parameters)
        {
            // Arguments are read two at a time, so an odd count indexes past the end and throws.
            // Each name is cast to string, and a null value is sent as DBNull, the value ADO.NET
            // uses for SQL NULL.
            IDbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < parameters.Length; i += 2)
            {
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = (string)parameters[i];
                parameter.Value = parameters[i + 1] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private static object[] Values(IAduInfo adu)
        {
            return new object[]
            {
                "@ProjectId", adu.ProjectId, "@Entity", adu.Entity, "@EntityView", adu.EntityView, "@ViewDescriptor", adu.ViewDescriptor,
                "@FieldName", adu.FieldName, "@DisplayName", adu.DisplayName, "@Description", adu.Description, "@DomainDataType", adu.DomainDataType,
                "@SqlDataType", adu.SqlDataType, "@Length", adu.Length, "@Comment", adu.Comment, "@IsCalculated", adu.IsCalculated, "@Formula", adu.Formula
            };
        }

        /// <summary>
        /// The reader is disposed before the command, which the outer using disposes even if
        /// reading fails partway.
        /// </summary>
        private static void Read(IDbCommand command, IList<IAduInfo> aduList)
        {
            using (command)
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // A new AduInfo is made for each row, so list entries never share an instance.
                    var adu = new AduInfo();
                    SetInstanceProperties(reader, adu);
                    aduList.Add(adu);
                }
            }
        }

        /// <summary>
        /// DBNull becomes null, and any other value becomes its string form, so a numeric 50
        /// becomes "50".
        /// </summary>
        private static string Text(object value)
        {
            return value is DBNull ? null : Convert.ToString(value);
        }
        #endregion Operaciones de Acceso

    }
}
