/*
 * One row of a contractor progress report. It holds the item's contracted quantity and amount, its
 * accumulated, period and total executed figures, what remains to execute, and the contract and
 * contractor header text.
 */
namespace Opus.Control.Domain.Contratos
{
  public class ReporteAvanceContratista
  {
    public string Clave { get; set; }
    public string Descripcion { get; set; }
    public string Unidad { get; set; }
    public decimal Cantidad { get; set; }
    public decimal Costo { get; set; }
    public decimal Total { get; set; }
    public decimal CantidadAcumulada { get; set; }
    public decimal ImporteAcumulado { get; set; }
    public decimal CantidadAvancePeriodo { get; set; }
    public decimal ImporteAvancePeriodo { get; set; }
    public decimal TotalCantidadEjecutado { get; set; }
    public decimal TotalImporteEjecutado { get; set; }
    public decimal CantidadPorEjecutar { get; set; }
    public decimal ImportePorEjecutar { get; set; }
    public string Agrupador { get; set; }
    public string ContratoDescripcion { get; set; }
    public string RazonSocial { get; set; }
    /// <summary>
    /// Dates are kept as text, so whoever fills the row does the formatting.
    /// </summary>
    public string FechaInicio { get; set; }
    public string FechaFin { get; set; }
    public decimal FondoGarantia { get; set; }
    public ReporteAvanceContratista()
    {
    }
  }
}
