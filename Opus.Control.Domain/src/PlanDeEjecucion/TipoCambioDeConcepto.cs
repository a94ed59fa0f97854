namespace Opus.Control.Domain.PlanDeEjecucion
{
    /// <summary>
    /// Si un concepto del plan tiene cambios; su descripción es el texto que muestra la columna TipoCambio.
    /// </summary>
    public sealed class TipoCambioDeConcepto
    {
        public static readonly TipoCambioDeConcepto ConCambio = new TipoCambioDeConcepto("Con Cambio");

        private TipoCambioDeConcepto(string descripcion)
        {
            Descripcion = descripcion;
        }

        public string Descripcion { get; }
    }
}
