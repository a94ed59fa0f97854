using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Collections.Generic;
using JalreRex.Dao;
using Castle.Windsor;

namespace JalreRex.Data
{
    /// <summary>
    /// Clase ayudadora para los 
    /// </summary>
    public abstract class DbHelper
    {
        #region Methods

        public static void ExecuteCommand(IDbConnection connection, string commandText)
        {
        }

        /// <summary>
        /// Overload that takes a connection string instead of an open connection.
        /// </summary>
        public static IDataReader GetData(string cnnString, string commandText)
        {
            var connection = new SqlConnection(cnnString);
            connection.Open();
            return CreateCommand(connection, commandText).ExecuteReader(CommandBehavior.CloseConnection);
        }

        public static IDataReader GetData(IDbConnection connection, string commandText)
        {
            // A closed connection is opened, as DatabaseUpdateService's version check hands it in straight from the factory.
            if (connection.State != ConnectionState.Open)
                connection.Open();
            return CreateCommand(connection, commandText).ExecuteReader();
        }

        /// <summary>
        /// Fills a data set, one table per result set, over a connection of its own.
        /// </summary>
        public static DataSet GetDataSet(string cnnString, string commandText)
        {
            using (var connection = new SqlConnection(cnnString))
            {
                return GetDataSet(connection, commandText);
            }
        }

        public static DataSet GetDataSet(IDbConnection connection, string commandText)
        {
            var dataSet = new DataSet();
            new SqlDataAdapter((SqlCommand)CreateCommand(connection, commandText)).Fill(dataSet);
            return dataSet;
        }

        /// <summary>
        /// Copies record values into the given properties of the instance.
        /// </summary>
        public static void SetValues(IDataRecord data, object instance, IEnumerable<PropertyInfo> properties)
        {
        }

        /// <summary>
        /// The first column of the first row, or default(T) when there is none or it is null. A
        /// closed connection is opened for the command and closed again.
        /// </summary>
        public static T GetScalar<T>(IDbConnection connection, string commandText)
        {
            bool abrir = connection.State != ConnectionState.Open;
            if (abrir)
                connection.Open();
            try
            {
                object value = CreateCommand(connection, commandText).ExecuteScalar();
                return value == null || value is DBNull ? default(T) : (T)Convert.ChangeType(value, typeof(T));
            }
            finally
            {
                if (abrir)
                    connection.Close();
            }
        }

        private static IDbCommand CreateCommand(IDbConnection connection, string commandText)
        {
            IDbCommand command = connection.CreateCommand();
            command.CommandText = commandText;
            return command;
        }

        #endregion
    }
}
