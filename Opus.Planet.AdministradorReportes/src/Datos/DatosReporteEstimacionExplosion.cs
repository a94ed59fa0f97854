/*
 * Holds the data for an estimate report built on DetalleExplosionPresupuesto rows, together with
 * the contract, its Convenio and the estimate, beside what DatosReporteModulo1 supplies. Unlike
 * DatosReporteEstimacion, it does not implement INotifyPropertyChanged, so none of its properties
 * announce changes.
 */
using System.Collections.Generic;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.Propuesta;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteEstimacionExplosion : DatosReporteModulo1
    {
        #region Propiedades

        /// <summary>
        /// Obtiene/Establece el contrato de la propuesta
        /// </summary>
        private Contrato _contrato;

        public Contrato Contrato
        {
            get { return this._contrato; }
            set { this._contrato = value; }
        }

        /// <summary>
        /// Obtiene/Establece el convenio de la propuesta
        /// </summary>
        private Convenio _convenio;

        public Convenio Convenio
        {
            get { return this._convenio; }
            set { this._convenio = value; }
        }

        /// <summary>
        /// Obtiene/Establece la estimación
        /// </summary>
        private Estimacion _estimacion;

        public Estimacion Estimacion
        {
            get { return this._estimacion; }
            set { this._estimacion = value; }
        }

        /// <summary>
        /// Obtiene/Establece las explosiones
        /// </summary>
        private IList<DetalleExplosionPresupuesto> _explosion;

        /// <summary>
        /// The constructor creates nothing, so a caller reading this list before assigning it gets
        /// null.
        /// </summary>
        public IList<DetalleExplosionPresupuesto> Explosion
        {
            get { return this._explosion; }
            set { this._explosion = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor leaves all four backing fields null, so callers must set them before the
        /// report reads them.
        /// </summary>
        public DatosReporteEstimacionExplosion()
        {
        }

        #endregion
    }
}
