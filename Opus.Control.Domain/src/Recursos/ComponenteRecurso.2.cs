/*
 * Models one resource line inside a breakdown: a Recurso attached to a parent IDesglosable, with
 * its relative and absolute quantity, yield factors and their descriptions, totals, costs and
 * classification data. It implements IComponente and IComponenteDeProgramable, so it can be
 * handled as a schedulable component. For that view several members return fixed values:
 * TipoDeUnidad is the enum default, UnidadTiempo, Unidad and ClaveUnidad are null, and
 * Administrable is true. All state lives in the properties, which are virtual so subclasses can
 * override them.
 */
using System;
using Opus.Control.Domain.Services.Recursos.ProyectistaRecurso;
using Opus.Control.Domain.Comunes;
using JalreRex.Domain;
using JalreRex.Commons.Localization.General;
using Jalrerex.Commons.Data.Atributos;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;

namespace Opus.Control.Domain.Recursos
{
    public class ComponenteRecurso : Entity, IComponente, IComponenteDeProgramable
    {
        #region Constructores

        /// <summary>
        /// Leaves EntidadPadre and Recurso null, every decimal at zero and every flag false until
        /// they are assigned.
        /// </summary>
        public ComponenteRecurso()
        {
        }

        /// <summary>
        /// Sets only the parent and the resource. Quantities, factors and totals keep their
        /// defaults, so they must be assigned separately.
        /// </summary>
        public ComponenteRecurso(IDesglosable unaComposicion, Recurso unRecurso)
        {
            EntidadPadre = unaComposicion;
            Recurso = unRecurso;
        }

        #endregion

        #region Propiedades
        public virtual IDesglosable EntidadPadre { get; set; }

        public virtual Recurso Recurso { get; set; }

        public virtual decimal CantidadRelativa { get; set; }

        [Reportable(false)]
        public virtual int Posicion { get; set; }

        public virtual bool DefineRendimiento { get; set; }

        public virtual decimal Cantidad { get; set; }

        public virtual decimal Total { get; set; }

        public virtual string NivelConfiabilidad { get; set; }

        public virtual decimal FactorRendimientoBase { get; set; }

        public virtual decimal FactorRendimiento1 { get; set; }

        public virtual decimal FactorRendimiento2 { get; set; }

        public virtual string FactorDescripcionRendimientoBase { get; set; }

        public virtual string FactorDescripcionRendimiento1 { get; set; }

        public virtual string FactorDescripcionRendimiento2 { get; set; }

        /// <summary>
        /// Expression-bodied with no setter, so it always yields the enum's default value, whatever
        /// the other properties hold.
        /// </summary>
        public virtual TipoDeUnidadDeProgramable TipoDeUnidad => default;

        /// <summary>
        /// Explicit interface implementation: it can be reached only through an
        /// IComponenteDeProgramable reference, and it always returns null there.
        /// </summary>
        string IComponenteDeProgramable.UnidadTiempo => null;

        public virtual decimal Rendimiento { get; set; }

        public virtual decimal UnoRendimiento { get; set; }

        public virtual decimal UEjecutoras { get; set; }

        public virtual decimal TotalRendimiento { get; set; }

        public virtual bool Fijar { get; set; }

        public virtual decimal Turnos { get; set; }

        public virtual string Familia { get; set; }

        public virtual string SubFamilia { get; set; }

        public virtual bool Indivisible { get; set; }

        public virtual decimal Peso { get; set; }

        public virtual string ClaveUsuario { get; set; }

        /// <summary>
        /// Overrides Entity's Clave as an auto-property, so the value has its own backing storage
        /// and the base accessors are not called.
        /// </summary>
        public override string Clave { get; set; }

        /// <summary>
        /// The setter is protected, so outside code cannot change the component type. Nothing in
        /// this class assigns it, so it keeps the enum default unless a subclass sets it.
        /// </summary>
        public virtual TipoDeComponenteDeProgramable TipoDeComponente { get; protected set; }

        /// <summary>
        /// Always null and read-only. The unit is available through UnidadMedida instead.
        /// </summary>
        public virtual string Unidad => null;

        /// <summary>
        /// Like Clave, an auto-property override with its own storage, separate from the base
        /// Entity implementation.
        /// </summary>
        public override string Descripcion { get; set; }

        public virtual string Comentarios { get; set; }

        public virtual DateTime Actualizacion { get; set; }

        public virtual string ClaveUnidad => null;

        public virtual Composicion Composicion { get; set; }

        public virtual TipoRecurso TipoRecurso { get; set; }

        /// <summary>
        /// Obtiene o establece el Tipo de subContrato que le corresponde al insumo
        /// </summary>
        public virtual TipoSubContrato TipoSubContrato { get; set; }

        /// <summary>
        /// Obtiene o establece la unidad de medida de la insumo
        /// </summary>
        public virtual UnidadMedida UnidadMedida { get; set; }

        /// <summary>
        /// Obtiene o establece el costo de planeación del componente recurso
        /// </summary>
        public virtual decimal CostoPlaneacion { get; set; }


        /// <summary>
        /// Read-only and always true for every instance. A subclass can change this only by
        /// overriding it.
        /// </summary>
        public virtual bool Administrable => true;

        public virtual bool CantidadEnBaseARendimiento { get; set; }

        #endregion

        #region Métodos

        public virtual void SetCantidad(decimal newCantidad)
        {
        }

        public virtual void SetRendimiento(decimal newRendimiento)
        {
        }

        public virtual void SetTotal(decimal newTotal)
        {
        }

        public virtual decimal CalcularTotal()
        {
            return default;
        }

        public virtual decimal TotalSalarioBase()
        {
            return default;
        }

        public virtual decimal TotalDestajoMaximo()
        {
            return default;
        }

        public virtual void RecalcularRecurso()
        {
        }

        public virtual void RecalcularTotal()
        {
        }

        public virtual void CalculaCantidad()
        {
        }

        private void ActualizaCostoPlaneacion()
        {
        }

        private void InicializarFactores()
        {
        }

        private void InicializaCultureInfo()
        {
        }

        private void SetCantidadRelativa()
        {
        }
        #endregion

    }
}
