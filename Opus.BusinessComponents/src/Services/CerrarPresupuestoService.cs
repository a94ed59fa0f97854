/*
 * Service object bound to a project by its session id, which is taken either from an
 * IProjectContext or passed in directly, for the budget-closing checks it declares. The id is its
 * only state and is set once in a constructor. The same kind of id is what the repositories take
 * to reach the project's data session.
 */
using JalreRex.Windows.ProjectContext;
using Opus.BusinessComponents.Exceptions;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Repositories;
using Opus.BusinessDomain;
using System.Windows.Forms;
using Opus.BusinessComponents.Repositories;

namespace Opus.BusinessComponents.Services
{
    public class CerrarPresupuestoService
    {
        /// <summary>
        /// Set only by the constructors. The same string is what NHBaseRepository subclasses take
        /// as projectSessionId.
        /// </summary>
        private string ProjectSessionId;

		#region Public methods

        /// <summary>
        /// Takes the session id from the project context.
        /// </summary>
        public CerrarPresupuestoService(IProjectContext projectContext)
		{
			this.ProjectSessionId = projectContext.ProjectSessionId;
		}
		
		/// <summary>
		/// Overload for callers that already hold the id without a project context.
		/// </summary>
		public CerrarPresupuestoService(string projectSessionId)
		{
			this.ProjectSessionId = projectSessionId;
		}

        public bool PresupuestoCerrado()
        {
            return true;
        }

        public void CerrarPresupuesto(bool cerrarPresupuesto)
        {
        }

        public bool PuedeAbrirCerrarPresupuesto(bool cerrarPresupuesto)
        {
            return true;
        }

        public void ValidarCerradoDePresupuesto()
        {
        }

        public bool ExistenEstimaciones()
        {
            return true;
        }

        public bool ExistenEscalatorias()
        {
            return true;
        }

        public bool ExistenRenglonesFueraDeCatalogo()
        {
            return true;
        }

        #endregion		
		
		#region Private methods

        private void Alerta(string mensaje)
        {
        }
		#endregion
    }
}
