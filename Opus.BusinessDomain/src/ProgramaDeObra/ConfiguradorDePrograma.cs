using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;

namespace Opus.BusinessDomain.ProgramaDeObra
{
    /// <summary>
    /// Holds the calendar that the work programme currently uses.
    /// </summary>
    public class ConfiguradorDePrograma
    {
        private Calendario calendarioActual;

        public Calendario ObtenerCalendarioActual()
        {
            return calendarioActual;
        }

        public void CambiarCalendarioActual(Calendario calendario)
        {
            calendarioActual = calendario;
        }
    }
}
