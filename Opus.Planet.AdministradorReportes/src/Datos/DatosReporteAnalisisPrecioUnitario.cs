using System.Collections.Generic;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Recursos.Matrices;

namespace Opus.Planet.AdministradorReportes.Datos
{
    /// <summary>
    /// Representa los datos para graficar el reporte del modulo de análisis de precio unitario
    /// </summary>
    public class DatosReporteAnalisisPrecioUnitario : DatosReporteAnalisisPrecioUnitarioBase
    {

        #region Propiedades

        /// <summary>
        /// Obtiene/Establece el recurso del reporte
        /// </summary>
        private List<RecursoComponente> componente;

        /// <summary>
        /// Replacing this list raises no event, unlike the same-named property on the auxiliary
        /// analysis data.
        /// </summary>
        public List<RecursoComponente> Componente
        {
            get { return componente; }
            set { componente = value; }
        }

        private List<RecursoComponente> componente2;

        public List<RecursoComponente> Componente2
        {
            get { return componente2; }
            set { componente2 = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Both lists start empty so the report can read them before any assignment. Assigning null
        /// later replaces them with null.
        /// </summary>
        public DatosReporteAnalisisPrecioUnitario()
        {
            componente = new List<RecursoComponente>();
            componente2 = new List<RecursoComponente>();
        }

        #endregion
    }
}
