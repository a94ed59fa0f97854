using System.Collections.Generic;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.Indirectos;

namespace Opus.Planet.AdministradorReportes.Datos
{
    /// <summary>
    /// Clase para los datos del reporte de indirectos.
    /// </summary>
    public class DatosReporteCalculoIndirectos : DatosReporteModulo1
    {
        #region Propiedades

        /// <summary>
        /// Obtiene/Establece los indirectos de obra
        /// </summary>
        private IList<Indirecto> _indirecto;

        /// <summary>
        /// Null until assigned. The constructor creates no list, and the setter only stores the
        /// given reference.
        /// </summary>
        public IList<Indirecto> Indirecto
        {
            get { return this._indirecto; }
            set { this._indirecto = value; }
        }


        #endregion

        #region Constructor

        public DatosReporteCalculoIndirectos()
        {
        }

        #endregion
    }
}
