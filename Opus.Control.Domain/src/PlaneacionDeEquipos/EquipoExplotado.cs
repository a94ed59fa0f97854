/*
 * Describes an equipment resource that comes out of activity resource analysis. It adds limits on
 * the number of units, a control period, a waiting-hours factor and a cap on hours per period.
 * Descripcion and ClaveUnidad take their values from the linked Recurso when one is set. A locally
 * stored description is therefore returned only while Recurso is null.
 */
namespace Opus.Control.Domain.PlaneacionDeEquipos
{
    using Opus.Control.Domain.ExplosionDeRecursos;
    using Opus.Control.Domain.Recursos;
    using Opus.Control.Domain.Comunes;


    public class EquipoExplotado : RecursoAnalizadoActividad
    {
        #region Fields
        private string descripcion;
        private decimal numeroMaximoEquipos;
        private decimal numeroMinimoEquipos;
        private TipoControlEquipo tipoControlEquipo;
        private decimal factorHorasEnEspera;
        private decimal maximasHorasPorPeriodo;
        #endregion

        #region Constructor
        /// <summary>
        /// The defaults are Composicion set to Compuesto, a waiting factor of 1, a cap of 200 hours
        /// per period and monthly control. Callers can override any of these after construction.
        /// </summary>
        public EquipoExplotado()
        {
            Composicion = Composicion.Compuesto;
            FactorHorasEnEspera = decimal.One;
            MaximasHorasPorPeriodo = 200m;
            TipoControlEquipo = TipoControlEquipo.Mensual;
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// A value set here is stored but not returned while Recurso is non-null, because the
        /// getter prefers Recurso.Descripcion. It reappears only once Recurso is cleared.
        /// </summary>
        public virtual string Descripcion
        {
            get
            {
                if (Recurso == null)
                {
                    return descripcion;
                }

                return Recurso.Descripcion;
            }

            set
            {
                descripcion = value;
            }
        }

        public virtual decimal NumeroMaximoEquipos
        {
            get { return numeroMaximoEquipos; }
            set { numeroMaximoEquipos = value; }
        }

        public virtual decimal NumeroMinimoEquipos
        {
            get { return numeroMinimoEquipos; }
            set { numeroMinimoEquipos = value; }
        }

        public virtual TipoControlEquipo TipoControlEquipo
        {
            get { return tipoControlEquipo; }
            set { tipoControlEquipo = value; }
        }

        public virtual decimal FactorHorasEnEspera
        {
            get { return factorHorasEnEspera; }
            set { factorHorasEnEspera = value; }
        }

        public virtual decimal MaximasHorasPorPeriodo
        {
            get { return maximasHorasPorPeriodo; }
            set { maximasHorasPorPeriodo = value; }
        }

        /// <summary>
        /// This property is read-only. It returns an empty string rather than null when no Recurso
        /// is linked.
        /// </summary>
        public virtual string ClaveUnidad
        {
            get
            {
                if (Recurso == null)
                {
                    return string.Empty;
                }

                return Recurso.ClaveUnidad;
            }
        }
        #endregion
    }
}
