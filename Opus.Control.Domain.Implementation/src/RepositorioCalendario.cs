/*
 * Reads and saves calendar data through an NHibernate session taken from a session provider. When
 * built from a project context, it reads the unit of work's non-public "tx" field by reflection to
 * get that provider. It then hands a read-write transaction manager to the provider's
 * collaborators. The save methods walk sets of work units, work days and date ranges and call
 * SaveOrUpdate on each item; a null set is ignored.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using JalreRex.Data;
using NHibernate;
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Engine;

namespace Opus.Control.Domain.Implementation
{
    public class RepositorioCalendario
    {
        private IDataSessionProvider sessionProvider;

        /// <summary>
        /// Requires the unit of work to have a non-public instance field named "tx" that holds an
        /// IDataSessionProvider. If GetField finds no such field, it returns null and the GetValue
        /// call fails.
        /// </summary>
        public RepositorioCalendario(ProjectDataContext context) : this((IDataSessionProvider)
            context.UnitOfWork.GetType().GetField("tx", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(context.UnitOfWork))
        { }
        public RepositorioCalendario(IDataSessionProvider provider)
        {
            this.sessionProvider = provider;
            // The provider must also implement IBehavioral, because the cast below is unchecked.
            var transactionManager = AssembleTransaction.Assemble<ITransaction, ReadWriteDataTransactionManager>(null, true);
            ((IBehavioral)this.sessionProvider).Collaborators.Append(transactionManager);
        }

        public Calendario GetCalendario()
        {
            // Loads every stored calendar and returns the first one, or null when none is stored.
            return this.sessionProvider.CurrentSession.QueryOver<Calendario>().List<Calendario>()
                .FirstOrDefault();
        }

        public virtual void GuardarUnidadesDeTrabajo<T>(ISet<T> unidadesTrabajo) where T : UnidadDeTrabajo
        {
            if (unidadesTrabajo == null)
            {
                return;
            }

            // Records whether any unit in the set asked for day verification. Each unit's flag is
            // cleared after the unit and its days are saved.
            bool requiereVerificacion = false;
            foreach (var unidad in unidadesTrabajo)
            {
                this.Guardar(unidad);
                foreach (var dia in unidad.DiasDeTrabajo)
                {
                    this.Guardar(dia);
                }
                requiereVerificacion |= unidad.RequiereVerificarDias;
                unidad.RequiereVerificarDias = false;
            }
            if (requiereVerificacion)
            {
                // When any unit was flagged, every unit of type T that is still flagged in the
                // database is loaded, cleared and saved again.
                var propiedad = new Property { Name = "RequiereVerificarDias", Value = true };
                var filtro = new Filter(propiedad) { Comparison = Comparison.Equal };
                var unidades = this.sessionProvider.CurrentSession.CreateCriteria(typeof(T)).Add(filtro).List<T>();
                foreach (var unidad in unidades)
                {
                    unidad.RequiereVerificarDias = false;
                    this.Guardar(unidad);
                }
            }
        }

        public virtual void GuardarDiasDeTrabajo(ISet<IDiaDeTrabajo> diasDeTrabajo)
        {
            if (diasDeTrabajo == null)
            {
                return;
            }

            foreach (var dia in diasDeTrabajo)
            {
                this.Guardar(dia);
            }
        }

        public virtual void GuardarRangosDeFecha(ISet<IRangoDeFechas> rangoDeFechas)
        {
            if (rangoDeFechas == null)
            {
                return;
            }
            foreach (var rango in rangoDeFechas)
            {
                this.Guardar(rango);
            }
        }

        public void Guardar<T>(T obj)
        {
            // SaveOrUpdate inserts a new object or updates one the session already knows.
            this.sessionProvider.CurrentSession.SaveOrUpdate(obj);
        }

        public void Eliminar<T>(T obj)
        {
            this.sessionProvider.CurrentSession.Delete(obj);
        }
    }
}
