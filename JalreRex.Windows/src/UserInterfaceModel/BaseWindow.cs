namespace JalreRex.Windows.UserInterfaceModel
{
    using System;

    /// <summary>
    /// Ventana de la aplicación: un elemento de la interfaz con el objeto que muestra (UIInterface)
    /// y que puede seleccionarse dentro de su colección.
    /// </summary>
    public abstract class BaseWindow : UIElement, ISelectableUIElement
    {
        protected BaseWindow(string name, string title, object uiInterface) : base(name, title)
        {
            UIInterface = uiInterface;
        }

        /// <summary>
        /// El objeto de interfaz (control, vista o contexto) que representa esta ventana.
        /// </summary>
        public object UIInterface { get; set; }

        /// <summary>
        /// Selecciona la ventana en la colección que la contiene.
        /// </summary>
        internal Action Selector { get; set; }

        public override ValuePath CurrentPath
        {
            get { return new ValuePath(Name); }
        }

        public void Select()
        {
            if (Selector != null) { Selector(); }
        }
    }
}
