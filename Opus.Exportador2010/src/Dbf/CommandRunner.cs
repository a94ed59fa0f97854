using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using static System.Windows.Forms.MessageBoxButtons;
using static System.Windows.Forms.MessageBoxIcon;

namespace Dbf
{
    public partial class CommandRunner
    {
        private IDbConnection Conexión;

        private bool Reintentando;

        #region Métodos Públicos

        /// <summary>
        /// Iniciar la Conexión
        /// </summary>
        /// <param name="Ruta">Ruta de mi Base de Datos</param>
        public void Abrir_Conexion(string Ruta)
        {
            Conexión = new OleDbConnection();
            // Ruta is appended to the connection string as given, without quoting.
            Conexión.ConnectionString = "Provider=VFPOLEDB.1;" + $"Data Source=" + Ruta;
            Conexión.Open();
        }

        /// <summary>
        /// Cerrar la Conexión
        /// </summary>
        public void Cerrar_Conexion()
        {
            Conexión.Close();
            // Calling this before Abrir_Conexion throws because Conexión is still null.
            Conexión.Dispose();
        }

        /// <summary>
        /// Obtener la Tabla que corresponde a una Consulta Especifica
        /// </summary>
        /// <param name="Consulta">Cadena de la Consulta a Ejecutar</param>
        /// <param name="Tabla">Instancia de un Objeto de Tipo DataTable</param>
        /// <returns></returns>
        public DataSet ObtenerTabla(string Consulta, DataTable Tabla)
        {
            DataSet dataSet = new DataSet();
            // Adding the table throws if it already belongs to another DataSet or if a table with
            // the same name exists here.
            dataSet.Tables.Add(Tabla);
            IDbCommand cmd = new OleDbCommand(Consulta, (OleDbConnection)Conexión);
            OleDbDataAdapter odb = new OleDbDataAdapter((OleDbCommand)cmd);
            // Fill appends rows to Tabla, so any rows it already holds stay in the result.
            odb.Fill(Tabla);
            cmd.Dispose();
            odb.Dispose();
            return dataSet;
        }

        /// <summary>
        /// Devuelve el resultado de una Consulta en una Tabla independiente
        /// </summary>
        /// <param name="Consulta">Cadena de la Consulta a Ejecutar</param>
        /// <param name="Nombre">Nombre del Objeto que recibirá los datos</param>
        /// <returns></returns>
        internal DataTable ObtenerTodo(string Consulta, string Nombre)
        {
            DataTable Tabla = new DataTable();
            Tabla.TableName = Nombre;

            var Resultado = ObtenerTabla(Consulta, Tabla);
            // The table is removed from the temporary DataSet before disposal, so the caller gets
            // a DataTable with no DataSet and can add it to another one.
            Resultado.Tables.Remove(Tabla);
            Resultado.Dispose();

            return Tabla;
        }

        /// <summary>
        /// Guarda los Cambios en una Tabla
        /// </summary>
        /// <param name="Tabla">Tabla</param>
        /// <param name="Nombre">Nombre</param>
        public void ActualizarTabla(DataTable Tabla, string Nombre)
        {
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(Tabla);
            OleDbDataAdapter odb = new OleDbDataAdapter($"SELECT * FROM '{Nombre}'", (OleDbConnection)Conexión);
            OleDbCommandBuilder cmd = new OleDbCommandBuilder(odb);

            try
            {
                // If Update throws, the table is detached from this DataSet and the method calls
                // itself again once with the same arguments; a failure that repeats is rethrown.
                odb.Update(dataSet, Nombre);
            }
            catch (Exception)
            {
                dataSet.Tables.Clear();
                cmd.Dispose();
                odb.Dispose();
                if (Reintentando)
                    throw;
                Reintentando = true;
                // A DataTable can belong to only one DataSet, so the tables are cleared before the
                // retry call adds the same table to a new DataSet.
                try
                {
                    ActualizarTabla(Tabla, Nombre);
                }
                finally
                {
                    Reintentando = false;
                }
            }

            cmd.Dispose();
            odb.Dispose();
        }

