/*
 * Abstract base for price-adjustment operations: each subclass implements Ejecutar, which takes a
 * ParametrosAjuste and returns a bool. The base keeps the RecalculoInfo given at construction and,
 * optionally, a data session provider with its session id, plus a publicly settable list of
 * adjustment data.
 */
using System.Collections;
using NHibernate.Criterion;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;
using System.Collections.Generic;
using JalreRex.Dao;

namespace Opus.BusinessComponents.AjusteDePrecio
{
    public abstract class AjustarPrecioService
    {
        /// <summary>
        /// Both session fields are assigned only by the three-argument constructor and stay null
        /// when the one-argument constructor is used.
        /// </summary>
        private readonly IDataSessionProvider dataSessionProvider;
        private readonly string projectSessionId;
        private IList datosDeAjuste;
        private RecalculoInfo recalculoInfo;

        //Constructores
        protected AjustarPrecioService(RecalculoInfo recalculoInfo)
        {
            RecalculoInfo = recalculoInfo;
        }

        /// <summary>
        /// Chains to the one-argument constructor, so RecalculoInfo is assigned before the session
        /// fields.
        /// </summary>
        protected AjustarPrecioService(RecalculoInfo recalculoInfo, IDataSessionProvider sessionProvider, string sessionId) : this(recalculoInfo)
        {
            dataSessionProvider = sessionProvider;
            projectSessionId = sessionId;
        }

        //Propieades
        public IList DatosDeAjuste
        {
            get { return datosDeAjuste; }
            set { datosDeAjuste = value; }
        }

        /// <summary>
        /// The setter is private, so only the constructors can assign it.
        /// </summary>
        protected RecalculoInfo RecalculoInfo
        {
            get { return recalculoInfo; }
            private set { recalculoInfo = value; }
        }

        //Metodos
        public abstract bool Ejecutar(ParametrosAjuste parametros);

        protected MatrizDeRecursos CargarMatrizDeRecursos(RecursoComponente renglon)
        {
            return null;
        }

        protected MatrizDeRecursos CargarMatriz(RenglonDePresupuesto renglon)
        {
            return null;
        }
    }
}
