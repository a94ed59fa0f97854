#region Using Directives

using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.PlaneacionDeEquipos;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Opus.Control.Domain.Recursos
{
	/// <summary>
	/// EquipoEnObra Class. 
	/// </summary>
	public class EquipoEnObra : Entity, IOdooObject
	{
        private IDictionary<string, decimal> periodosUtilizado;
        private DateTime fechainicio;
        private DateTime fechafin;
        private Recurso recursoAsociado;
        private Contratista contratistaAsociado;
        private int periodosContratados;

        /// <summary>
        /// Initializes a new instance of the EquipoEnObra class.
        /// </summary>
        public EquipoEnObra()
            : base()
        {
            // The map starts empty, so PeriodosAContratar and HorasPlaneadas start at zero until
            // PeriodosUtilizado is assigned.
            periodosUtilizado = new Dictionary<string, decimal>();
            periodosUtilizado = new Dictionary<string, decimal>();
            // Both dates start at the moment of construction, so a new instance spans zero time
            // until they are set.
            fechainicio = DateTime.Now;
            fechafin = DateTime.Now;
        }

        #region Instance Properties

        /// <summary>
        /// Gets and sets a TipoEquipoEnObra.
        /// </summary>
		public virtual TipoEquipoEnObra TipoEquipoEnObra
		{
			get;
			set;
		}

        /// <summary>
        /// Gets and sets a Marca.
        /// </summary>
        public virtual string Marca { get; set; }

        /// <summary>
        /// Gets and sets a Placa.
        /// </summary>
        public virtual string Placa { get; set; }

        /// <summary>
        /// Gets and sets a Modelo.
        /// </summary>
        public virtual string Modelo { get; set; }

        /// <summary>
        /// Gets and sets a Serie.
        /// </summary>
        public virtual string Serie { get; set; }

        /// <summary>
        /// Gets and sets a Capacidad.
        /// </summary>
        public virtual string Capacidad { get; set; }

        /// <summary>
        /// Gets and sets a Recurso.
        /// </summary>
		public virtual Recurso Recurso
        {
            get { return recursoAsociado; }
            set
            {
                recursoAsociado = value;
            }
		}
        
        /// <summary>
        /// Gets and sets a Contratista.
        /// </summary>
		public virtual Contratista Contratista
		{
            get
            {
                return contratistaAsociado;
            }
            set
            {
                contratistaAsociado = value;
                if(contratistaAsociado != null)
                {
                    // NombreContratista is copied from Clave only when the contractor is not null;
                    // assigning null leaves the previous name in place.
                    NombreContratista = contratistaAsociado.Clave;
                }
            }
		}

        /// <summary>
        /// Gets and sets a NombreContratista.
        /// </summary>
		public virtual string NombreContratista { get; set; }

        /// <summary>
        /// Gets and sets a HorasContratadas.
        /// </summary>
		public virtual decimal HorasContratadas { get; set; }

        /// <summary>
        /// Gets and sets a HorasConsumidas.
        /// </summary>
		public virtual decimal HorasConsumidas { get; set; }

        /// <summary>
        /// Gets and sets a HorasPlaneadas.
        /// </summary>
		public virtual decimal HorasPlaneadas { get; set; }
                
        /// <summary>
        /// Gets and sets a PeriodosAContratar.
        /// </summary>
        public virtual int PeriodosAContratar { get; set; }

        /// <summary>
        /// Gets and sets a PeriodosContratados.
        /// </summary>
        public virtual int PeriodosContratados
        {
            get { return periodosContratados; }
            set
            {
                periodosContratados = value;
            }
        }

        /// <summary>
        /// Gets and sets a PrecioPorHora.
        /// </summary>
		public virtual decimal PrecioPorHora { get; set; }

        /// <summary>
        /// Gets and sets a TipoDeMotorEquipo.
        /// </summary>
        public virtual TipoDeMotorEquipo TipoDeMotorEquipo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets a PeriodosUtilizado.
        /// </summary>
        public virtual IDictionary<string, decimal> PeriodosUtilizado
        {
            get { return periodosUtilizado; }
            set
            {
                periodosUtilizado = value;
                // Assigning the map through this setter is what keeps PeriodosAContratar and
                // HorasPlaneadas in step; changing entries of the same dictionary afterwards does
                // not recompute them.
                SetPeriodosAContratarYHorasPlaneadas();
            }
        }

        /// <summary>
        /// Gets and sets a FechaInicioUtilizacion.
        /// </summary>
        public virtual DateTime FechaInicioUtilizacion
        {
            get { return fechainicio; }
            set
            {
                fechainicio = value;
            }
        }

        /// <summary>
        /// Gets and sets a FechaFinUtilizacion.
        /// </summary>
        public virtual DateTime FechaFinUtilizacion
        {
            get { return fechafin; }
            set
            {
                fechafin = value;
            }
        }

        /// <summary>
        /// Gets and sets the TipoControlEquipo.
        /// </summary>
        public virtual TipoControlEquipo TipoControlEquipo { get; set; }

        /// <summary>
        /// Set PeriodosAContratar And HORAS PLANEADAS
        /// </summary>
        private void SetPeriodosAContratarYHorasPlaneadas()
        {
            // A period counts only when its value is non-zero, so { "A": 8, "B": 0, "C": 4 } gives
            // 2 periods. Assigning null to PeriodosUtilizado throws here.
            PeriodosAContratar = periodosUtilizado.ToList().Sum(p => { return p.Value != 0 ? 1 : 0; });
            // Planned hours are the plain sum of all values; { "A": 8, "B": 0, "C": 4 } gives 12,
            // and negative values lower the total.
            HorasPlaneadas = periodosUtilizado.ToList().Sum(p => { return p.Value; });
        }

        /// <summary>
        /// Gets and sets a Id Odoo.
        /// </summary>
        public virtual int IdOdoo { get; set; }

        #endregion
	}
}
