using System.Collections.Generic;

namespace JalreRex.Presentation
{
    /// <summary>
    /// Keeps one header instance per identifier, so that columns loaded from a file or the
    /// database share the headers of the columns already shown.
    /// </summary>
    public static class GridHeaderFactoryManager
    {
        private static readonly Dictionary<string, IGridHeader> headers = new Dictionary<string, IGridHeader>();

        /// <summary>
        /// The header registered under the identifier, registered on first request.
        /// </summary>
        public static IGridHeader GetSenderHeader(string identifier)
        {
            lock (headers)
            {
                IGridHeader header;
                if (!headers.TryGetValue(identifier, out header))
                {
                    header = new GridHeader(identifier);
                    headers.Add(identifier, header);
                }
                return header;
            }
        }
    }
}
