/*
 * Holds bit flags for updates that are still needed. Each value is a power of two, so they
 * combine, for example RequisicionesDeAdministrables | RegenerarPagosOdoo = 17.
 */
namespace Opus.Control.Domain.Comunes
{
    [System.Flags]
    public enum TipoActualizacionNecesaria
    {
        /// <summary>
        /// Because Ninguna is 0, HasFlag(Ninguna) is true for any value, so test it with equality.
        /// </summary>
        Ninguna = 0,
        RequisicionesDeAdministrables = 1,
        AdministrablesEnSubcontratos = 2,
        /// <summary>
        /// OC Modificadas / Agregadas con precio <= 0.01
        /// OC Agregadas sin baja
        /// </summary>
        ContratosPorRefactorizacionOrdenesDeCambio = 4,
        CambiarTareasSinClave = 8,
        RegenerarPagosOdoo = 16,

    }
}
