using System.Data;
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
            return null;
        }

        public static IDataReader GetData(IDbConnection connection, string commandText)
        {
            return null;
        }

        /// <summary>
        /// Copies record values into the given properties of the instance.
        /// </summary>
        public static void SetValues(IDataRecord data, object instance, IEnumerable<PropertyInfo> properties)
        {
        }

        /// <summary>
        /// For a connection and command text, returns default(T) as written.
        /// </summary>
        public static T GetScalar<T>(IDbConnection connection, string commandText)
        {
            return default;
        }

        #endregion
    }
}
