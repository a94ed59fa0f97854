namespace Exporter
{
    /// <summary>
    /// The 32-bit FNV-1a hash of a string, the one a C# switch on strings compares.
    /// </summary>
    internal static class StringHashing
    {
        internal static uint ComputeStringHash(string text)
        {
            uint hash = 2166136261u;
            if (text != null)
            {
                foreach (char c in text)
                {
                    hash = (c ^ hash) * 16777619u;
                }
            }

            return hash;
        }
    }
}
