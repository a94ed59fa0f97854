namespace Opus.BusinessComponents.Services
{
    /// <summary>
    /// What a parser variable of the overhead calculation holds.
    /// </summary>
    public enum TipoVariable
    {
        Factor,
        Expresion,
        Sobrecosto
    }
}
