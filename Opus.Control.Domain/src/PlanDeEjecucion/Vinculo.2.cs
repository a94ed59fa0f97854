using System;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using JalreRex.Domain;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    /// <summary>
    /// Representa un vinculo entre dos tareas
    /// </summary>
    public class Vinculo : IEntity, IEntityDTO
    {
        #region Constructores

        public Vinculo()
        {
        }

        public Vinculo(Tarea tareaInicio, Tarea tareaFin, TipoDeVinculo tipo)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Vinculo implements IEntity directly rather than deriving from Entity, so Id, Guid and
        /// Version have to be declared in this class.
        /// </summary>
        public virtual int Id { get; set; }

        public virtual string Guid { get; set; }

        public virtual int Version { get; set; }
        /// <summary>
        /// La clave que identifica al vinculo es una construccion derivada de las tareas que vincula
        /// </summary>
        public virtual string Clave { get; set; }

        /// <summary>
        /// La tarea de la que parte el vinculo
        /// </summary>
        public virtual Tarea TareaInicio { get; set; }

        /// <summary>
        /// La tarea en la que termina el vinculo
        /// </summary>
        public virtual Tarea TareaFin { get; set; }

        /// <summary>
        /// Describe la manera en la que se relacionan las tareas
        /// </summary>
        public virtual TipoDeVinculo Tipo { get; set; }

        /// <summary>
        /// Indica que tanto se deberia esperar a que inice o finalice la tarea que controla el vinculo
        /// </summary>
        public virtual decimal Aplazamiento { get; set; }

        /// <summary>
        /// These text values sit beside the typed Tipo and Aplazamiento, and nothing here keeps
        /// them in step, so change both together.
        /// </summary>
        public virtual string TipoString { get; set; }
        public virtual string CadenaAplazamiento { get; set; }
        public virtual string TipoDependencia { get; set; }
        public virtual string ClaveAux { get; set; }
        public virtual string DescripcionAux { get; set; }
        /// <summary>
        /// RenglonInicio and RenglonFin are separate properties from TareaInicio and TareaFin, even
        /// though all four hold a Tarea.
        /// </summary>
        public virtual Tarea RenglonInicio { get; set; }
        public virtual Tarea RenglonFin { get; set; }


        #endregion
    }
}
