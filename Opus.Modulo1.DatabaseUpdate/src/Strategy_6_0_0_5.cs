using System;
using System.Data.SqlClient;
using System.IO;
using Jalrerex.Container;
using JalreRex.Commons.Services;
using JalreRex.Windows.ProjectSession;

namespace Opus.Modulo1.DatabaseUpdate
{
    public class Strategy_6_0_0_5 : ModuloUnoUpdateStrategy
    {
        public override void Update(string version)
        {
            // An error while renaming is ignored. base.Update still runs after the connection is
            // closed.
            connection.Open();

            try
            {
                //Actualizar logical names
                RevisaLogicalName(connection, 0, "data"); //data file
                RevisaLogicalName(connection, 1, "log"); //log file
            }
            catch(Exception)
            {
                //No hacemos nada
            }
            finally
            {
                connection.Close();
            }

            base.Update(version);
        }


        /// <summary>
        /// tipo 0 is the data file and 1 is the log file in sys.database_files. The logical name is
        /// cut at the first "_" + sufijo, matched case-insensitively, then compared with the
        /// database name. Example: "Obra_DATA" in database "Presupuesto" is renamed to
        /// "Presupuesto_data".
        /// </summary>
        private void RevisaLogicalName(SqlConnection connection, int tipo, string sufijo)
        {
            SqlCommand command = new SqlCommand($"SELECT name from sys.database_files where type = {tipo}",connection);

            string logicalName = "";

            using (var reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    logicalName = reader[0].ToString();
                }
            }

            //Revisar si termina con _sufijo
            string logicalNameWithoutSufix = logicalName;
            var indice = logicalName.ToUpper().IndexOf("_" + sufijo.ToUpper());

            if(indice >= 0)
            {
                logicalNameWithoutSufix = logicalName.Substring(0, indice);
            }


            //revisamos el nombre de la BD
            var dbFileName = Path.GetFileNameWithoutExtension(connection.Database);

            //Si el nombre de la BD (sin extension) es distinto al logical name
            if(!string.Equals(dbFileName,logicalNameWithoutSufix, StringComparison.CurrentCultureIgnoreCase))
            {
                // Closing brackets are doubled so that names containing "]" stay valid bracketed
                // identifiers.
                command.CommandText = string.Format($"ALTER DATABASE [{connection.Database.Replace("]", "]]")}]" + @" MODIFY FILE (NAME = [" + logicalName.Replace("]", "]]") + "], NEWNAME = [" + (dbFileName + "_" + sufijo).Replace("]", "]]") + "])");
                command.ExecuteNonQuery();

            }
        }
    }
}
