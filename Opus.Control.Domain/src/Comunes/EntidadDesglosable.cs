/*
 * Abstract base that gives an Entity a composition, a resource type and a list of components, each
 * exposed through a virtual property backed by a plain field.
 */
using System.Collections.Generic;
using JalreRex.Domain;
using Jalrerex.Commons.Data.Atributos;

namespace Opus.Control.Domain.Comunes
{
    public abstract class EntidadDesglosable : Entity, IDesglosable
    {
        /// <summary>
        /// composicion and componentes are protected so subclasses can use the fields directly;
        /// tipoRecurso is reachable only through its property.
        /// </summary>
        protected Composicion composicion;
        protected IList<IComponente> componentes;
        private TipoRecurso tipoRecurso;

        public virtual Composicion Composicion
        {
            get { return composicion; }
            set { composicion = value; }
        }

        public virtual TipoRecurso TipoRecurso
        {
            get { return tipoRecurso; }
            set { tipoRecurso = value; }
        }

        [Reportable(false)]
        public virtual IList<IComponente> Componentes
        {
            get { return componentes; }
            set { componentes = value; }
        }
    }
}
