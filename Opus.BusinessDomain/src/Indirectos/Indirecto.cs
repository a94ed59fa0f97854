/*
 * Defines the base node of a tree of indirect cost items and the enumerators that walk it. Groups
 * (AgrupadorIndirectos) hold children and hand out an IndirectoEnumerator, while leaves fall back
 * to IndirectoNullEnumerator, which yields nothing. Parent links set by a group's Add drive Nivel,
 * WBSAgrupador and RenglonPadre. The owning Proyecto supplies the divisors that turn the office
 * and field totals into percentages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Jalrerex.Commons.Data.Atributos;
using JalreRex.Commons.Data.Programacion;
using Opus.BusinessDomain.Propuesta;
using ProyectoPropuesta = Opus.BusinessDomain.Propuesta.ProyectoPropuesta;

namespace Opus.BusinessDomain.Indirectos
{
    #region Enumeradores
    /// <summary>
    /// Walks a tree depth-first with a stack of child enumerators, where the top one is the level
    /// being read. Descent into a group happens inside Current, so a loop that calls MoveNext
    /// without reading Current visits only the top level.
    /// </summary>
    public class IndirectoEnumerator : IEnumerator<Indirecto>
    {
        private readonly Stack stack = new Stack();

        public IndirectoEnumerator(IEnumerator enumerator)
        {
            stack.Push(enumerator);
            EndOfIteration = false;
        }

        #region IEnumerator<Indirecto> Members

        /// <summary>
        /// Becomes true once the root enumerator is exhausted and popped. AgrupadorIndirectos
        /// checks it to discard a finished enumerator.
        /// </summary>
        public bool EndOfIteration { get; set; }

        public void Dispose()
        {
        }

        public bool MoveNext()
        {
            if (stack.Count <= 0)
                return false;

            // When the current level runs out, its enumerator is popped and the call recurses so
            // the parent level advances to its next sibling. For example, after a group's last
            // child, the item that follows the group comes next.
            if (!((IEnumerator)stack.Peek()).MoveNext())
            {
                stack.Pop();
                if (stack.Count <= 0)
                {
                    EndOfIteration = true;
                }
                return MoveNext();
            }
            return true;
        }

        /// <summary>
        /// Rewinds only the level on top of the stack; outer levels keep their positions.
        /// </summary>
        public void Reset()
        {
            if (stack.Count <= 0)
                return;

            ((IEnumerator)stack.Peek()).Reset();
        }

        public Indirecto Current
        {
            get
            {
                if (stack.Count <= 0)
                    return null;

                var result = (Indirecto)((IEnumerator)stack.Peek()).Current;
                // Reading a group pushes its child enumerator, so the next MoveNext returns the
                // group's first child before the group's siblings.
                if (result as AgrupadorIndirectos != null)
                {
                    stack.Push(result.GetEnumerator());
                }
                return result;
            }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        #endregion
    }

    public class IndirectoNullEnumerator : IEnumerator<Indirecto>
    {
        #region IEnumerator<Indirecto> Members
        public void Dispose()
        {
        }

        public bool MoveNext()
        {
            return false;
        }

        public void Reset()
        {
        }

        public Indirecto Current
        {
            get { return null; }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        #endregion
    }
    #endregion

    #region Indirecto

    /// <summary>
    /// Serves as the base for both groups and leaves: the tree members are abstract, and the
    /// default GetEnumerator yields nothing, which AgrupadorIndirectos overrides.
    /// </summary>
    public abstract class Indirecto : IDomainObject, IEnumerable<Indirecto>, IWBSReportableEntity<Indirecto, int, TipoDeIndirecto>
    {
        /// <summary>
        /// Both dates default to the moment the object is created.
        /// </summary>
        private DateTime fechaInicio = DateTime.Now;
        private DateTime fechaTermino = DateTime.Now;

        protected Indirecto()
        {
        }

        public virtual ProyectoPropuesta Proyecto { get; set; }
        public virtual int Oid { get; set; }

        [Reportable(false)]
        public virtual int Posicion { get; set; }

        public virtual string Descripcion { get; set; }
        public virtual DateTime FechaInicio
        {
            get { return fechaInicio; }
            set { fechaInicio = value; }
        }

        public virtual DateTime FechaTermino
        {
            get { return fechaTermino; }
            set { fechaTermino = value; }
        }

        public virtual decimal Duracion { get; set; }
        public virtual decimal Periodos { get; set; }
        public virtual decimal ImportePeriodoOficina { get; set; }
        public virtual decimal PorcentajeParticipacion { get; set; }
        public virtual decimal ImporteParticipacionPeriodoOficina { get; set; }
        public virtual decimal TotalOficina { get; set; }

        /// <summary>
        /// In Porcentaje mode the office total is divided by the project's direct cost total;
        /// otherwise it is divided by the annual income amount. For example, TotalOficina 50,000
        /// over a direct cost of 1,000,000 gives 5. A zero divisor or a missing Proyecto yields 0.
        /// </summary>
        public virtual decimal PorcentajeOficina { 
            get
            {
                if (Proyecto != null)
                {
                    if (Proyecto.ConfiguracionDeGastosIndirectos.TipoDeDeCalculoOficinaCentral == TipoDeCalculoOficinaCentral.Porcentaje)
                        return Proyecto.HojaDePresupuesto.CostoDirectoTotal != 0
                            ? (TotalOficina / Proyecto.HojaDePresupuesto.CostoDirectoTotal) * 100
                            : 0;
                    return Proyecto.ConfiguracionDeGastosIndirectos.MontoIngresoAnual != 0
                        ? (TotalOficina / Proyecto.ConfiguracionDeGastosIndirectos.MontoIngresoAnual) * 100
                        : 0;
                }
                return 0;
            } 
        }

        public virtual decimal ImportePeriodoCampo { get; set; }
        public virtual decimal TotalCampo { get; set; }
       
        /// <summary>
        /// Always measured against the direct cost total, whatever the office calculation mode.
        /// Returns 0 without a Proyecto or with a zero direct cost.
        /// </summary>
        public virtual decimal PorcentajeCampo { 
            get
            {
                return Proyecto != null
                           ? (Proyecto.HojaDePresupuesto.CostoDirectoTotal != 0
                                  ? (TotalCampo / Proyecto.HojaDePresupuesto.CostoDirectoTotal) * 100
                                  : 0)
                           : 0;
            } 
        }

        public virtual string Comentarios { get; set; }

        #region IWBSReportableEntity

        [Reportable(false)]
        public virtual Indirecto IndirectoPadre { get; set; }

        /// <summary>
        /// Counts parent links recursively: an item with no parent is -1, its children are 0, and
        /// their children are 1.
        /// </summary>
        public virtual int Nivel
        {
            get
            {
                if (IndirectoPadre == null)
                    return -1;
                return IndirectoPadre.Nivel + 1;
            }
        }

        [Reportable(false)]
        public virtual int NumHijos { get; set; }

        [Reportable(false)]
        public virtual string WBS { get; set; }

        [Reportable(false)]
        public virtual string WBSAgrupador
        {
            get
            {
                return IndirectoPadre == null ? null : IndirectoPadre.WBS;
            }
        }

        [DisplayName("Agrupador")]
        public virtual Indirecto RenglonPadre
        {
            get
            {
                return IndirectoPadre;
            }
        }

        /// <summary>
        /// Derived from the runtime class: anything that is neither AgrupadorIndirectos nor
        /// GastoIndirecto reports PersonalIndirecto.
        /// </summary>
        public virtual TipoDeIndirecto Tipo
        {
            get
            {
                if (this is AgrupadorIndirectos)
                {
                    return TipoDeIndirecto.AgrupadorIndirecto;
                }
                return this is GastoIndirecto ? TipoDeIndirecto.GastoIndirecto : TipoDeIndirecto.PersonalIndirecto;
            }
        }

        #endregion

        public abstract void Add(Indirecto indirecto);
        public abstract void Remove(Indirecto indirecto);
        public abstract Indirecto GetChild(int indirectoOid);
        public abstract IEnumerable<Indirecto> GetEnumComponentes();
             
        public virtual IEnumerator<Indirecto> GetEnumerator()
        {
            return new IndirectoNullEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
    #endregion
}
