namespace Opus.Control.CatalogoGeneral.Domain
{
    /// <summary>
    /// Base of the catalogue items: the three identifiers and the description of <see cref="IEntity"/>.
    /// </summary>
    public abstract class Entity : IEntity
    {
        public virtual int Id { get; set; }
        public virtual string Clave { get; set; }
        public virtual string Descripcion { get; set; }
        public virtual string Guid { get; set; }
    }
}
