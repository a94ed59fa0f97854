/*
 * Reads and writes user-defined field definitions in the UserDefinedField table and changes the
 * schema that carries them, using SQL Server syntax (bracketed names, sys catalog views,
 * OBJECT_ID). CreaComando builds every statement from SQL text and name-value pairs. Ejecuta runs
 * the writes and Lee runs the reads, and each disposes the command once it has run. Lee maps each
 * row to a UserDefinedField, turning database nulls into null strings through Texto. To drop a
 * column, RemoveDefaultRestriction has to run before RemoveColumn, since SQL Server will not drop
 * a column that still has a default constraint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using JalreRex.Data.Services.UserDefinedFields;
using JalreRex.Data.Services.UserDefinedFields.DbAccess;
using JalreRex.Domain;
using NHibernate;

namespace Opus.Control.Domain.Implementation
{
    /// <summary>
    /// Los campos definidos por el usuario del proyecto de Control, guardados en la tabla
    /// UserDefinedField (un renglón por campo, una columna por propiedad de UserDefinedField), y las
    /// columnas y vistas que los llevan. Trabaja sobre la conexión que recibe: abrirla y cerrarla es
    /// del que llama.
    /// </summary>
    public class UserDefinedFieldsRepository : IUserDefinedFieldsRepository
    {
        /// <summary>
        /// Lee reads each column by name, so every name it reads must appear here; the order does
        /// not matter.
        /// </summary>
        private const string Columnas = "Id, DatabaseTable, DatabaseViewTable, DataObjectType, DataObjectViewType, ViewName, FieldName, Caption, Description, SqlDataType, DomainDataType, Length, Comment, IsCalculated, Formula, IsSummarizing, SummarizeRestrictionFormula, SessionId, FormatString";

        public IList<IUserDefinedField> GetAdus(IDbConnection connection, string viewDescriptor)
        {
            return Lee(CreaComando(connection, "SELECT " + Columnas + " FROM UserDefinedField WHERE ViewName = @ViewName", "@ViewName", viewDescriptor));
        }

        public IList<IUserDefinedField> GetAdus(IDbConnection connection)
        {
            return Lee(CreaComando(connection, "SELECT " + Columnas + " FROM UserDefinedField"));
        }

        public void SaveAdu(IDbConnection connection, IUserDefinedField adu)
        {
            // Id is not in the column list, so the inserted row takes whatever Id the table gives
            // it and adu.Id is not written.
            Ejecuta(CreaComando(connection,
                "INSERT INTO UserDefinedField (DatabaseTable, DatabaseViewTable, DataObjectType, DataObjectViewType, ViewName, FieldName, Caption, Description, SqlDataType, DomainDataType, Length, Comment, IsCalculated, Formula, IsSummarizing, SummarizeRestrictionFormula, SessionId, FormatString) " +
                "VALUES (@DatabaseTable, @DatabaseViewTable, @DataObjectType, @DataObjectViewType, @ViewName, @FieldName, @Caption, @Description, @SqlDataType, @DomainDataType, @Length, @Comment, @IsCalculated, @Formula, @IsSummarizing, @SummarizeRestrictionFormula, @SessionId, @FormatString)", Valores(adu)));
        }

        public void DeleteAdu(IDbConnection cnn, string viewDescriptor, string fieldName)
        {
            // This removes only the definition row, not the table column or the view's reference
            // to it.
            Ejecuta(CreaComando(cnn, "DELETE FROM UserDefinedField WHERE ViewName = @ViewName AND FieldName = @FieldName", "@ViewName", viewDescriptor, "@FieldName", fieldName));
        }

        public void DeleteAdu(IDbConnection cnn, string fieldName)
        {
            // With no ViewName filter, this removes the field's rows in every view.
            Ejecuta(CreaComando(cnn, "DELETE FROM UserDefinedField WHERE FieldName = @FieldName", "@FieldName", fieldName));
        }

        /// <summary>
        /// El primer campo con ese nombre, o null si no hay.
        /// </summary>
        public IUserDefinedField GetAdu(IDbConnection connection, string fieldName)
        {
            IList<IUserDefinedField> adus = Lee(CreaComando(connection, "SELECT " + Columnas + " FROM UserDefinedField WHERE FieldName = @FieldName", "@FieldName", fieldName));
            // The query has no ORDER BY, so with several matches the row returned depends on the
            // server's row order.
            return adus.Count > 0 ? adus[0] : null;
        }

        public void UpdateAdu(IDbConnection cnn, IUserDefinedField aduInfo)
        {
            // Valores appends the @Id pair after the column pairs. If no row has that Id, nothing
            // is updated and no error is raised.
            Ejecuta(CreaComando(cnn,
                "UPDATE UserDefinedField SET DatabaseTable = @DatabaseTable, DatabaseViewTable = @DatabaseViewTable, DataObjectType = @DataObjectType, DataObjectViewType = @DataObjectViewType, " +
                "ViewName = @ViewName, FieldName = @FieldName, Caption = @Caption, Description = @Description, SqlDataType = @SqlDataType, DomainDataType = @DomainDataType, Length = @Length, " +
                "Comment = @Comment, IsCalculated = @IsCalculated, Formula = @Formula, IsSummarizing = @IsSummarizing, SummarizeRestrictionFormula = @SummarizeRestrictionFormula, " +
                "SessionId = @SessionId, FormatString = @FormatString WHERE Id = @Id", Valores(aduInfo, "@Id", aduInfo.Id)));
        }

        /// <summary>
        /// El valor por omisión de la columna es una expresión de SQL y va en la definición tal como
        /// viene.
        /// </summary>
        public void AddColumn(IDbConnection connection, SqlColumn column, string tableName)
        {
            // For example, table Obra with column Campo1, SqlType decimal(18,2) and Nullable false
            // gives ALTER TABLE [Obra] ADD [Campo1] decimal(18,2) NOT NULL. SqlType is inserted as
            // given; only the names are bracketed.
            string definicion = "ALTER TABLE " + Nombre(tableName) + " ADD " + Nombre(column.Name) + " " + column.SqlType + (column.Nullable ? " NULL" : " NOT NULL");
            if (!string.IsNullOrEmpty(column.Default))
                definicion += " DEFAULT " + column.Default;
            Ejecuta(CreaComando(connection, definicion));
        }

        public void RemoveColumn(IDbConnection connection, string columnName, string tableName)
        {
            // SQL Server rejects this while a default constraint still depends on the column,
            // hence RemoveDefaultRestriction first.
            Ejecuta(CreaComando(connection, "ALTER TABLE " + Nombre(tableName) + " DROP COLUMN " + Nombre(columnName)));
        }

        /// <summary>
        /// Agrega la columna del campo a la lista del SELECT de la vista (antes de su FROM), o la quita,
        /// y cambia la vista con esa definición.
        /// </summary>
        public void ModifySqlView(IDbConnection connection, IUserDefinedField userDefinedField, string viewDefinitionString, bool add)
        {
            // For DatabaseTable Obra and FieldName Campo1 this is ", [Obra].[Campo1]", the exact
            // text that both adding and removing work with.
            string columna = ", " + Nombre(userDefinedField.DatabaseTable) + "." + Nombre(userDefinedField.FieldName);
            // Adding places the text at the whitespace just before the first FROM, so it ends the
            // select list. Removing deletes every exact occurrence, so a column written without
            // brackets or in another spacing is left in place.
            string definicion = add
                ? viewDefinitionString.Insert(Regex.Match(viewDefinitionString, @"\sFROM\s", RegexOptions.IgnoreCase).Index, columna)
                : viewDefinitionString.Replace(columna, "");
            // The stored definition starts with CREATE VIEW, possibly after whitespace. Turning
            // that into ALTER VIEW changes the existing view instead of trying to create it again.
            Ejecuta(CreaComando(connection, Regex.Replace(definicion, @"^\s*CREATE\s+VIEW", "ALTER VIEW", RegexOptions.IgnoreCase)));
        }

        /// <summary>
        /// La definición (CREATE VIEW ...) de la vista, leída en una sesión del proveedor; null si no
        /// existe.
        /// </summary>
        public string GetViewDefinitionString(JalreRex.Data.IDataSessionProvider sessionProvider, string viewName)
        {
            // This method opens and disposes its own session instead of taking a connection like
            // the others.
            using (ISession session = sessionProvider.OpenSession())
            {
                object definicion = CreaComando(session.Connection, "SELECT VIEW_DEFINITION FROM INFORMATION_SCHEMA.VIEWS WHERE TABLE_NAME = @ViewName", "@ViewName", viewName).ExecuteScalar();
                // ExecuteScalar gives null when no row matches and DBNull for a null value; the as
                // cast turns both into null.
                return definicion as string;
            }
        }

        /// <summary>
        /// Quita la restricción de valor por omisión de la columna, si la tiene, para que la columna se
        /// pueda quitar.
        /// </summary>
        public void RemoveDefaultRestriction(IDbConnection dbConnection, string columnName, string tableName)
        {
            object restriccion = CreaComando(dbConnection,
                "SELECT d.name FROM sys.default_constraints d JOIN sys.columns c ON c.object_id = d.parent_object_id AND c.column_id = d.parent_column_id " +
                "WHERE d.parent_object_id = OBJECT_ID(@TableName) AND c.name = @ColumnName", "@TableName", tableName, "@ColumnName", columnName).ExecuteScalar();
            // The pattern test skips the drop when no constraint exists, since the scalar is then
            // null.
            if (restriccion is string nombre)
                Ejecuta(CreaComando(dbConnection, "ALTER TABLE " + Nombre(tableName) + " DROP CONSTRAINT " + Nombre(nombre)));
        }

        /// <summary>
        /// Un nombre de tabla, columna o restricción entre corchetes.
        /// </summary>
        private static string Nombre(string nombre)
        {
            // Closing brackets are doubled, so a]b becomes [a]]b]; a null name throws
            // NullReferenceException.
            return "[" + nombre.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// El comando con sus parámetros, dados como pares nombre, valor.
        /// </summary>
        private static IDbCommand CreaComando(IDbConnection connection, string sql, params object[] parametros)
        {
            IDbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            // Pairs are read two at a time. An odd count throws IndexOutOfRangeException at i + 1,
            // and a name that is not a string throws InvalidCastException.
            for (int i = 0; i < parametros.Length; i += 2)
            {
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = (string)parametros[i];
                // A parameter whose Value is null is not sent as SQL NULL, so null is replaced by
                // DBNull.Value.
                parameter.Value = parametros[i + 1] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>
        /// Los pares nombre, valor de las columnas del campo, seguidos de los que se dan.
        /// </summary>
        private static object[] Valores(IUserDefinedField adu, params object[] otros)
        {
            var valores = new List<object>
            {
                "@DatabaseTable", adu.DatabaseTable, "@DatabaseViewTable", adu.DatabaseViewTable, "@DataObjectType", adu.DataObjectType,
                "@DataObjectViewType", adu.DataObjectViewType, "@ViewName", adu.ViewName, "@FieldName", adu.FieldName, "@Caption", adu.Caption,
                "@Description", adu.Description, "@SqlDataType", adu.SqlDataType, "@DomainDataType", adu.DomainDataType, "@Length", adu.Length,
                "@Comment", adu.Comment, "@IsCalculated", adu.IsCalculated, "@Formula", adu.Formula, "@IsSummarizing", adu.IsSummarizing,
                "@SummarizeRestrictionFormula", adu.SummarizeRestrictionFormula, "@SessionId", adu.SessionId, "@FormatString", adu.FormatString
            };
            // Extra pairs come after the column pairs, which is how UpdateAdu adds @Id.
            valores.AddRange(otros);
            return valores.ToArray();
        }

        private static void Ejecuta(IDbCommand command)
        {
            // Disposing the command leaves the connection open for the caller.
            using (command)
                command.ExecuteNonQuery();
        }

        private static IList<IUserDefinedField> Lee(IDbCommand command)
        {
            var adus = new List<IUserDefinedField>();
            using (command)
            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Id must be non-null, because Convert.ToInt32 throws on DBNull. The two flags
                    // are true only for a stored bool true, so null reads as false.
                    adus.Add(new UserDefinedField
                    {
                        Id = Convert.ToInt32(reader["Id"]),
                        DatabaseTable = Texto(reader["DatabaseTable"]),
                        DatabaseViewTable = Texto(reader["DatabaseViewTable"]),
                        DataObjectType = Texto(reader["DataObjectType"]),
                        DataObjectViewType = Texto(reader["DataObjectViewType"]),
                        ViewName = Texto(reader["ViewName"]),
                        FieldName = Texto(reader["FieldName"]),
                        Caption = Texto(reader["Caption"]),
                        Description = Texto(reader["Description"]),
                        SqlDataType = Texto(reader["SqlDataType"]),
                        DomainDataType = Texto(reader["DomainDataType"]),
                        Length = Texto(reader["Length"]),
                        Comment = Texto(reader["Comment"]),
                        IsCalculated = reader["IsCalculated"] is bool calculado && calculado,
                        Formula = Texto(reader["Formula"]),
                        IsSummarizing = reader["IsSummarizing"] is bool sumariza && sumariza,
                        SummarizeRestrictionFormula = Texto(reader["SummarizeRestrictionFormula"]),
                        SessionId = Texto(reader["SessionId"]),
                        FormatString = Texto(reader["FormatString"])
                    });
                }
            }
            return adus;
        }

        private static string Texto(object valor)
        {
            // Non-text columns come back as text, such as a numeric Length of 50 as "50".
            return valor is DBNull ? null : Convert.ToString(valor);
        }
    }
}
