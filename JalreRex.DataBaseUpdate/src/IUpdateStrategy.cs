/*
 * Contract for applying a version's update through a supplied SQL Server connection.
 */
using System.Data.SqlClient;

namespace JalreRex.DataBaseUpdate
{
    public interface IUpdateStrategy
    {
        void Update(string version);

        void SetConnection(SqlConnection connection);
    }
}
