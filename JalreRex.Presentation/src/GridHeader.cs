namespace JalreRex.Presentation
{
    /// <summary>
    /// The header registered under one identifier.
    /// </summary>
    public class GridHeader : IGridHeader
    {
        public GridHeader(string identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; set; }
    }
}
