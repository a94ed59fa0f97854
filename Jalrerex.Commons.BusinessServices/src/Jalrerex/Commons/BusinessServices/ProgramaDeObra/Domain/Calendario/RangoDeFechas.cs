/*
 * A working unit bounded by a start and end date instead of a weekday, sharing the calendar link
 * and working-hour logic of UnidadDeTrabajo.
 */
namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario {
    public class RangoDeFechas : Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.UnidadDeTrabajo, Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.IRangoDeFechas, Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.IUnidadDeTrabajo {
        private System.DateTime fechaInicio;
        private System.DateTime fechaFin;
        public RangoDeFechas() {
        }
        /// <summary>
        /// Both bounds default to DateTime.MinValue, and nothing here checks that FechaInicio comes
        /// before FechaFin.
        /// </summary>
        public virtual System.DateTime FechaInicio {
            get => fechaInicio;
            set => fechaInicio = value;
        }
        public virtual System.DateTime FechaFin {
            get => fechaFin;
            set => fechaFin = value;
        }
    }
}
