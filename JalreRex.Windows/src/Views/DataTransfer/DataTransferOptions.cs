namespace JalreRex.Windows.Views.DataTransfer
{
    using System;

    /// <summary>
    /// Especifica las opciones que pueden aplicar para la inserción de la información en el momento de ejecutarse la operación de pegar.
    /// </summary>
    [Flags]
    public enum DataTransferOptions
    {
        /// <summary>
        /// No hay opciones activas
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Copiado simple a los registros
        /// </summary>
        Copy = 0x2,

        /// <summary>
        /// Permite insertar más registros.
        /// </summary>
        Add = 0x4,

        /// <summary>
        /// Permite reemplazar los valores de los registros.
        /// </summary>
        Replace = 0x8,

        /// <summary>
        /// Exige la confirmación de la operación.
        /// </summary>
        Confirm = 0x10,

        /// <summary>
        /// Exige la confirmación de la operación y efectúa la operación de reemplazo de valores.
        /// </summary>
        ConfirmAndReplace = Replace | Confirm
    }
}
