/*
 * Writes a version into the DataBaseConfig table and runs arbitrary SQL over a connection given
 * through SetConnection, which must be called first. Both paths go through ExecuteCommand, which
 * wraps any failure in DatabaseUpdateException.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace JalreRex.DataBaseUpdate
    {
        //Se plantea la posibilidad de que exista una estrategia básica
        //que implementa lo activo del DBMS. UPDATE etc...
        public class BasicUpdateStrategy : IUpdateStrategy
            {
                protected SqlConnection connection;
                protected SqlTransaction transaction;

                public virtual void Update(string version)
                    {
                        if (connection.State != ConnectionState.Open)
                            connection.Open();

                        // The statement has no WHERE clause, so every row of DataBaseConfig
                        // receives the version; a null version is stored as an empty string.
                        string updateString = "UPDATE DataBaseConfig SET Version=@version";

                        ExecuteCommand(updateString, new SqlParameter("@version", version ?? string.Empty));
                    }


                public void SetConnection(SqlConnection aConnection)
                    {
                        // A null connection is rejected here instead of failing later inside
                        // ExecuteCommand.
                        connection = aConnection ?? throw new ArgumentNullException("aConnection is not a valid reference");
                    }


                public void EjecutaSqlCommand(string sql)
                    {
                        ExecuteCommand(sql, new SqlParameter[0]);
                    }


                private void ExecuteCommand(string sql, params SqlParameter[] parameters)
                    {
                        // transaction is null unless a derived class assigns it; when set, the
                        // command joins it.
                        var updateCmd = new SqlCommand(sql, connection, transaction);
                        updateCmd.Parameters.AddRange(parameters);
                        try
                            {
                                updateCmd.ExecuteNonQuery();
                            }
                        catch (Exception err)
                            {
                                // GetType() reports the runtime class, so a derived strategy's
                                // name appears in the exception.
                                throw new DatabaseUpdateException(GetType().Name, "Update()", err);
                            }
                    }
            }
    }
