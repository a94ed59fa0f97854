/*
 * Runs an update for one version through an interchangeable strategy over a connection the context
 * holds. SetStrategy must be called before Update, and Update always tries to leave the connection
 * closed.
 */
using System;
using System.Data.SqlClient;

namespace JalreRex.DataBaseUpdate
{
    internal class UpdateContext
    {
        private readonly SqlConnection connection;
        private IUpdateStrategy strategy;

        public UpdateContext(SqlConnection aConnection)
        {
            connection = aConnection;
        }

        public void SetStrategy(IUpdateStrategy aStrategy)
        {
            strategy = aStrategy;
        }

        internal void Update(string version)
        {
            try
            {
                // The strategy gets the context's connection on every call, so changing the
                // strategy keeps the same connection.
                strategy.SetConnection(connection);
                strategy.Update(version);
            }
            catch(Exception e)
            {
                // Every failure is wrapped with this class's name and the method name, and the
                // original exception is passed along.
                throw new DatabaseUpdateException(GetType().Name, "Update()", e);
            }
            finally
            {
                // Runs on both success and failure, so an open connection is not left open after
                // an update.
                if (connection.State == System.Data.ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }
    }
}
