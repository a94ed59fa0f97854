/*
 * Models a purchase request as a compound desglosable entity whose components are IComponente
 * items, with a type that decides which linked document identifies it. Documento returns the key
 * of the work order, payable entity or change order according to Tipo, and Clonar copies header
 * data from another request. The three document links are independent properties, and Documento
 * reads only the one that matches Tipo.
 */
using System;
using System.Collections.Generic;
using Opus.Control.Domain.OrdenesDeTrabajo;

namespace Opus.Control.Domain.SolicitudesDeCompra {
    public class SolicitudDeCompra : Opus.Control.Domain.Comunes.EntidadDesglosable, Control.Domain.Comunes.IOdooObject {
        #region Constructor

        public SolicitudDeCompra() : base() {
            // Every new request starts as Compuesto with an empty component list, so callers can
            // add components without a null check.
            Composicion = Opus.Control.Domain.Comunes.Composicion.Compuesto;
            componentes = new List<IComponente>();
        }
        #endregion Constructor

        #region Propiedades
        public virtual DateTime Fecha { get; set; }
        public virtual TipoDeSolicitudDeCompra Tipo { get; set; }
        public virtual Comunes.EntidadPagable EntidadPagable { get; set; }
        public virtual Control.Domain.OrdenesDeTrabajo.OrdenDeTrabajo OrdenDeTrabajo { get; set; }
        public virtual Control.Domain.Contratos.OrdenDeCambio OrdenDeCambio { get; set; }
        public virtual EstadoDeSolicitudDeCompra Estado { get; set; }
        public virtual string Observaciones { get; set; }
        public virtual bool ConsolidarFamilias { get; set; }
        public virtual string Familia { get; set; }
        public virtual string Documento {
            get {
                // Example: with Tipo Contrato the key of EntidadPagable is returned even if
                // OrdenDeTrabajo is also set; any other Tipo value, or a missing link for the
                // chosen type, yields an empty string.
                switch (Tipo) {
                    case TipoDeSolicitudDeCompra.OrdenDeTrabajo:
                        return OrdenDeTrabajo == null ? string.Empty : OrdenDeTrabajo.Clave;
                    case TipoDeSolicitudDeCompra.Contrato:
                        return EntidadPagable == null ? string.Empty : EntidadPagable.Clave;
                    case TipoDeSolicitudDeCompra.Aditivas:
                        return OrdenDeCambio == null ? string.Empty : OrdenDeCambio.Clave;
                    default:
                        return string.Empty;
                }
            }
        }
        public virtual PlanDeEjecucion.Tarea Partida { get; set; }
        public virtual string PartidaClave { get { return Partida == null ? string.Empty : Partida.Clave; } }

        public virtual EstructuraDeCostos.CuentaEDC CuentaEdc { get; set; }
        public virtual string CuentaEdcDescripcion { get { return CuentaEdc == null ? string.Empty : CuentaEdc.Descripcion; } }
        public virtual int IdOdoo { get; set; }
        #endregion Propiedades

        #region Métodos
        /// <summary>
        /// Copies header fields from origen by assignment and leaves the identifiers, IdOdoo and
        /// components of this request untouched. Familia is copied only when incliurFamilia is
        /// true; otherwise the current value stays.
        /// </summary>
        public virtual void Clonar(SolicitudDeCompra origen, bool incliurFamilia) {
            Clave = origen.Clave;
            Descripcion = origen.Descripcion;
            Fecha = origen.Fecha;
            Tipo = origen.Tipo;
            OrdenDeTrabajo = origen.OrdenDeTrabajo;
            EntidadPagable = origen.EntidadPagable ;
            OrdenDeCambio = origen.OrdenDeCambio;
            Estado = origen.Estado;
            ConsolidarFamilias = origen.ConsolidarFamilias;
            Composicion = origen.Composicion;
            Partida = origen.Partida ;
            Observaciones = origen.Observaciones;
            CuentaEdc = origen.CuentaEdc;
            if (incliurFamilia)
                Familia = origen.Familia;
        }
        #endregion Métodos
    }
}
