namespace Opus.Control.Aplicacion.Services.Bodega
{
    using System;
    using System.Collections.Generic;

    using JalreRex.Commons.Localization;
    using JalreRex.Dao;
    using JalreRex.Gui;

    using Microsoft.Practices.Composite;

    using NHibernate;
    using NHibernate.Criterion;

    using Opus.Control.Aplicacion.Services.DataExchange;
    using Opus.Control.Domain;
    using Opus.Control.Domain.Bodega;
    using Opus.Control.Domain.Contratistas;
    using Opus.Control.Domain.Contratos;
    using Opus.Control.Domain.ExplosionDeRecursos;
    using Opus.Control.Domain.Implementation;
    using Opus.Control.Domain.PlanDeEjecucion;
    using Opus.Control.Domain.Proyecto;
    using Opus.Control.Domain.Recursos;

    /// <summary>
    /// Esta es le CppBodega
    /// </summary>
    public class BodegaService
    {
        /// <summary>
        /// The projectContext.
        /// </summary>
        private ProjectContext projectContext;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BodegaService"/> class. 
        /// </summary>
        /// <param name="projectContext">
        /// The projectContext.
        /// </param>
        public BodegaService(ProjectContext projectContext)
        {
            // The context is kept for the service's lifetime, and every document registered
            // through this instance is applied to that one project.
            this.projectContext = projectContext;
        }


        /// <summary>
        /// Registrars the documento.
        /// </summary>
        /// <param name="documento">
        /// The documento.
        /// </param>
        /// <param name="session">
        /// The session.
        /// </param>
        public void RegistrarDocumento(DocumentoDeBodega documento, ISession session)
        {
            // INSERTAR LOS MOVIMIENTOS EN LA BASE DE DATOS
            this.ActualizaEstadosDeBodega(documento, session);
            // This runs after the stock states are updated and before supply contracts and task
            // consumption, so it sees the stock already changed by this document. Reordering these
            // calls changes what each later step reads. All steps share the caller's session, so
            // the caller owns the transaction and the flush.
            this.ActualizaSalidasDeBodegCompletadas(documento, session);

            // Actualizacion de contratos suministro
            this.ActualizaContratoSuministro(documento);

            // ACTUALIZA CONSUMOS DE MATERIALES EN LAS ACTIVIDADES
                this.ActualizaConusmoMaterialesEnTarea(documento, session);
        }

        /// <summary>
        /// The actualiza salidas de bodeg completadas.
        /// </summary>
        /// <param name="documento">
        /// The documento.
        /// </param>
        /// <param name="session">
        /// The session.
        /// </param>
        private void ActualizaSalidasDeBodegCompletadas(DocumentoDeBodega documento, ISession session)
        {
           
        }

        /// <summary>
        /// The explota tareas.
        /// </summary>
        /// <param name="tareas">
        /// The tareas.
        /// </param>
        /// <param name="session">
        /// The session.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable{T}"/>.
        /// </returns>
        private IEnumerable<RecursoAnalizado> ExplotaTareas(IEnumerable<Tarea> tareas, ISession session)
        {
            // Returns null as shown, so any enumeration of the result would throw
            // NullReferenceException.
            return null;
        }

        /// <summary>
        /// The obtiene tipo de salidas.
        /// </summary>
        /// <returns>
        /// The <see cref="ConfiguracionSalidasDeBodega"/>.
        /// </returns>
        private ConfiguracionSalidasDeBodega ObtieneTipoDeSalidas()
        {
            // Returns the first value (Contratista), so callers get no other exit-type configuration.
            return default(ConfiguracionSalidasDeBodega);
        }

        /// <summary>
        /// The procesa envioa compras.
        /// </summary>
        /// <param name="documento">
        /// The documento.
        /// </param>
        /// <param name="session">
        /// The session.
        /// </param>
        private void ProcesaEnvioaCompras(DocumentoDeBodega documento, ISession session)
        {
        }

        /// <summary>
        /// The obtener configuracion de integracion.
        /// </summary>
        /// <param name="session">
        /// The session.
        /// </param>
        /// <returns>
        /// The <see cref="ConfigIntegracion"/>.
        /// </returns>
        private ConfigIntegracion ObtenerConfiguracionDeIntegracion(ISession session)
        {
            // Returns null as shown, so callers must treat a missing integration configuration as
            // "not configured".
            return null;
        }

        /// <summary>
        /// The generar xml.
        /// </summary>
        /// <param name="proyecto">
        /// The proyecto.
        /// </param>
        /// <param name="documento">
        /// The documento.
        /// </param>
        /// <param name="session">
        /// The session.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GenerarXml(string proyecto, DocumentoDeBodega documento, ISession session)
        {
            // Returns null as shown, so no XML is produced for the project and document given.
            return null;
        }

