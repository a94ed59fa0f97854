using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Interfaz gráfica y actualizaciones comunes para la versión de la Base de Datos del Módulo 1.
    /// </summary>
    public class Strategy_5_0_0_1 : ModuloUnoUpdateStrategy
    {
        /// <summary>
        /// Realiza la actualización a la Base de Datos.
        /// </summary>
        /// <param name="version">Versión de la Base de Datos.</param>
        public override void Update(string version)
        {
            // Ejecutar actualización de código
            ValidarTipoDeCambioEnExpresiones();

            // Invocar a la actualización base
            base.Update(version);
        }

        /// <summary>
        /// Valida la existencia de variables de tipo de cambio en las expresiones.
        /// En caso de existir alguna se le muestra al ususario un listado con la información.
        /// </summary>
        private void ValidarTipoDeCambioEnExpresiones()
        {
            // Obtener las mondedas que se han utilizado en el proyecto propuesta actual
            DataTable monedasUtilizadas = ObtenerMonedasUtilizadas();

            // Obtener las expresiones que están contenidas
            var monedasObsoletas = BuscarMonedasEnExpresiones(monedasUtilizadas);
            // A null result means no matches, or no currencies with a rate other than 1.
            if (monedasObsoletas != null && monedasObsoletas.Count > 0)
            {
                // Notificar la existencia de dichas variables.
                NotificarExpresionesEncontradas(monedasObsoletas);
            }
        }

        /// <summary>
        /// Obtiene las monedas relacionadas con el proyecto propuesta actual.
        /// </summary>
        /// <returns>Tabla con el listado de monedas.</returns>
        private DataTable ObtenerMonedasUtilizadas()
        {
            // Currencies with an exchange rate of 1 are left out, since they cannot change an
            // expression's result.
            string query = "SELECT Indice, Nombre FROM MonedaPropuesta where TipoDeCambio != 1";
            SqlCommand command = new SqlCommand(query, connection);
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(command);
            DataTable endorsementsTable = new DataTable();

            connection.Open();
            sqlDataAdapter.Fill(endorsementsTable);
            connection.Close();

            return endorsementsTable;
        }

        /// <summary>
        /// Obtiene las expresiones de sobrecosto que contengan la variable del tipo de cambio mediante LINQ to Data Set.
        /// </summary>
        /// <param name="monedas">Monedas a buscar en las expresiones.</param>
        /// <returns>Descripción y expresión de las expresiones encontradas.</returns>
        private Dictionary<string, string> BuscarMonedasEnExpresiones(DataTable monedas)
        {
            // With no such currencies the expressions are not queried at all.
            if (monedas.Rows.Count <= 0) { return null; }

            Dictionary<string, string> monedasEncontradas = null;

            // Obtener la lista de expresiones
            DataTable expresiones = ObtenerExpresionesSobrecostos();

            foreach (DataRow moneda in monedas.Rows)
            {
                string variableMoneda = string.Empty;

                // Indice is cast as short, so the column must be a smallint; any index other than
                // 1 or 2 leaves the variable empty.
                switch ((short)moneda["Indice"])
                {
                    case 1:
                        variableMoneda = "TipoCambioMn";
                        break;
                    case 2:
                        variableMoneda = "TipoCambioMe";
                        break;
                    default:
                        break;
                }

                // Buscar monedas
                Dictionary<string, string> encontradas = BuscarVariableEnExpresiones(variableMoneda, expresiones);
                if (encontradas == null) { continue; }

                if (monedasEncontradas == null) { monedasEncontradas = new Dictionary<string, string>(); }

                // The first currency that finds a description keeps it; later matches for the same
                // description are skipped.
                foreach (KeyValuePair<string, string> encontrada in encontradas.Where(encontrada => !monedasEncontradas.ContainsKey(encontrada.Key)))
                {
                    monedasEncontradas.Add(encontrada.Key, encontrada.Value);
                }
            }

            return monedasEncontradas;
        }

        /// <summary>
        /// Obtiene las expresiones definidas para los sobrecostos.
        /// </summary>
        /// <returns>Tabla con el listado de expresiones.</returns>
        private DataTable ObtenerExpresionesSobrecostos()
        {
            SqlDataAdapter dataAdapter;
            DataTable expresionesTabla;
            string query = "SELECT Descripcion, Expresion FROM Sobrecosto";
            SqlCommand command = new SqlCommand(query, connection);

            dataAdapter = new SqlDataAdapter(command);
            expresionesTabla = new DataTable();

            connection.Open();
            dataAdapter.Fill(expresionesTabla);
            connection.Close();

            return expresionesTabla;
        }

        /// <summary>
        /// Determina si la variable especificada existe en las expresiones en un DataSet.
        /// Devuelve la descripción y la expresion de las expresiones que sí contengan dicha variable
        /// ignorando las descripciones repetidas.
        /// </summary>
        /// <param name="variable">Variable a buscar en las expresiones.</param>
        /// <param name="expresiones">Datos de las expresiones a revisar.</param>
        /// <returns>Descripción y expresión de las expresiones que contienen la variable.</returns>
        private Dictionary<string, string> BuscarVariableEnExpresiones(string variable, DataTable expresiones)
        {
            if (expresiones.Rows.Count <= 0) { return null; }

            // The cast to string throws if an Expresion value is NULL.
            var filtroExpresiones = (from renglonExpresion in expresiones.Rows.Cast<DataRow>()
                                     let expresion = (string)renglonExpresion["Expresion"]
                                     where expresion.Contains(variable)
                                     select renglonExpresion).ToArray();

            if (!filtroExpresiones.Any()) { return null; }

            Dictionary<string, string> result = new Dictionary<string, string>();

            // Duplicate descriptions keep only the first expression found.
            foreach (DataRow dataRow in filtroExpresiones.Where(dataRow => !result.ContainsKey((string)dataRow["Descripcion"])))
            {
                result.Add((string)dataRow["Descripcion"], (string)dataRow["Expresion"]);
            }

            return result;
        }

        /// <summary>
        /// Notifica la existencia de variables de Tipo de Cambio de Moneda y sus expresiones.
        /// </summary>
        /// <param name="expresiones">Información a desplegar.</param>
        private void NotificarExpresionesEncontradas(Dictionary<string, string> expresiones)
        {
            // Blocks the update until the user closes the dialog.
            var formControl = new ListaDeCambiosDialog(expresiones);
            formControl.ShowDialog();
        }
    }
}
