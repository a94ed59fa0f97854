using System.Collections.Generic;
using JalreRex;
using JalreRex.Domain;
using Jalrerex.Commons.Data;
using Jalrerex.Commons.Data.Atributos;
using EC = JalreRex.Commons;


namespace Opus.Control.Domain.Comunes
{
    /// <summary>
    /// Clase base para todas las entidades desglosable del sistema
    /// </summary>
    public abstract class EntidadDesglosable : Entity, IDesglosable
    {

        #region Propiedades

        /// <Resumen ejecutivo>
        /// Especifica sobre que se esta realizando la transacción
        /// </ Resumen ejecutivo>
        public virtual Composicion Composicion { get; set; }

        /// <Resumen ejecutivo>
        /// Propiedad necesaria por las herramientas de importación:
        /// Recuerda:
        /// Nomal: indica que es un material
        /// Especial o Herramienta: indica que hay que traer el equipo de bd
        /// Otro: indica que MANODEOBRA, INDIRECTO, SUBCONTRATISTA
        /// </ Resumen ejecutivo>
        public virtual TipoRecurso TipoRecurso { get; set; }

        /// <resumen>
        /// La lista de subcomponentes de esta composición.
        /// </resumen>
        [Reportable(false)]
        public virtual IList<IComponente> Componentes { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor por omisión
        /// </summary>
        protected EntidadDesglosable()
            : base()
        {
        }

        #endregion

    }

}
