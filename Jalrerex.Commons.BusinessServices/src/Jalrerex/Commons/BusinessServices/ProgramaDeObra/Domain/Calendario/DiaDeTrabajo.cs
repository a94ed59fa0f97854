/*
 * Represents a working unit tied to one weekday; it adds only the DayOfWeek to the calendar link,
 * day set and working-hour logic inherited from UnidadDeTrabajo.
 */
namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario {
    public class DiaDeTrabajo : Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.UnidadDeTrabajo, Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.IDiaDeTrabajo, Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.IUnidadDeTrabajo {
        private System.DayOfWeek diaDeSemana;
        public DiaDeTrabajo() {
        }
        /// <summary>
        /// Sets the inherited Calendario property and the weekday; the parameterless constructor
        /// leaves the weekday at its default, Sunday.
        /// </summary>
        public DiaDeTrabajo(Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.Calendario calendario, System.DayOfWeek diaDeSemana) {
            Calendario = calendario;
            this.diaDeSemana = diaDeSemana;
        }
        public virtual System.DayOfWeek DiaDeSemana {
            get => diaDeSemana;
            set => diaDeSemana = value;
        }
    }
}
