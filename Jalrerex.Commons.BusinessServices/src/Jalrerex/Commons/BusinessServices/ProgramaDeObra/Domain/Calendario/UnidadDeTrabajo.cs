/*
 * Base for calendar working units, holding an identifier, the owning Calendario, a set of working
 * days and a set of daily working-hour intervals stored as start/end DateTime pairs. New intervals
 * go through AgregarHorarioDeTrabajo, which rejects duplicates and any interval whose start or end
 * falls inside a stored one by time of day, then rebuilds the set. All members are virtual.
 */
namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario {
    public abstract class UnidadDeTrabajo : Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.IUnidadDeTrabajo {
        /// <summary>
        /// Each pair is (start, end), and only the TimeOfDay of each value is compared, so the date
        /// parts never affect the overlap check.
        /// </summary>
        private System.Collections.Generic.ISet<(System.DateTime, System.DateTime)> horariosDeTrabajo = new System.Collections.Generic.HashSet<(System.DateTime, System.DateTime)>();
        private int oid;
        private Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.Calendario calendario;
        private System.Collections.Generic.ISet<Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.IDiaDeTrabajo> diasDeTrabajo = new System.Collections.Generic.HashSet<Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.IDiaDeTrabajo>();
        private bool requiereVerificarDias;
        public virtual System.Collections.Generic.ISet<(System.DateTime, System.DateTime)> HorariosDeTrabajo {
            get => horariosDeTrabajo;
            set => horariosDeTrabajo = value;
        }
        public virtual int Oid {
            get => oid;
            set => oid = value;
        }
        public virtual Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.Calendario Calendario {
            get => calendario;
            set => calendario = value;
        }
        /// <summary>
        /// The working days that are saved with the unit.
        /// </summary>
        public virtual System.Collections.Generic.ISet<Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario.IDiaDeTrabajo> DiasDeTrabajo {
            get => diasDeTrabajo;
            set => diasDeTrabajo = value;
        }
        /// <summary>
        /// Marks a unit whose working days are still to be checked.
        /// </summary>
        public virtual bool RequiereVerificarDias {
            get => requiereVerificarDias;
            set => requiereVerificarDias = value;
        }
        /// <summary>
        /// Returns true when the interval is added; returns false when it is rejected, and the set
        /// is left unchanged in that case.
        /// </summary>
        public virtual bool AgregarHorarioDeTrabajo((System.DateTime, System.DateTime) horarioDeTrabajo) {
            if (HorariosDeTrabajo.Contains(horarioDeTrabajo)) {
                return false;
            }
            // Bounds are inclusive: with (08:00, 12:00) stored, a new (12:00, 14:00) is rejected
            // because 12:00 lies within the stored interval.
            if (EstaEnHorarioDeTrabajo(horarioDeTrabajo.Item1) || EstaEnHorarioDeTrabajo(horarioDeTrabajo.Item2)) {
                return false;
            }
            // The old entries are copied into a fresh HashSet, so a set obtained earlier from
            // HorariosDeTrabajo, or one assigned through its setter, does not receive the new
            // interval.
            System.Collections.Generic.ISet<(System.DateTime, System.DateTime)> horariosAnteriores = horariosDeTrabajo;
            LimpiarHorariosDeTrabajo();
            foreach ((System.DateTime, System.DateTime) horario in horariosAnteriores) {
                horariosDeTrabajo.Add(horario);
            }
            horariosDeTrabajo.Add(horarioDeTrabajo);
            return true;
        }
        /// <summary>
        /// Replaces the set instead of clearing it, so references held to the previous set keep
        /// their entries.
        /// </summary>
        public virtual void LimpiarHorariosDeTrabajo() {
            horariosDeTrabajo = new System.Collections.Generic.HashSet<(System.DateTime, System.DateTime)>();
        }
        private bool EstaEnHorarioDeTrabajo(System.DateTime fecha) {
            foreach ((System.DateTime, System.DateTime) horario in HorariosDeTrabajo) {
                if (horario.Item2.TimeOfDay >= fecha.TimeOfDay && horario.Item1.TimeOfDay <= fecha.TimeOfDay) {
                    return true;
                }
            }
            return false;
        }
        protected UnidadDeTrabajo() {
        }
    }
}
