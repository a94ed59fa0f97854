/*
 * Escalation report data holding a list of EscalatoriaRecursoRow, on top of the Escalatoria and
 * Contrato inherited from DatosReporteEscalatoriaBase.
 */
using System.Collections.Generic;
using Opus.BusinessDomain.Escalatorias;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteEscalatoriaExplosion: DatosReporteEscalatoriaBase
    {
        #region Propiedades
        private IList<EscalatoriaRecursoRow> _escalatoriaRecurso;

        /// <summary>
        /// This is null until a caller assigns it. The setter stores the reference without
        /// notifying listeners.
        /// </summary>
        public IList<EscalatoriaRecursoRow> EscalatoriaRecurso
        {
            get { return this._escalatoriaRecurso; }
            set { this._escalatoriaRecurso = value; }
        }

        #endregion

        #region Constructor

        public DatosReporteEscalatoriaExplosion()
        {
        }

        #endregion
    }
}
