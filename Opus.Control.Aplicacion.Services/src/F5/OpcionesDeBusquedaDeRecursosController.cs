namespace Opus.Control.Aplicacion.Services.F5
{
    /// <summary>
    /// Controlador de la vista de opciones de búsqueda F5; se da a conocer a su vista al crearse.
    /// </summary>
    public class OpcionesDeBusquedaDeRecursosController
    {
        public OpcionesDeBusquedaDeRecursosController(IOpcionesBuscarF5 vista)
        {
            Vista = vista;
            vista.ControladorDeOpciones = this;
        }

        public IOpcionesBuscarF5 Vista { get; }
    }
}
