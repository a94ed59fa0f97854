using Jalrerex.Commons.Data.Atributos;
using JalreRex.Domain;
using Opus.Control.Domain;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.EstructuraDeOrganizacion;
using Opus.Control.Domain.OrdenesDeTrabajo;
using Opus.Control.Domain.PlanDeEjecucion;
using System;
using System.Linq;

namespace Opus.Control.Domain.Bodega
{
    /// <summary>
    /// Implementación sencilla de el documento de OdooObject
    /// </summary>
    public class DocumentoDeBodega : EntidadDesglosable, IOdooObject
    {
        #region Propiedades

        /// <summary>
        /// Indica el tipo de documento del que se trata.
        /// </summary>
        public virtual TipoDeDocumentoBodega TipoDeDocumento { get; set; }

        /// <summary>
        /// El contratista asociado al documento
        /// </summary>
        public virtual Contratista Contratista { get; set; }

        /// <summary>
        /// El contrato asociado a este documento.
        /// </summary>
        public virtual Contrato Contrato { get; set; }
        
        /// <summary>
        /// La tarea asociada a este documento.
        /// </summary>
        public virtual Tarea Tarea { get; set; }

        /// <summary>
        /// Indica el importe total del documento
        /// </summary>
        public virtual decimal Monto { get; set; }

        /// <summary>
        /// Monto planeado del documento
        /// </summary>
        public virtual decimal MontoPrecioPlaneado { get; set; }

        /// <summary>
        /// Comentarios agregados al documento
        /// </summary>
        public virtual string Comentarios { get; set; }

        /// <summary>
        /// Referencia externa del documento
        /// </summary>
        public virtual string Referencia { get; set; }

        /// <summary>
        /// Fecha en la que se realiza el documento
        /// </summary>
        public virtual DateTime Fecha { get; set; }

        /// <summary>
        /// Propiedad que indica la OT relacionada con este documento
        /// </summary>
        public virtual OrdenDeTrabajo OrdenDeTrabajo { get; set; }

        /// <summary>
        /// Propiedad que indica el estatus del documento
        /// </summary>
        public virtual EstatusDocumentoBodega EstatusDocumentoBodega { get; set; }

        /// <summary>
        /// Propiedad que indica la Cuenta EDO que registra el documento.
        /// </summary>
        public virtual CuentaEDO AlmacenistaEDO { get; set; }

        /// <summary>
        /// Propiedad que indica la Cuenta que autoriza el documento.
        /// </summary>
        public virtual CuentaEDO AutorizaEDO { get; set; }

        /// <summary>
        /// Propiedad que indica el almacenista registrador del documento.
        /// </summary>
        public virtual string Almacenista { get; set; }

        /// <summary>
        /// Propiedad que indica el almacenista que autorizo el documento.
        /// </summary>
        public virtual string Autoriza { get; set; }

        /// <summary>
        /// Propiedad que indica el tipo de referencia
        /// </summary>
        public virtual TipoDeReferenciaBodega TipoDeReferencia { get; set; }

        /// <summary>
        /// Propiedad que indica si el documento que se registra es generado desde compras
        /// </summary>
        public virtual bool ImportadoDeCompras { get; set; }

        /// <summary>
        /// Indica el identificador de Odoo que se relaciona con este documento.
        /// </summary>
        public virtual int IdOdoo { get; set; }

        #endregion

        /// <summary>
        /// Crea una nueva instancia de la clase DocumentoDeBodega
        /// </summary>
        public DocumentoDeBodega()
            : base()
        {
        }

        /// <summary>
        /// Mode of the document, kind of the warehouse state it serves and how it was created.
        /// </summary>
        public virtual ModoEstadoBodega Estatus { get; set; }

        public virtual TipoDeEstadoBodega Tipo { get; set; }

        public virtual ModoBodega Modo { get; set; }

        /// <summary>
        /// Recomputes the document amounts from its movements.
        /// </summary>
        public virtual void Actualizar()
        {
            var movimientos = Componentes.OfType<MovimientoDeBodega>().ToList();
            Monto = movimientos.Sum(m => m.ImporteTotal);
            MontoPrecioPlaneado = movimientos.Sum(m => m.Cantidad * m.PrecioPlaneacion);
        }
    }
}
