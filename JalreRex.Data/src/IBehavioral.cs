namespace JalreRex.Data
{
    /// <summary>
    /// Objeto cuyo comportamiento extienden los colaboradores que se le agregan.
    /// </summary>
    public interface IBehavioral
    {
        Collaborators Collaborators { get; }
    }
}
