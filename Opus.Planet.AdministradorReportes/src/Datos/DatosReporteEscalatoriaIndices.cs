/*
 * Escalation report data holding a list of RelativoRow, alongside the inherited Escalatoria and
 * Contrato.
 */
using System.Collections.Generic;
using Opus.BusinessDomain.Escalatorias;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteEscalatoriaIndices: DatosReporteEscalatoriaBase
    {

        #region Propiedades

        private IList<RelativoRow> _relativo;

        /// <summary>
        /// This starts null and is replaced without raising PropertyChanged.
        /// </summary>
        public IList<RelativoRow> Relativo
        {
            get { return this._relativo; }
            set { this._relativo = value; }
        }

        #endregion

        #region Constructor

        public DatosReporteEscalatoriaIndices()
        {
        }

        #endregion
    }
}
