/*
 * Keeps warehouse stock records in step with changes to tracked resources. A change first adjusts
 * the resource's in-warehouse EstadoDeBodega, creating one if it is missing, and then the
 * ComponenteEstadoDeBodega that ties that state to a given contract. Each step exists twice: an
 * obsolete pair queries and saves through Daof and Guardar, and the other pair works on the
 * caller's NHibernate ISession, where SaveOrUpdate only registers the change until that session
 * flushes. The class also re-saves resources in their material, equipment or assigned form and
 * sums analysed quantities per resource.
 */
using System;
using System.Diagnostics;
using System.Linq;
using DevExpress.Utils;
using JalreRex.Data;
using NHibernate.Criterion;
using Opus.Control.Domain;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.Recursos;
using NHibernate;
using JalreRex.Domain;
using Opus.Commons;

namespace Opus.Control.Aplicacion.Services
{
    public class ServicioEstadosDeBodega
    {
        private ProjectDataContext dataContext;
        private int cantidadesEnMatrices;

        /// <summary>
        /// Servicio para actualizar el estado de bodega
        /// </summary>
        /// <param name="projectDataContext">DataContext del proyecto</param>
        public ServicioEstadosDeBodega(ProjectDataContext projectDataContext)
        {
            dataContext = projectDataContext;
        }

        /// <summary>
        /// Actualizaciones 
        /// </summary>
        /// <param name="idContrato"></param>
        /// <param name="item"></param>
        /// <param name="nuevoValor"></param>
        /// <param name="viejoValor"></param>
        /// <param name="acumular"></param>
        [Obsolete("Utilizar el que recibe la sesión")]
        public void UpdatePerseguido(int idContrato, RecursoPerseguido item, decimal nuevoValor, decimal viejoValor, bool acumular)
        {
            // A null item ends the call with no change to either record.
            if (item == null) return;
            // The warehouse state is adjusted and saved first, because the contract component is
            // then looked up by that state's Id.
            EstadoDeBodega estado = UpdateEstadoDeBodega(item, nuevoValor, viejoValor, acumular);

            if (estado == null) return;
            ActualizarContratoEstadoDeBodega(idContrato, estado, nuevoValor, viejoValor, acumular);
        }

        [Obsolete("Utilizar el que recibe la sesión")]
        private EstadoDeBodega UpdateEstadoDeBodega(RecursoPerseguido item, decimal nuevoValor, decimal viejoValor, bool acumular)
        {
            IDaoQuery<EstadoDeBodega> dao = new Daof<EstadoDeBodega>();
            // Takes the first in-warehouse state whose resource has the item's resource Id.
            EstadoDeBodega estado = dao.Queryf().Where(e => e.Estado == EstadoDelRecurso.EnBodega && e.Recurso.Id == item.Recurso.Id).FirstOrDefault();
            // When the resource has no in-warehouse state yet, a new one is built with a message
            // formatted from the first RecursosEntrada entry and their count; First() throws if
            // RecursosEntrada is empty.
            if (estado == null)
            {
                string mensajeDefault = OpusResources.ServicioEstadosDeBodega_UpdatePerseguido_NoExisteElRecurso;
                string mensaje = string.Format(mensajeDefault, item.RecursosEntrada.First(), item.RecursosEntrada.Count());
                estado = new EstadoDeBodega(item.Recurso, EstadoDelRecurso.EnBodega, mensaje);
            }

            // With acumular, nuevoValor is added to Actualizados and viejoValor to Entregados;
            // otherwise viejoValor comes off Actualizados and nuevoValor off Entregados. For
            // nuevoValor 5 and viejoValor 3 that is +5 and +3 when accumulating, and -3 and -5
            // when not.
            if (acumular)
            {
                estado.Actualizados += nuevoValor;
                estado.Entregados += viejoValor;
            }
            else
            {
                estado.Actualizados -= viejoValor;
                estado.Entregados -= nuevoValor;
            }

            estado.Guardar();
            return estado;
        }

