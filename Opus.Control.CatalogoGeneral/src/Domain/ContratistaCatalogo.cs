namespace Opus.Control.CatalogoGeneral.Domain
{
    /// <summary>
    /// A contractor of the shared catalogue, found by Guid, Clave or Id.
    /// </summary>
    public class ContratistaCatalogo : Entity
    {
        public virtual string Nombre { get; set; }
        public virtual string Especialidad { get; set; }
    }
}
