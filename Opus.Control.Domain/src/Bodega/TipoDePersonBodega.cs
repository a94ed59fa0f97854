namespace Opus.Control.Domain.Bodega
{
    /// <summary>
    /// Who receives a warehouse issue: a contractor under one of its contracts.
    /// </summary>
    public enum TipoDePersonBodega
    {
        ContratistaPorContrato
    }
}
