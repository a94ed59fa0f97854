namespace Opus.Control.Domain.Implementation
{
    /// <summary>
    /// Base of the repositories over tree-shaped accounts (cost and organisation structures).
    /// </summary>
    public class RepositorioTree<T> where T : class
    {
    }
}
