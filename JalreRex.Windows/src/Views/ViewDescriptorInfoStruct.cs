namespace JalreRex.Windows.Views
{
    using JalreRex.Windows.ProjectSchema.Interfaces;

    /// <summary>
    /// Datos de la descripción de una vista que el esquema del proyecto da a sus controladores.
    /// </summary>
    public class ViewDescriptorInfoStruct
    {
        public string ViewDescriptorName { get; set; }

        public string ViewDescriptorText { get; set; }

        public bool SupportsCustomProperties { get; set; }

        /// <summary>
        /// La tabla de datos de la vista.
        /// </summary>
        public string ViewDescriptorEntity { get; set; }

        /// <summary>
        /// La vista de datos de la vista.
        /// </summary>
        public string ViewDescriptorEntityView { get; set; }

        public ViewType ViewType { get; set; }

        public int SecurityObjectId { get; set; }
    }
}
