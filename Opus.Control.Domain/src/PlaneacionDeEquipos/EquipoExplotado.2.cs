using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.PlaneacionDeEquipos;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.Recursos.Comunes;

namespace Opus.Control.Domain.PlaneacionDeEquipos
{
    /// <summary>
    /// En esta clase, se representará cada Equipo desde la explosión del Plan de Ejecución
    /// En esta clase se heredarán los campos de la clase base RecursoAnalizadoActividad
    /// para que el objeto Equipos tengo la misma estructura que los otros recursos.
    /// </summary>
    public class EquipoExplotado : RecursoAnalizadoActividad
    {  
        public virtual string Descripcion { get; set; }

        public virtual decimal NumeroMaximoEquipos { get; set; }

        public virtual decimal NumeroMinimoEquipos { get; set; }

        public virtual TipoControlEquipo TipoControlEquipo { get; set; }

        public virtual decimal FactorHorasEnEspera { get; set; }

        public virtual decimal MaximasHorasPorPeriodo { get; set; }

        /// <summary>
        /// This is null when either the equipment or its unit is missing. Consumers must accept a
        /// null unit key.
        /// </summary>
        public virtual string ClaveUnidad
        {
            get
            {
                // Both checks are needed, because an equipment item without a unit would otherwise
                // throw on Clave.
                if ((Equipo!=null)&&(Equipo.Unidad!=null))
                return Equipo.Unidad.Clave;
                return null;
            }            
        }

    }
}
