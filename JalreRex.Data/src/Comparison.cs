namespace JalreRex.Data
{
    /// <summary>
    /// Cómo compara un <see cref="Filter"/> la propiedad con su valor.
    /// </summary>
    public enum Comparison
    {
        Equal,
        Greater,
        GreaterOrEqual,
        Less,
        LessOrEqual
    }
}
