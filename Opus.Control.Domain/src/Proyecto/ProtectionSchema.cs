/*
 * Pairs an entity id with a security schema kept as raw bytes, identified by Oid.
 */
namespace Opus.Control.Domain.Proyecto
{
    public class ProtectionSchema
    {
        public ProtectionSchema()
        {
        }

        public virtual int Oid { set; get; }

        public virtual int EntityId { set; get; }

        public virtual byte[] SecuritySchema { set; get; }
    }
}
