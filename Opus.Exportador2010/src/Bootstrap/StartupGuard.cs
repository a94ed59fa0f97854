namespace Bootstrap
{
    /// <summary>
    /// Called first in the start and in several constructors; it has no work to do.
    /// </summary>
    internal static class StartupGuard
    {
        public static void DoNothing()
        {
        }
    }
}