        /// <summary>
        /// Insertar Datos en una Tabla en una Base de Datos Dbf
        /// </summary>
        /// <param name="Tabla">Tabla del Origen de Datos</param>
        /// <param name="Nombre"></param>
        public void InsertarTablaDBF(DataTable Tabla, string Nombre)
        {
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(Tabla);
            OleDbDataAdapter odb = new OleDbDataAdapter($"UPDATE '{Nombre}' ", (OleDbConnection)Conexión);
            OleDbCommandBuilder cmd = new OleDbCommandBuilder(odb);

            try
            {
                // The adapter is named by the table name, so Update finds the table only when
                // Tabla.TableName equals Nombre.
                odb.Update(dataSet, Nombre);
            }
            catch (Exception)
            {
                dataSet.Tables.Clear();
                cmd.Dispose();
                odb.Dispose();
                // On failure the rows are saved through ActualizarTabla, which builds its commands
                // from a SELECT on the same table.
                ActualizarTabla(Tabla, Nombre);
            }

            cmd.Dispose();
            odb.Dispose();
        }

        /// <summary>
        /// Prepara una de las filas para poder realizar la insercuón sin violar las restricciones.
        /// </summary>
        /// <param name="Linea">Linea original de la Tabla</param>
        public void PreparaarFila(DataRow Linea)
        {
            //Recorremso todas las Columnas
            foreach (DataColumn Columna in Linea.Table.Columns)
            {
                // The switch compares type names as text; a column whose type matches no case
                // keeps its value, and one message is shown per such column.
                switch (Columna.DataType.ToString())
                {
                    //Si retorno Boolean
                    case "System.Boolean":
                        Linea[Columna.ColumnName] = false;
                        break;
                    //Si retorno char
                    case "System.Char":
                        // Char columns are given an empty string, which the column converts to
                        // Char on assignment.
                        Linea[Columna.ColumnName] = string.Empty;
                        break;
                    //Si retorno Datetime, Date y Time
                    case "System.DateTime":
                    case "System.Date":
                    case "System.Time":
                        // Date and time columns get the current local time at the moment each row
                        // is prepared, not a fixed value.
                        Linea[Columna.ColumnName] = DateTime.Now;
                        break;
                    //Si paso por decimai
                    case "System.Single":
                    case "System.Decimal":
                    case "System.Double":
                    case "System.Byte":
                    case "System.Int16":
                    case "System.Short":
                    case "System.Int32":
                    case "System.Integer":
                    case "System.Int64":
                    case "System.Long":
                        // The boxed Int32 zero is converted to each numeric column's own type on
                        // assignment.
                        Linea[Columna.ColumnName] = 0;
                        break;
                    //Si paso por string
                    case "System.String":
                        Linea[Columna.ColumnName] = string.Empty;
                        break;
                    default:
                        XtraMessageBox.Show("No se pudo determinar el valor por defecto del tipo" + Columna.DataType.ToString(),
                            Application.ProductName,
                            OK,
                            Hand);
                        break;
                }
            }
        }

        /// <summary>
        /// Ejecuta Cualquier consulta atraves de la conexión
        /// </summary>
        /// <param name="Consulta"></param>
        public void EjecutarConsulta(string Consulta)
        {
            OleDbCommand cmd = new OleDbCommand(Consulta, (OleDbConnection)Conexión);
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        /// <summary>
        /// Obtener un comando de la Conexión
        /// </summary>
        /// <returns></returns>
        public OleDbCommand ObtenerComando()
        {
            // The command is tied to the current connection, so it is valid only while that
            // connection is open.
            return (OleDbCommand)Conexión.CreateCommand();
        }

        /// <summary>
        /// Ejectuar un comando a partir de otra Conexión
        /// </summary>
        /// <param name="Comando">Comando</param>
        public void EjecutarComando(OleDbCommand Comando)
        {
            // Any connection the command already had is replaced by this one before it runs.
            Comando.Connection = (OleDbConnection)Conexión;
            Comando.ExecuteNonQuery();
        }
        #endregion Métodos Públicos

        #region Constructores

        /// <summary>
        /// Constructor
        /// </summary>
        public CommandRunner()
        {
        }

        #endregion Constructores
    }
}
