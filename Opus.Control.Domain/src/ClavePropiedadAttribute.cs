using System;

namespace Opus.Control.Domain
{
    /// <summary>
    /// Marca la propiedad que guarda la clave de una entidad, la que revisa ObtenerSiguienteClaveService.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ClavePropiedadAttribute : Attribute
    {
    }
}
