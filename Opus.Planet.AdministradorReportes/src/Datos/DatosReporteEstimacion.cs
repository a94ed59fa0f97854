/*
 * Holds the data for an estimate report: the contract, its Convenio, the estimate and the list of
 * estimated volume rows, beside what DatosReporteModulo1 supplies. Only REstimacion is created
 * empty by the constructor, and only it announces replacement through PropertyChanged. Contrato,
 * Convenio and Estimacion are plain references that stay null until assigned and change silently.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.Propuesta;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteEstimacion : DatosReporteModulo1, INotifyPropertyChanged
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
        /// Obtiene/Establece los volúmenes de la estimación
        /// </summary>
        private List<VolumenEstimacionVista> rEstimacion;

        /// <summary>
        /// Replacing the list notifies listeners under the name "REstimacion". Edits to items
        /// inside the current list are not reported, since List&lt;T&gt; raises no events.
        /// </summary>
        public List<VolumenEstimacionVista> REstimacion
        {
            get { return rEstimacion; }
            set
            {
                rEstimacion = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("REstimacion"));
            }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        #region Constructor

        public DatosReporteEstimacion()
        {
            // The constructor assigns the field directly, so construction raises no notification,
            // and readers get an empty list instead of null.
            this.rEstimacion = new List<VolumenEstimacionVista>();
        }

        #endregion
    }
}
