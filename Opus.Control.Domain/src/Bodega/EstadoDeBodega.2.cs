/*
 * Holds the warehouse state of one Recurso: planned and contracted quantities, stock, entries,
 * exits and requisitions, several unit prices, and amounts valued at six different price bases.
 * Almost every member is a plain settable property with no logic, so each value is whatever the
 * caller stores; the class computes nothing from them. The only logic is in the read-only
 * properties that copy data from the linked Recurso. Each of these returns an empty string or zero
 * when Recurso is null.
 */
using JalreRex.Domain;
using Newtonsoft.Json;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.IngresoDeMaterial;
using Opus.Control.Domain.Recursos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography;
using JalreRex.Commons.Utils;
using Jalrerex.Commons.Localization;
using Opus.Control.Domain.Comunes.Atributos;
using Jalrerex.Commons.Data.Atributos;

namespace Opus.Control.Domain.Bodega
{
    /// <summary>
    /// Every public member is virtual, so a subclass can override any property, including the
    /// computed ones.
    /// </summary>
    public class EstadoDeBodega : EntidadDesglosable
    {
        /// <summary>
        /// Leaves Recurso null, so Clave and the Recurso* text properties return an empty string
        /// and RecursoCostoBaseOferta returns 0 until Recurso is set.
        /// </summary>
        public EstadoDeBodega() { }

        /// <summary>
        /// Stores the given Recurso as is; passing null gives the same defaults as the
        /// parameterless constructor.
        /// </summary>
        public EstadoDeBodega(Recurso item)
        {
            this.Recurso = item;
        }

        /// <summary>
        /// Recurso al que hace referencia el estado.
        /// </summary>
        public virtual Recurso Recurso { get; set; }

        /// <summary>
        /// Clave del recurso al que hace referencia el estado.
        /// </summary>        
        public virtual string Clave
        {
            // Returns Recurso.Clave, or an empty string when there is no Recurso; the result is
            // always the same as RecursoClave.
            get
            {
                string item = "";
                if (this.Recurso != null) item = this.Recurso.Clave;
                return item;
            }
        }

        /// <summary>
        /// Precio especificado en la orden de compra que procede de las ofertas y requisiciones.
        /// </summary>        
        public virtual decimal PrecioUnitario { get; set; }

        /// <summary>
        /// Carga la distribución del material entresacado de las ordenes de compra.
        /// </summary>        
        [Reportable(false)]
        public virtual IDictionary<DateTime, decimal> DistribucionDiaria { get; set; }

        /// <summary>
        /// Informacion relacionada con el estado de bodega indispensable para ordenes de compra
        /// </summary>
        public virtual decimal CantidadTotalProgramada { get; set; }

        public virtual decimal CantidadTotalContratada { get; set; }

        public virtual decimal CantidadSegunPrograma { get; set; }

        public virtual decimal PrecioOferta { get; set; }

        public virtual decimal PrecioPlaneacion { get; set; }

        /// <summary>
        /// Información relacionada con Bodega para el manejo de los montos.
        /// </summary>
        public virtual decimal Existencia { get; set; }
        /// <summary>
        /// Existencia, Entradas and Salidas are set independently; nothing here keeps Existencia
        /// equal to Entradas minus Salidas.
        /// </summary>
        public virtual decimal Entradas { get; set; }
        public virtual decimal Salidas { get; set; }
        /// <summary>
        /// The DisplayName attribute gives this property the display name CantidadRequisitada for
        /// code that reads System.ComponentModel display names; its own name stays Requisitado.
        /// </summary>
        [DisplayName("CantidadRequisitada")]
        public virtual decimal Requisitado { get; set; }
        public virtual decimal PrecioPromedio { get; set; }
        public virtual decimal PrecioDeCompra { get; set; }
        public virtual TipoDeEstadoBodega TipoDeEstadoBodega { get; set; }
        /// <summary>
        /// A date that is never set keeps DateTime.MinValue, so a resource with no entries or exits
        /// shows that value rather than null.
        /// </summary>
        public virtual DateTime FechaUltimaEntrada { get; set; }
        public virtual DateTime FechaUltimaSalida { get; set; }
        public virtual decimal PrecioUltimaEntradaActual { get; set; }
        public virtual decimal PrecioUltimaEntradaPeriodo { get; set; }
        public virtual decimal PrecioPromedioActual { get; set; }
        public virtual decimal PrecioPromedioPeriodo { get; set; }

        /// <summary>
        /// Each of the three Importe groups repeats the same six price bases: offer, planned, last
        /// entry current, average current, last entry period and average period. Every value is
        /// stored, not derived from quantities and prices here.
        /// </summary>
        public virtual decimal ImportePorSalidasDeAlmacenPrecioOferta { get; set; }
        public virtual decimal ImportePorSalidasDeAlmacenPrecioPlaneado { get; set; }
        public virtual decimal ImportePorSalidasDeAlmacenUltimaEntradaActual { get; set; }
        public virtual decimal ImportePorSalidasDeAlmacenPrecioPromedioActual { get; set; }
        public virtual decimal ImportePorSalidasDeAlmacenPrecioUltimaEntradaPeriodo { get; set; }
        public virtual decimal ImportePorSalidasDeAlmacenPrecioPromedioPeriodo { get; set; }

        public virtual decimal ImporteTotalPrecioOferta{ get; set; }
        public virtual decimal ImporteTotalPrecioPlaneado { get; set; }
        public virtual decimal ImporteTotalPrecioUltimaEntradaActual { get; set; }
        public virtual decimal ImporteTotalPrecioPromedioActual { get; set; }
        public virtual decimal ImporteTotalPrecioUltimaEntradaPeriodo { get; set; }
        public virtual decimal ImporteTotalPrecioPromedioPeriodo { get; set; }

        public virtual decimal ImporteExistenciaPrecioOferta { get; set; }
        public virtual decimal ImporteExistenciaPrecioPlaneado { get; set; }
        public virtual decimal ImporteExistenciaPrecioUltimaEntradaActual { get; set; }
        public virtual decimal ImporteExistenciaPrecioPromedioActual { get; set; }
        public virtual decimal ImporteExistenciaPrecioUltimaEntradaPeriodo { get; set; }
        public virtual decimal ImporteExistenciaPrecioPromedioPeriodo { get; set; }

        /// <summary>
        /// Informacion del recurso.
        /// </summary>
        public virtual string RecursoClave
        {
            // Same logic as Clave; when there is no Recurso it returns an empty string rather than
            // null.
            get
            {
                string result = "";
                if (this.Recurso != null) result = this.Recurso.Clave;
                return result;
            }
        }

        public virtual string RecursoDescripcion
        {
            // Returns Recurso.Descripcion, or an empty string when there is no Recurso.
            get
            {
                string result = "";
                if (this.Recurso != null) result = this.Recurso.Descripcion;
                return result;
            }
        }

        public virtual string RecursoClaveUnidad
        {
            // Returns Recurso.ClaveUnidad, or an empty string when there is no Recurso.
            get
            {
                string result = "";
                if (this.Recurso != null) result = this.Recurso.ClaveUnidad;
                return result;
            }
        }

        public virtual decimal RecursoCostoBaseOferta
        {
            // With no Recurso this yields 0, so a missing resource reads as zero base offer cost
            // instead of throwing.
            get
            {
                decimal result = 0;
                if (this.Recurso != null) result = this.Recurso.CostoBaseOferta;
                return result;
            }
        }
    }
}
