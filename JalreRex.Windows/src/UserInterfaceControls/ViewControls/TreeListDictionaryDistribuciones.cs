namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;

    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Nodes.Operations;

    /// <summary>
    /// Operation para el TreeListNode que rellena un datatable que exporta los datos en la vista de distribuciones.
    /// </summary>
    public class TreeListDictionaryDistribuciones : TreeListOperation
    {
        /// <summary>
        /// Adds one row per visited node, adds a column for each distribution date it finds, and
        /// builds a text summary of all distributions.
        /// </summary>
        private readonly JalreRexTreeControl treeListControl;
        private readonly DataTable dt;
        private readonly string columnas;
        private readonly bool incluirAgrupadores;
        private readonly string temporalDataMember;
        private string distribucion;
        private int decimales;

        /// <summary>
        /// Constructor de la clase operation para TreeListNode que exporta los datos almacenados en los nodos hojas con las distribuciones.
        /// </summary>
        /// <param name="treeControl">El TreeList a evaluar.</param>
        /// <param name="incluirAgrupadores">Boleano que indica si en el proceso se deben tomar en cuenta los nodos agrupadores.</param>
        /// <param name="temporalDataMember">Campo donde estan almacenadas las distribuciones del nodo hoja.</param>
        /// <param name="dt">Datatable donde se depositaran los datos.</param>
        /// <remarks /> 
        [MethodImpl(MethodImplOptions.NoInlining)]public TreeListDictionaryDistribuciones(JalreRexTreeControl treeControl, bool incluirAgrupadores, string temporalDataMember, DataTable dt, int decimales)
        {
            columnas = string.Empty;
            distribucion = string.Empty;
            this.decimales = decimales;
            this.treeListControl = treeControl;
            this.incluirAgrupadores = incluirAgrupadores;
            this.temporalDataMember = temporalDataMember;
            this.dt = dt;
        }

        /// <summary>
        /// Cadena que contiene las distribuciones encontradas en los nodos.
        /// </summary>
        public string Distribucion => this.distribucion;

        /// <summary>
        /// Columnas usadas que van a ser exportadas. Elimina el head.
        /// </summary>
        public string Columnas => this.columnas;

        public DataTable Dt => this.dt;

        [MethodImpl(MethodImplOptions.NoInlining)]public override void Execute(TreeListNode node)
        {
            var newRow = this.dt.NewRow();
            foreach (DataColumn column in this.dt.Columns)
            {
                if (column.DataType == typeof(decimal))
                {
                    var value = node.GetDisplayText(column.ColumnName);
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Contains("$"))
                        {
                            value = value.Replace("$", string.Empty);
                        }
                        else if (value.Contains("%"))
                        {
                            value = value.Replace("%", string.Empty);
                        }

                        decimal cantidad;
                        // A failed parse leaves cantidad at 0, so unparseable display text is
                        // exported as zero instead of empty.
                        decimal.TryParse(value, out cantidad);
                        newRow[column.ColumnName] = cantidad;
                    }
                }
                else
                {
                    newRow[column.ColumnName] = node[column.ColumnName];
                }
            }
            if (this.dt.Columns.Contains("FormulaCantidad"))
            {
                var dataRow = treeListControl.GetDataRecordByNode(node) as System.Data.DataRowView;
                if (dataRow != null)
                    if (dataRow["Cantidad"] != null)
                        newRow["FormulaCantidad"] = dataRow["Cantidad"].ToString();
            }
            // Without group nodes, only leaf nodes add distribution columns. Their rows are still
            // added, just without date values.
            if (this.incluirAgrupadores || (!this.incluirAgrupadores && !node.HasChildren))
            {
                if (node[this.temporalDataMember] != null && node[this.temporalDataMember].GetType() != typeof(DBNull))
                {
                    // A value that is not a Dictionary<DateTime, decimal> gives null, and the loop
                    // then throws.
                    var pairs = node[this.temporalDataMember] as Dictionary<DateTime, decimal>;
                    foreach (var item in pairs)
                    {
                        // Each entry is written as date#amount; using the current culture's short
                        // date. Two dates that format the same would share one column.
                        this.distribucion += item.Key.ToShortDateString() + "#" + item.Value + ";";
                        if (!this.dt.Columns.Contains(item.Key.ToShortDateString()))
                        {
                            // Date columns are added as string columns on first sight, so earlier
                            // rows have no value in them.
                            this.dt.Columns.Add(item.Key.ToShortDateString());
                        }
                        newRow[item.Key.ToShortDateString()] = item.Value;
                    }
                }
            }

            // The | character ends each node's section, including nodes with no distribution.
            // Sections therefore line up one-to-one with the added rows.
            this.distribucion += "|";
            this.dt.Rows.Add(newRow);
        }
    }
}
