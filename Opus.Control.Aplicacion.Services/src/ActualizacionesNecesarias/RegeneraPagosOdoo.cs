/*
 * Regenerates payments for a project's documents: Ejecutar records the project and session in
 * fields, resolves the Odoo bridge from the data context, then hands each document from
 * ObtenDocumentosPorPagar to ObtenPagos.
 */
using JalreRex.Commons;
using JalreRex.Commons.Localization;
using JalreRex.Data;
using JalreRex.Presentation;
using NHibernate;
using Opus.Control.Commons;
using Opus.Control.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;

namespace Opus.Control.Aplicacion.Services.ActualizacionesNecesarias
{
    public partial class RegeneraPagosOdoo
    {
        public RegeneraPagosOdoo(ProjectDataContext context)
        {
            this.contexto = context;
        }

        public void Ejecutar(CProyecto unProyecto, ISession unaSesion)
        {
            // These fields are set before the loop so each ObtenPagos call can read them instead
            // of taking them as arguments.
            this.proyecto = unProyecto;
            this.sesion = unaSesion;
            odoo = this.contexto.BridgeFor<IOdooBridge>();

            this.ObtenDocumentosPorPagar().ForEach(this.ObtenPagos);
        }


        private readonly ProjectDataContext contexto;
        private readonly ICultureFormat decimalFormat;
        private IOdooBridge odoo;
        /// <summary>
        /// Replaced by every Ejecutar call.
        /// </summary>
        private CProyecto proyecto;
        private ISession sesion;
    }
}
