/*
 * Catalog entity holding a deduction type's name, virtual so NHibernate can proxy it.
 */
namespace Opus.Control.CatalogoGeneral.Domain
{
    public class TipoDeduccionCatalogo : Entity
    {
        public virtual string Nombre { get; set; }
    }
}
