/*
 * Holds a labour configuration of year, shift and working-day length, and Clonar builds a new
 * instance carrying the same three values.
 */
namespace Opus.Control.Domain.PlanDeEjecucion
{
    public class ConfiguracionManoObra
    {
        private int jornadaDeTrabajo;
        private TurnoDeTrabajo turnoDeTrabajo;
        private int anio;

        public ConfiguracionManoObra()
        {
            // A new configuration starts with an 8-unit working day until JornadaDeTrabajo is
            // assigned; Anio and TurnoDeTrabajo keep their defaults.
            jornadaDeTrabajo = 8;
        }

        public virtual int Anio
        {
            get { return anio; }
            set { anio = value; }
        }

        public virtual int JornadaDeTrabajo
        {
            get { return jornadaDeTrabajo; }
            set { jornadaDeTrabajo = value; }
        }

        public virtual TurnoDeTrabajo TurnoDeTrabajo
        {
            get { return turnoDeTrabajo; }
            set { turnoDeTrabajo = value; }
        }

        public virtual ConfiguracionManoObra Clonar()
        {
            // The clone assigns TurnoDeTrabajo from the field, so it carries whatever the field
            // holds at the time of the call.
            return new ConfiguracionManoObra
            {
                Anio = Anio,
                JornadaDeTrabajo = JornadaDeTrabajo,
                TurnoDeTrabajo = turnoDeTrabajo
            };
        }
    }
}
