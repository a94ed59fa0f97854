/*
 * Represents one component of a breakdown as a persistable entity: its parent, the resource it
 * refers to, quantities, costs, unit and classification. The only value the class derives is
 * Total, which it recomputes as CostoPlaneacion × Cantidad whenever CostoPlaneacion is set. Every
 * other property is stored as given, and this class does not keep related pairs in step, such as
 * PadreId with Padre or ClaveUnidad with UnidadMedida.
 */
using System;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain.Recursos
{
    public class VistaComponenteRecurso : Entity, ICosto
    {
        #region Atributos

        /// <summary>
        /// Feeds Total, but only at the moment CostoPlaneacion is assigned; changing this value
        /// alone leaves Total stale.
        /// </summary>
        private decimal cantidad;
        private decimal cantidadRelativa;
        private decimal costoPlaneacion;
        private int padreId;
        /// <summary>
        /// Held alongside padreId; nothing here keeps the reference and the id consistent, so each
        /// must be set by whoever builds the object.
        /// </summary>
        private EntidadDesglosable padre;
        private int recursoId;
        private decimal costoBase;
        private decimal precioOferta;
        private DateTime actualizacion;
        private string familia;
        private string subFamilia;
        private bool indivisible;
        private UnidadMedida unidadMedida;
        private bool esPorcentaje;
        private Composicion composicion;
        private TipoRecurso tipoRecurso;
        private TipoSubContrato tipoSubContrato;
        private string claveUnica;
        private bool defineRendimiento;
        /// <summary>
        /// A separate text key from unidadMedida.Clave; assigning one does not update the other.
        /// </summary>
        private string claveUnidad;
        private int posicion;
        /// <summary>
        /// Can be written directly through its own setter, and that value holds until the next
        /// CostoPlaneacion assignment overwrites it.
        /// </summary>
        private decimal total;
        private decimal rendimiento;
        private decimal uEjecutoras;
        private bool administrable;

        #endregion Atributos

        #region Propiedades

        public virtual int PadreId
        {
            get { return padreId; }
            set { padreId = value; }
        }

        public virtual EntidadDesglosable Padre
        {
            get { return padre; }
            set { padre = value; }
        }

        public virtual int RecursoId
        {
            get { return recursoId; }
            set { recursoId = value; }
        }

        public virtual decimal CostoBaseOferta
        {
            get { return costoBase; }
            set { costoBase = value; }
        }

        public virtual decimal PrecioOferta
        {
            get { return precioOferta; }
            set { precioOferta = value; }
        }

        public virtual DateTime Actualizacion
        {
            get { return actualizacion; }
            set { actualizacion = value; }
        }

        public virtual string Familia
        {
            get { return familia; }
            set { familia = value; }
        }

        public virtual string SubFamilia
        {
            get { return subFamilia; }
            set { subFamilia = value; }
        }

        public virtual bool Indivisible
        {
            get { return indivisible; }
            set { indivisible = value; }
        }

        public virtual UnidadMedida UnidadMedida
        {
            get { return unidadMedida; }
            set { unidadMedida = value; }
        }

        public virtual bool EsPorcentaje
        {
            get { return esPorcentaje; }
            set { esPorcentaje = value; }
        }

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

        public virtual TipoSubContrato TipoSubContrato
        {
            get { return tipoSubContrato; }
            set { tipoSubContrato = value; }
        }

        public virtual string ClaveUnica
        {
            get { return claveUnica; }
            set { claveUnica = value; }
        }

        public virtual bool DefineRendimiento
        {
            get { return defineRendimiento; }
            set { defineRendimiento = value; }
        }

        public virtual string ClaveUnidad
        {
            get { return claveUnidad; }
            set { claveUnidad = value; }
        }

        public virtual int Posicion
        {
            get { return posicion; }
            set { posicion = value; }
        }

        /// <summary>
        /// Set the quantity before CostoPlaneacion. For example, with Cantidad 2.5 followed by
        /// CostoPlaneacion 40, Total becomes 100, but changing Cantidad to 3 afterward leaves Total
        /// at 100.
        /// </summary>
        public virtual decimal Cantidad
        {
            get { return cantidad; }
            set { cantidad = value; }
        }

        public virtual decimal CostoPlaneacion
        {
            get { return costoPlaneacion; }
            // Stores the cost first and then recalculates, so CalcularTotal reads the new value.
            set
            {
                costoPlaneacion = value;
                CalcularTotal();
            }
        }

        public virtual decimal Total
        {
            get { return total; }
            set { total = value; }
        }

        public virtual decimal CantidadRelativa
        {
            get { return cantidadRelativa; }
            set { cantidadRelativa = value; }
        }

        public virtual decimal Rendimiento
        {
            get { return rendimiento; }
            set { rendimiento = value; }
        }

        public virtual decimal UEjecutoras
        {
            get { return uEjecutoras; }
            set { uEjecutoras = value; }
        }

        /// <summary>
        /// Index of the contract the component belongs to in a multi-contract budget.
        /// </summary>
        public virtual int IndiceContrato { get; set; }

        public virtual bool Administrable
        {
            get { return administrable; }
            set { administrable = value; }
        }

        #endregion Propiedades

        /// <summary>
        /// Multiplies the current cost by the current quantity in decimal arithmetic. A quantity of
        /// 0 gives a Total of 0.
        /// </summary>
        private void CalcularTotal()
        {
            Total = this.CostoPlaneacion * this.Cantidad;
        }
    }
}