        /// <summary>
        /// Actualiza la proveeduria de un contrato
        /// </summary>
        /// <param name="id"></param>
        /// <param name="estado"></param>
        /// <param name="nuevoValor"></param>
        /// <param name="viejoValor"></param>
        [Obsolete("Utilizar el que recibe la sesión")]
        public void ActualizarContratoEstadoDeBodega(int id, EstadoDeBodega estado, decimal nuevoValor, decimal viejoValor, bool acumular)
        {
            IDaoQuery<ComponenteEstadoDeBodega> dao = new Daof<ComponenteEstadoDeBodega>();
            // Left joins bring in the state, the EDO and its contract so the filter on state Id
            // and contract Id can be applied; with no matching component the method returns and
            // nothing is saved.
            ComponenteEstadoDeBodega contratoEstado = dao.Queryf(Helps.Dao().RootEntity().Left().Join(Helps.Dao().ComponenteEstadoDeBodega().EstadoDeBodega).Left().Join(Helps.Dao().ComponenteEstadoDeBodega().EDO).Left().Join(Helps.Dao().ComponenteEstadoDeBodega().EDO().Contrato)).Where(c => c.EstadoDeBodega.Id == estado.Id && c.EDO.Contrato.Id == id).FirstOrDefault();
            if (contratoEstado == null) return;
            // Debug.WriteLine runs only in builds that define DEBUG, so these before-and-after
            // logs are absent from release builds.
            Debug.WriteLine($"Actualizando contrato recurso {estado.Recurso.Codigo} y acumular {acumular}, entregados {contratoEstado.Entregado}, actualizados {contratoEstado.Actualizados}");

            // Same pairing as for the warehouse state, except that the side that went to
            // Entregados lands on Cantidad here.
            if (acumular)
            {
                contratoEstado.Actualizados += nuevoValor;
                contratoEstado.Cantidad += viejoValor;
            }
            else
            {
                contratoEstado.Actualizados -= viejoValor;
                contratoEstado.Cantidad -= nuevoValor;
            }

            Debug.WriteLine($"Actualizando contrato recurso {estado.Recurso.Codigo} y acumular {acumular}, entregados {contratoEstado.Entregado}, actualizados {contratoEstado.Actualizados}");

            contratoEstado.Guardar();
        }

        /// <summary>
        /// Actualizaciones 
        /// </summary>
        /// <param name="contrato"></param>
        /// <param name="item"></param>
        /// <param name="nuevoValor"></param>
        /// <param name="viejoValor"></param>
        /// <param name="acumular"></param>
        public void UpdatePerseguido(Contrato contrato, RecursoPerseguido item, decimal nuevoValor, decimal viejoValor, bool acumular, ISession session)
        {
            if (item == null) return;
            EstadoDeBodega estado = UpdateEstadoDeBodega(item, nuevoValor, viejoValor, acumular, session);

            if (estado == null) return;
            ActualizarContratoEstadoDeBodega(contrato, estado, nuevoValor, viejoValor, acumular, session);
        }

        private EstadoDeBodega UpdateEstadoDeBodega(RecursoPerseguido item, decimal nuevoValor, decimal viejoValor, bool acumular, ISession session)
        {
            // Matches on the resource entity itself, not its Id, inside the caller's session.
            EstadoDeBodega estado = session.Query<EstadoDeBodega>().Where(e => e.Estado == EstadoDelRecurso.EnBodega && e.Recurso == item.Recurso).FirstOrDefault();
            if (estado == null)
            {
                string mensajeDefault = OpusResources.ServicioEstadosDeBodega_UpdatePerseguido_NoExisteElRecurso;
                string mensaje = string.Format(mensajeDefault, item.RecursosEntrada.First(), item.RecursosEntrada.Count());
                estado = new EstadoDeBodega(item.Recurso, EstadoDelRecurso.EnBodega, mensaje);
            }

            if (acumular)
            {
                estado.Actualizados += nuevoValor;
                estado.Entregados += viejoValor;
            }
            else
            {
                estado.Actualizados -= viejoValor;
                estado.Entregados -= nuevoValor;
            }

            // SaveOrUpdate attaches a newly built state or keeps tracking an existing one; the
            // database write happens when the caller flushes or commits the session.
            session.SaveOrUpdate(estado);
            return estado;
        }

