namespace Opus.BusinessDomain.Repositories
{
    /// <summary>
    /// Persistence of resources that break down into others (matrices, equipment hourly costs); its
    /// implementation also serves IRecursoRepository and IMatrizDeRecursosRepository.
    /// </summary>
    public interface IRecursoDesglosableRepository
    {
    }
}
