namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using DevExpress.XtraEditors.Repository;
    using Data;
    using DevExpress.Utils;

    /// <summary>
    /// Define el contrato que deben cumplir las vistas que admitan propiedades personalizadas.
    /// Tales como: Impacto, Etc.
    /// </summary>
    public interface ICustomColumnView
    {
        /// <summary>
        /// Obtiene el prefijo que se antepondrá a las definiciones del nombre. Ejemplo Prefijo + NombreDefinicion o Prefijo + NombreAtributo, Etc.
        /// </summary>
        string CustomColumnNamePrefix { get; }

        /// <summary>
        /// Agrega una nueva columna a la vista en ejecución.
        /// </summary>
        /// <returns>
        /// Devuelve una instancia a la columna que se está agregando para facilitar
        /// y dinamizar la operación.
        /// </returns>
        IViewCustomColumn AddColumn();

        /// <summary>
        /// Inicia la adición de columnas.
        /// </summary>
        void BeginUpdate();

        /// <summary>
        /// Finaliza la adición de columnas.
        /// </summary>
        void EndUpdate();

        /// <summary>
        /// Remueve todas las columnas que han sido definidas como de propiedad personalizada.
        /// </summary>
        void RemoveCustomColumns();
    }
}
