using System;
using JalreRex.Dao;
using Jalrerex.Container;
using Jalrerex.Windows.ProjectSession;
using Castle.Windsor;
using NHibernate;
using NHibernate.Linq;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Domain;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Recursos;

namespace JalreRex.Data
{
    /// <summary>
    ///     Proporciona un contexto de acceso a datos.
    /// </summary>
    /// <remarks>
    ///     Se encarga de liberar los recursos deseados.
    /// </remarks>
    public class ProjectDataContext : IDisposable
    {
        private string mSessionId;

        private IDataSessionProvider mSessionProvider;
        private IDataSessionProvider mCatalogSessionProvider;
        private DalServiceParameters mDalParameters;
        private ISession mSession;
        private ITransaction mTransaction;

        #region Constructor(es)

        /// <summary>
        ///     Constructor del objeto.
        /// </summary>
        public ProjectDataContext(string sessionId, IDataSessionProvider sessionProvider, DalServiceParameters dalParameters)
        {
            mSessionId = sessionId;
            mSessionProvider = sessionProvider;
            mDalParameters = dalParameters;
        }

        #endregion

        #region Propiedad(es)

        /// <summary>
        ///     El identificador de la sesión de trabajo.
        /// </summary>
        public string SessionId
        {
            get => mSessionId;

            set => mSessionId = value;
        }

        /// <summary>
        ///     El proveedor de sesiones de acceso a datos.
        /// </summary>
        public IDataSessionProvider SessionProvider
        {
            get => mSessionProvider;

            set => mSessionProvider = value;
        }

        /// <summary>
        ///     El proveedor de sesiones de acceso a datos de catálogos.
        /// </summary>
        public IDataSessionProvider CatalogosSessionProvider
        {
            get => mCatalogSessionProvider;

            set => mCatalogSessionProvider = value;
        }

        public DalServiceParameters DalServiceParameters
        {
            get => mDalParameters;
            set => mDalParameters = value;
        }

        /// <summary>
        ///     La sesión de trabajo del contexto; se abre al primer uso.
        /// </summary>
        public ISession Session => mSession != null && mSession.IsOpen ? mSession : OpenSession();

        /// <summary>
        ///     Lecturas y escrituras de entidades sobre la sesión de trabajo.
        /// </summary>
        public UnitOfWork UnitOfWork => new UnitOfWork(Session);

        #endregion

        #region Método(s)

        /// <summary>
        ///     Abre una sesión nueva del proveedor, que pasa a ser la sesión de trabajo del contexto.
        /// </summary>
        public ISession OpenSession()
        {
            mSession = mSessionProvider.OpenSession();
            return mSession;
        }

        /// <summary>
        ///     Crea una consulta HQL sobre la sesión de trabajo del contexto.
        /// </summary>
        public IQuery CreateQuery(string hql)
        {
            return Session.CreateQuery(hql);
        }

        /// <summary>
        ///     La sesión de trabajo del contexto.
        /// </summary>
        public ISession GetSession()
        {
            return Session;
        }

        /// <summary>
        ///     Inicia la transacción que confirman SaveChanges y SaveChangesAndClose.
        /// </summary>
        public ITransaction BeginTransaction()
        {
            mTransaction = Session.BeginTransaction();
            return mTransaction;
        }

        /// <summary>
        ///     Escribe los cambios pendientes y confirma la transacción iniciada, si la hay.
        /// </summary>
        public void SaveChanges()
        {
            Session.Flush();
            if (mTransaction != null && mTransaction.IsActive)
            {
                mTransaction.Commit();
            }

            mTransaction = null;
        }

        /// <summary>
        ///     Como SaveChanges, y después cierra la sesión de trabajo.
        /// </summary>
        public void SaveChangesAndClose()
        {
            SaveChanges();
            Session.Close();
        }

        public void Save<T>(T entity)
        {
            Session.SaveOrUpdate(entity);
        }

        public void Delete(object entity)
        {
            Session.Delete(entity);
        }

        public void Refresh(object entity)
        {
            Session.Refresh(entity);
        }

        public IQueryable<T> Query<T>()
        {
            return Session.Query<T>();
        }

        public IQueryOver<T, T> QueryOver<T>() where T : class
        {
            return Session.QueryOver<T>();
        }

        public IList<T> GetAll<T>() where T : class
        {
            return Session.QueryOver<T>().List();
        }

        /// <summary>
        ///     El proyecto de la base de datos de la sesión.
        /// </summary>
        public int ProjectId => Session.Query<CProyecto>().Select(p => p.Id).FirstOrDefault();

        /// <summary>
        ///     Las tareas del plan de ejecución.
        /// </summary>
        public IQueryable<Tarea> PlanDeEjecucionTareas => Session.Query<Tarea>();

        public IQueryable<Contrato> Contratos => Session.Query<Contrato>();

        /// <summary>
        ///     La parte de cada recurso que toma cada contrato de un presupuesto multicontrato.
        /// </summary>
        public IQueryable<IndiceMulticontrato> IndicesMulticontratos => Session.Query<IndiceMulticontrato>();

        /// <summary>
        ///     Las tareas contratadas de los contratos, leídas de una vez.
        /// </summary>
        public IList<ComponenteTarea> ComponentesDeContratum => Session.Query<ComponenteTarea>().ToList();

        /// <summary>
        ///     Los componentes de los precios unitarios (conceptos) del plan.
        /// </summary>
        public IList<VistaComponenteRecurso> PreciosUnitarios_getComponentes()
        {
            var preciosUnitarios = new HashSet<int>(Session.Query<Tarea>()
                .Where(t => t.TipoRecurso == TipoRecurso.Concepto).Select(t => t.Id));
            return Session.Query<VistaComponenteRecurso>().ToList()
                .Where(c => preciosUnitarios.Contains(c.PadreId)).ToList();
        }

        /// <summary>
        ///     Los precios unitarios (conceptos) del plan que se aprovisionan; con varios contratos,
        ///     sólo los que tienen componentes con índice de contrato.
        /// </summary>
        public IList<Tarea> PreciosUnitarios_ObtenerAprovisionables(bool conMultiContratos)
        {
            var conContrato = new HashSet<int>(PreciosUnitarios_getComponentes()
                .Where(c => c.IndiceContrato > 0).Select(c => c.PadreId));
            return Session.Query<Tarea>().Where(t => t.TipoRecurso == TipoRecurso.Concepto).ToList()
                .Where(t => t.Aprovisionar && (!conMultiContratos || conContrato.Contains(t.Id))).ToList();
        }

        /// <summary>
        ///     Aplica al control y a sus controles hijos los textos que los recursos de su clase
        ///     guardan para la cultura de la interfaz; un control sin recursos queda como está.
        /// </summary>
        public void Localize(Control control)
        {
            try
            {
                var recursos = new ComponentResourceManager(control.GetType());
                recursos.ApplyResources(control, "$this");
                foreach (Control hijo in control.Controls)
                {
                    recursos.ApplyResources(hijo, hijo.Name);
                }
            }
            catch (MissingManifestResourceException)
            {
            }
        }

        #endregion

        #region IDisposable Support

        /// <summary>
        ///     Implements IDisposable.
        /// </summary>        
        public void Dispose()
        {
        }

        /// <summary>
        ///     Real implementation of the IDisposable protocol.
        /// </summary>
        private void Dispose(bool disposing)
        {
        }

        #endregion
    }
}
