/*
 * Models a contract as a payable entity. It records the project, contractor, dates, component
 * lists, advance and guarantee percentages and charge amounts, and combines them into a total and
 * a pending balance. Monto is inherited from EntidadPagable and shown under the display name
 * ImporteActual. It is the base that tax, freight and discount amounts adjust in TotalContrato,
 * and MontoPendiente then subtracts MontoPagado from that total. Both totals are recomputed on
 * each read, so the amounts must be set before reading them.
 */
using Jalrerex.Commons.Data;
using Jalrerex.Commons.Data.Atributos;
using JalreRex.Domain;
using JalreRex.Domain.Utils;
using Newtonsoft.Json;
using Opus.Control.Domain.Almacen;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.Requisiciones;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Opus.Control.Domain.Contratos
{
    public class Contrato : EntidadPagable, IDesglosable, IPurchaseOrder, IOdooObject
    {
        public Contrato()
        {
            InitContrato();
        }

        //#Recordar que ya se tiene el monto de la entidad pagable

        #region Propiedades

        public virtual CProyecto Proyecto { get; set; }
        public virtual IList<IComponente> Componentes { get; set; }

        [Reportable(false)]
        public virtual Composicion Composicion { get; set; }
        public virtual TipoContrato TipoContrato { get; set; }
        #region Fechas
        public virtual DateTime Fecha { get; set; }
        public virtual DateTime FechaInicio { get; set; }
        public virtual DateTime FechaFin { get; set; }
        public virtual DateTime FechaInicioOriginal { get; set; }
        public virtual DateTime FechaFinOriginal { get; set; }
        public virtual decimal Duracion { get; set; }
        #endregion

        #region Datos Contraro

        public virtual Contratistas.Contratista Contratista { get; set; }
        public virtual string NombreContratista { get; set; }
        /// <summary>
        /// Reads through the Contratista reference each time and yields an empty string, instead of
        /// throwing, when no contractor is attached.
        /// </summary>
        public virtual string RazonSocialContratista => Contratista == null ? "" : Contratista.RazonSocial;
        /// <summary>
        /// New instances start with this flag set to true, because the property initializer runs
        /// before the constructor body.
        /// </summary>
        public virtual bool SalidasAlmacen { get; set; } = true;

        #region Montos

        public virtual decimal ImporteContratado { get; set; }
        public virtual decimal ImporteAditivas { get; set; }
        public virtual decimal ImporteDeductivas { get; set; }

        /// <summary>
        /// Overrides the inherited amount under the display name ImporteActual; TotalContrato and
        /// MontoPendiente both build on this value.
        /// </summary>
        [DisplayName("ImporteActual")]
        public override decimal Monto { get; set; }
        #endregion
        #region Anticipo

        public virtual decimal PorcentajeAnticipo { get; set; }
        public virtual decimal PorcentajeAmortizacion { get; set; }

        /// <summary>
        /// Only this class or a subclass can assign this value; outside code can only read it.
        /// </summary>
        public virtual decimal MontoAnticipo { get; protected set; }

        public virtual int NumeroAnticipos { get; set; }

        #endregion
        #region Fondo de Garantía

        public virtual decimal PorcentajeFondoGarantia { get; set; }
        public virtual decimal MontoFondoGarantia { get; set; }


        #endregion
        #region Cargos
        
        /// <summary>
        /// Each charge keeps its percentage and its amount as separate settable values, and nothing
        /// shown derives one from the other. Only the amounts feed TotalContrato.
        /// </summary>
        public virtual decimal DescuentoPorcentaje { get; set; }
        public virtual decimal DescuentoMonto { get; set; }

        public virtual decimal ImpuestoPorcentaje { get; set; }
        public virtual decimal ImpuestoMonto { get; set; }
        
        public virtual decimal FletePorcentaje { get; set; }
        public virtual decimal FleteMonto { get; set; }
        
        #endregion
        
        /// <summary>
        /// Computed on every read: with Monto 1000, ImpuestoMonto 160, FleteMonto 50 and
        /// DescuentoMonto 100, the total is 1110.
        /// </summary>
        public virtual decimal TotalContrato => Monto + ImpuestoMonto + FleteMonto - DescuentoMonto;

        /// <summary>
        /// Measures the balance against the full total rather than Monto alone. A total of 1110
        /// with MontoPagado 400 leaves 710, and the result goes negative if payments exceed the
        /// total.
        /// </summary>
        public override decimal MontoPendiente => TotalContrato - MontoPagado;

        [Reportable(false)]
        public virtual bool TieneEstimaciones { get; set; } = true;

        [Reportable(false)]
        public virtual TipoRequisicionDelContrato TipoRequisicionDelContrato { get; set; }


        public virtual DateTime DiaRecepcionEstimaciones { get; set; }
        public virtual DateTime DiaRecepcionFacturas { set; get; }
        public virtual DateTime DiaPago { set; get; }

        public virtual EstatusAvanceContrato Estatus { get; set; }

        /// <summary>
        /// New contracts start with classification 1.
        /// </summary>
        public virtual int Clasificacion { get; set; } = 1;

        #endregion

        public virtual IList<ComponenteEstadoDeBodega> ComponentesBodega { get; set; }
        public virtual IList<ComponenteAnticipo> ComponentesAnticipo { get; set; }

        public virtual IList<ComponenteContrato> ComponentesInsumos { get; set; }

        
        #endregion
        #region Metodos

        private void InitContrato()
        {
        }

        private void CalculaCargosDescuentos()
        {
        }

        public virtual int IdOdoo { get; set; }

        #endregion
    }
}
