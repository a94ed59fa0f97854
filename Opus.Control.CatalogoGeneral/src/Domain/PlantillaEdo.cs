namespace Opus.Control.CatalogoGeneral.Domain
{
    /// <summary>
    /// A stored template, addressed by its name; Plantilla holds the template document.
    /// </summary>
    public class PlantillaEdo : Entity
    {
        public virtual string Nombre { get; set; }
        public virtual string Plantilla { get; set; }
    }
}
