namespace JalreRex.Presentation
{
    /// <summary>
    /// A grid column header, known by its identifier.
    /// </summary>
    public interface IGridHeader
    {
        string Identifier { get; }
    }
}
