namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using DevExpress.XtraEditors.Repository;
    using Data;
    using DevExpress.Utils;

    /// <summary>
    /// Define el contrato que deben cumplir las columnas que son agregadas en tiempo
    /// de ejecución a las vistas.
    /// </summary>
    public interface IViewCustomColumn
    {
        /// <summary>
        /// Obtiene o establece el nombre de la columna.
        /// </summary>
        string Name
        {
            // Name identifies the column in the view, and FieldName is the data property it is
            // bound to.
            get;
            set;
        }

        /// <summary>
        /// Obtiene o establece el nombre de la propiedad que muestra la columna.
        /// </summary>
        string FieldName
        {
            get;
            set;
        }

        /// <summary>
        /// Obtiene o establece la etiqueta de la columna.
        /// </summary>
        string Caption
        {
            get;
            set;
        }

        /// <summary>
        /// Obtiene o establece el repositorio que define las características de la edición
        /// de la celda asociada a la columna
        /// </summary>
        RepositoryItem ColumnEdit
        {
            // DevExpress repository item that sets the cell editor; the view's default editor
            // applies when none is set.
            get;
            set;
        }

        /// <summary>
        /// Obtiene o establece el tipo de formato utilizada por la celda.
        /// </summary>
        FormatType FormatType { get; set; }

        /// <summary>
        /// Obtiene o establece la propiedad que indica si la celda está en modo de lectura.
        /// </summary>
        bool ReadOnly
        {
            // When true, the cell cannot be edited even if the editor could.
            get;
            set;
        }
    }
}
