namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System.Data;
    using System.Runtime.CompilerServices;

    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Nodes.Operations;

    /// <summary>
    /// Operación a TreeListNode que exporta los datos dentro de una DataTable
    /// </summary>
    /// <remarks></remarks>
    internal class TreeListControl2DataTable : TreeListOperation {
        /// <summary>
        /// Adds one row per visible node visited, copying values into columns that already exist in
        /// the table.
        /// </summary>
        private readonly DataTable dataTable;
        private readonly JalreRexTreeControl treeListControl;
        private readonly bool excluirAgrupadores;
        private int decimales;

        /// <summary>
        /// Constructor de la operación a TreeListNode que exporta los datos dentro de una DataTable
        /// </summary>
        /// <param name="dataTable">DataTable que contendrá los datos del TreeListNode</param>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]internal TreeListControl2DataTable(DataTable dataTable, JalreRexTreeControl treeControl, int decimales) {
            this.dataTable = dataTable;
            this.treeListControl = treeControl;
            this.decimales = decimales;
        }

        /// <summary>
        /// Constructor de la operación a TreeListNode que exporta los datos dentro de una DataTable
        /// </summary>
        /// <param name="dataTable">DataTable que contendrá los datos del TreeListNode</param>
        /// <param name="excluirAgrupadores"></param>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]internal TreeListControl2DataTable(DataTable dataTable, JalreRexTreeControl treeControl, int decimales, bool excluirAgrupadores) {
            this.dataTable = dataTable;
            this.treeListControl = treeControl;
            this.decimales = decimales;
            this.excluirAgrupadores = excluirAgrupadores;
        }

        /// <summary>
        /// Obtiene el DataTable contenedor de los datos del TreeListNode
        /// </summary>
        /// <remarks>Este método es necesario para determinar el DataTable contendor de los datos</remarks>
        internal DataTable DataTable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.dataTable; }
        }
        /// <summary>
        /// Método del Operation que ejecuta la operación sobre los datos del TreeListNode
        /// </summary>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]public override void Execute(TreeListNode node) {
            // Hidden nodes, such as filtered ones, are skipped along with their own row. Children
            // are still visited according to the traversal.
            if (!node.Visible) return;
            // Skipping group nodes reads the Tipo column, so every node must have a non-null Tipo
            // value when this flag is set.
            if (this.excluirAgrupadores && node.GetValue("Tipo").ToString() == "Agrupador") return;
            var newRow = this.dataTable.NewRow();
            foreach (DataColumn column in dataTable.Columns) {
                if (column.DataType == typeof(decimal)) {
                	var displayed = string.Empty;	
                	// PrecioUnitario uses the raw value instead of display text and is left empty
                	// for group nodes.
                	if (column.ColumnName == "PrecioUnitario" && node.GetValue(column.ColumnName) != null) {
						if (System.Convert.ToString(node.GetValue("Tipo")) != "Agrupador") {
							displayed = node.GetValue(column.ColumnName).ToString();
						}	
                	} else {
                		displayed = node.GetDisplayText(column.ColumnName);	
                	}
                    if (!string.IsNullOrEmpty(displayed)) {
                        // Only one symbol is removed: a dollar sign takes precedence over a
                        // percent sign. The remaining text is assigned to a decimal column and
                        // converted using the current culture.
                        if (displayed.Contains("$")) {
                            displayed = displayed.Replace("$", string.Empty);
                        }
                        else if (displayed.Contains("%")) {
                            displayed = displayed.Replace("%", string.Empty);
                        }
                        // Empty display text leaves the cell as its default, DBNull.
                        newRow[column.ColumnName] = displayed;
                    }
                }
                else {
                    newRow[column.ColumnName] = node[column.ColumnName];
                }
            }
            // FormulaCantidad is taken from the Cantidad field of the bound record, not from the
            // node's display text.
            if (this.dataTable.Columns.Contains("FormulaCantidad")) {
                var dataRow = treeListControl.GetDataRecordByNode(node) as DataRowView;
                if (dataRow != null) if (dataRow["Cantidad"] != null) newRow["FormulaCantidad"] = dataRow["Cantidad"].ToString();
            }
            this.dataTable.Rows.Add(newRow);
        }
    }
}
