namespace Opus.Control.Aplicacion.Services.DataExchange
{
    /// <summary>
    /// Configuración de la integración con compras de un proyecto; BodegaService la consulta antes
    /// de enviar un documento de bodega.
    /// </summary>
    public class ConfigIntegracion
    {
    }
}
