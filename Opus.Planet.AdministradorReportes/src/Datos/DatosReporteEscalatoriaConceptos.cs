/*
 * Escalation report data holding a list of EscalatoriaConceptoRow. It inherits the Escalatoria,
 * the Contrato and the PropertyChanged event from DatosReporteEscalatoriaBase.
 */
using Opus.BusinessDomain.Estimaciones;
using System.Collections.Generic;
using Opus.BusinessDomain.Escalatorias;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteEscalatoriaConceptos: DatosReporteEscalatoriaBase
    {

        #region Propiedades

        private IList<EscalatoriaConceptoRow> _escalatoriaConcepto;

        /// <summary>
        /// This is null until assigned, because the constructor sets nothing, and assigning it
        /// raises no PropertyChanged.
        /// </summary>
        public IList<EscalatoriaConceptoRow> EscalatoriaConcepto
        {
            get { return this._escalatoriaConcepto; }
            set { this._escalatoriaConcepto = value; }
        }

        #endregion


        #region Constructor

        public DatosReporteEscalatoriaConceptos()
        {
        }

        #endregion


    }
}