        /// <summary>
        /// The enviar bodegaa compras.
        /// </summary>
        /// <param name="xml">
        /// The xml.
        /// </param>
        /// <param name="tipo">
        /// The tipo.
        /// </param>
        private void EnviarBodegaaCompras(string xml, int tipo)
        {
        }

        /// <summary>
        /// Recalculars the salidas posteriores.
        /// </summary>
        /// <param name="documento">
        /// The documento.
        /// </param>
        /// <param name="fecha">
        /// The fecha.
        /// </param>
        public void RecalcularSalidasPosteriores(DocumentoDeBodega documento, DateTime? fecha = null)
        {
        }
        
        /// <summary>
        /// The actualiza estados de bodega.
        /// </summary>
        /// <param name="documento">
        /// The documento.
        /// </param>
        /// <param name="session">
        /// The session.
        /// </param>
        private void ActualizaEstadosDeBodega(DocumentoDeBodega documento, ISession session)
        {
        }

        /// <summary>
        /// The actualiza estado de bodega.
        /// </summary>
        /// <param name="movimiento">
        /// The movimiento.
        /// </param>
        /// <param name="documento">
        /// The documento.
        /// </param>
        /// <param name="repositorio">
        /// The repositorio.
        /// </param>
        private void ActualizaEstadoDeBodega(MovimientoDeBodega movimiento, DocumentoDeBodega documento, RepositorioBodega repositorio)
        {
        }

        /// <summary>
        /// The actualiza conusmo materiales en tarea.
        /// </summary>
        /// <param name="documento">
        /// The documento.
        /// </param>
        /// <param name="session">
        /// The session.
        /// </param>
        private void ActualizaConusmoMaterialesEnTarea(DocumentoDeBodega documento, ISession session)
        {
        }

        /// <summary>
        /// The actualiza contrato suministro.
        /// </summary>
        /// <param name="documentoDeBodega">
        /// The documento de bodega.
        /// </param>
        private void ActualizaContratoSuministro(DocumentoDeBodega documentoDeBodega)
        {
        }

        /// <summary>
        /// The validar topes.
        /// </summary>
        /// <param name="documento">
        /// The documento.
        /// </param>
        /// <param name="session">
        /// The session.
        /// </param>
        /// <exception cref="Exception">
        /// The opus exception.
        /// </exception>
        private bool ValidarTopes(DocumentoDeBodega documento, ISession session)
        {
            // As shown, this always returns true, so every document is reported as within its
            // spending limits.
            return true;
        }

        /// <summary>
        /// The validar topes contrato actividad.
        /// </summary>
        /// <param name="movimientos">
        /// The movimientos.
        /// </param>
        /// <param name="session">
        /// The session.
        /// </param>
        private bool ValidarTopesContratoActividad(IList<MovimientoDeBodega> movimientos, ISession session)
        {
            // Always returns true, so no per-activity contract limit rejects any movement.
            return true;
        }

        /// <summary>
        /// The validar topes contrato.
        /// </summary>
        /// <param name="movimientos">
        /// The movimientos.
        /// </param>
        /// <param name="session">
        /// The session.
        /// </param>
        private bool ValidarTopesContrato(IList<MovimientoDeBodega> movimientos, ISession session)
        {
            // Always returns true, so contract limits never block the movements passed in.
            return true;
        }

        /// <summary>
        /// The validar topes contratista.
        /// </summary>
        /// <param name="movimientos">
        /// The movimientos.
        /// </param>
        /// <param name="session">
        /// The session.
        /// </param>
        private bool ValidarTopesContratista(IList<MovimientoDeBodega> movimientos, ISession session)
        {
            // Always returns true for any movement list, including an empty one.
            return true;
        }

        /// <summary>
        /// The validar topes agrupador.
        /// </summary>
        /// <param name="movimientos">
        /// The movimientos.
        /// </param>
        /// <param name="session">
        /// The session.
        /// </param>
        private bool ValidarTopesAgrupador(IList<MovimientoDeBodega> movimientos, ISession session)
        {
            // Always returns true, so grouping limits never fail.
            return true;
        }

        /// <summary>
        /// The validar topes orden de trabajo.
        /// </summary>
        /// <param name="movimientos">
        /// The movimientos.
        /// </param>
        /// <param name="session">
        /// The session.
        /// </param>
        private bool ValidarTopesOrdenDeTrabajo(IList<MovimientoDeBodega> movimientos, ISession session)
        {
            // Always returns true, so work-order limits never fail.
            return true;
        }
    }
}
