/*
 * Requires a settable integer Oid on each implementing domain object.
 */
namespace Opus.BusinessDomain
{
    public interface IDomainObject
    {
        int Oid { get; set; }
    }
}
