/*
 * Contract for catalog entities with a numeric id, key, description and GUID string.
 */
namespace Opus.Control.CatalogoGeneral.Domain
{
    public interface IEntity
    {
        int Id { get; set; }
        string Clave { get; set; }
        string Descripcion { get; set; }
        string Guid { get; set; }
    }
}