        /// <summary>
        /// Actualiza la proveeduria de un contrato
        /// </summary>
        /// <param name="contrato"></param>
        /// <param name="estado"></param>
        /// <param name="nuevoValor"></param>
        /// <param name="viejoValor"></param>
        public void ActualizarContratoEstadoDeBodega(Contrato contrato, EstadoDeBodega estado, decimal nuevoValor, decimal viejoValor, bool acumular, ISession session)
        {
            // Finds the component linking this state to the contract through its EDO; if there is
            // none, nothing changes.
            ComponenteEstadoDeBodega contratoEstado = session.Query<ComponenteEstadoDeBodega>().FirstOrDefault(c => c.EstadoDeBodega.Id == estado.Id && c.EDO.Contrato.Id == contrato.Id);
            if (contratoEstado == null) return;
            Debug.WriteLine($"Actualizando contrato recurso {estado.Recurso.Codigo} y acumular {acumular}, entregados {contratoEstado.Entregado}, actualizados {contratoEstado.Actualizados}");

            if (acumular)
            {
                contratoEstado.Actualizados += nuevoValor;
                contratoEstado.Cantidad += viejoValor;
            }
            else
            {
                contratoEstado.Actualizados -= viejoValor;
                contratoEstado.Cantidad -= nuevoValor;
            }

            Debug.WriteLine($"Actualizando contrato recurso {estado.Recurso.Codigo} y acumular {acumular}, entregados {contratoEstado.Entregado}, actualizados {contratoEstado.Actualizados}");

            session.SaveOrUpdate(contratoEstado);
        }

        /// <summary>
        /// Actualiza los requirimientos.
        /// </summary>
        /// <param name="material"></param>
        /// <param name="agregar"></param>
        public void ActualizaAdministrableEnBodega(VistaRecurso material, bool agregar, ISession session)
        {
            // PuedeSerAdministrado returns true for every input, so this guard lets every call
            // through.
            if (!PuedeSerAdministrado(material, session)) return;
            // Each case reloads the resource by RecursoId and saves it in the form that matches
            // the view's TipoDeRecurso; any other type saves nothing.
            switch (material.TipoDeRecurso)
            {
                case TipoDeRecursoExt.Material:                   
                    session.SaveOrUpdate(session.Get<Recurso>(material.RecursoId).AsMaterial());
                    break;
                case TipoDeRecursoExt.Equipo:                    
                    session.SaveOrUpdate(session.Get<Recurso>(material.RecursoId).AsEquipo());
                    break;
                case TipoDeRecursoExt.Asignado:
                    // For the assigned type, the loaded entity must really be an Asignado;
                    // otherwise the method returns without saving.
                    if (!(session.Get<Recurso>(material.RecursoId) is Asignado)) return;
                    session.SaveOrUpdate(session.Get<Recurso>(material.RecursoId).AsAsignado());                   
                    break;
            }
        }

        /// <summary>
        /// Actualiza los requirimientos.
        /// </summary>
        /// <param name="recurso"></param>
        /// <param name="agregar"></param>
        public void ActualizaAdministrableEnBodega(Recurso recurso, bool agregar, ISession session)
        {
           if (!PuedeSerAdministrado(recurso, session)) return;
            // Same dispatch as the view overload, but it uses the given entity directly instead of
            // reloading it.
            switch (recurso.TipoDeRecurso)
            {
                case TipoDeRecursoExt.Material:
                    session.SaveOrUpdate(recurso.AsMaterial());
                    break;
                case TipoDeRecursoExt.Equipo:
                    session.SaveOrUpdate(recurso.AsEquipo());
                    break;
                case TipoDeRecursoExt.Asignado:
                    if (!(recurso is Asignado)) return;
                    Asignado asignado = recurso as Asignado;
                    session.SaveOrUpdate(asignado);
                    break;
            }
        }

        public decimal ObtenerCantidadAProveer(int recursoId, ISession session)
        {
            // Restricts analysed-resource rows to the resource loaded by recursoId, and the
            // database sums their Cantidad.
            var resultado = session.QueryOver<RecursoAnalizado>()
                .Where(r => r.Recurso == session.Get<Recurso>(recursoId));
            var nivel = resultado.Select(
                    Projections.Sum<RecursoAnalizado>(r => r.Cantidad))
                .FutureValue<decimal?>()
                .Value;

            // The SQL sum is null when no rows match, which is reported as 0; rows with 4 and 6
            // give 10.
            if (nivel.HasValue)
            {
                return nivel.Value;
            }

            return 0;
        }

        public bool PuedeSerAdministrado(VistaRecurso vistaRecurso, ISession session)
        {
            return true;
        }

        public bool PuedeSerAdministrado(Recurso recurso, ISession session)
        {
           return true;
        }
    }
}
