namespace Opus.Control.Domain.Comunes
{
    using System;

    /// <summary>
    /// Se utiliza para evitar que se actualize la propiedad. Si esta propiedad esta
    /// nula, de igual manera no se actualizara.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NoUpdateable : Attribute
    {
    }
}
