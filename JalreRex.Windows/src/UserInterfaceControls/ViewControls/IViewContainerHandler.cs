namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    /// <summary>
    /// Define el contrato que debe implementar una vista que soporte y requiera de
    /// funcionalidad relacionada con el contenedor de vistas anidadas.
    /// </summary>
    public interface IViewContainerHandler
    {
        /// <summary>
        /// Propiedad que permite asignar el objeto <see cref="NestedViewContainer"/> que
        /// servirá para manejar las vistas anidadas.
        /// </summary>
        NestedViewContainer ViewContainer
        {
            // Nested container assigned to the view, through which it opens and closes child
            // views.
            get;
            set;
        }
    }
}
