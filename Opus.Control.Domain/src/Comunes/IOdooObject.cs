/*
 * Marks objects that carry an integer IdOdoo, which implementers can read and set.
 */
namespace Opus.Control.Domain.Comunes
{
    public interface IOdooObject
    {
        int IdOdoo { get; set; }
    }
}
