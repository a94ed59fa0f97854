namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain
{
    /// <summary>
    /// Tipo de escala para los datos de distribución del Programa.
    /// </summary>
    public enum TipoDeEscalaDistribucion : int
    {
        /// <summary>
        /// Scale of the distribution data, from monthly down to calendar days, with no scale at the
        /// end.
        /// </summary>
        Mensual = 0,
        Quincenal = 1,
        Semanal = 2,
        Diaria = 3,
        DiasCalendario = 4,
        Ninguna = 5,
        Mes = Mensual,
        Quincena = Quincenal,
        Semana = Semanal,
        Dia = Diaria,
        Diario = Diaria
    }
}
