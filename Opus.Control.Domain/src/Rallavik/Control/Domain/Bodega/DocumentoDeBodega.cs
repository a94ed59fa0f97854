/*
 * Represents a warehouse document: its type, status, date and reference, the contractor, contract,
 * task and work order it relates to, two money amounts, comments, and the names of who keeps and
 * who authorizes it. Nearly every property is a plain virtual get/set pair. AlmacenistaEDO and
 * AutorizaEDO are the exception: their setters copy the account's Responsable into the string
 * properties Almacenista and Autoriza. Those strings are therefore snapshots that can also be set
 * directly, and whichever assignment comes last wins.
 */
using System;
using Rallavik.Control.Domain.Comunes;
using Rallavik.Control.Domain.Compras;
using Rallavik.Control.Domain.Contratistas;
using Rallavik.Control.Domain.Contratos;
using Rallavik.Control.Domain.EstructuraDeOrganizacion;
using Rallavik.Control.Domain.Inventarios;
using Rallavik.Control.Domain.Municipios;
using Rallavik.Control.Domain.OrdenesDeTrabajo;
using Rallavik.Control.Domain.PlanDeEjecucion;
using Rallavik.Control.Domain.Sistema;
using Rallavik.Control.Domain.Proveedores;

namespace Rallavik.Control.Domain.Bodega
{
    public class DocumentoDeBodega : EntidadDesglosable, IOdooObject
    {
        /// <summary>
        /// Assigns nothing, so Fecha starts as DateTime.MinValue, both amounts at 0, the flag false
        /// and the object references null.
        /// </summary>
        public DocumentoDeBodega()
        {

        }

        private TipoDeDocumentoBodega tipoDeDocumento;
        public virtual TipoDeDocumentoBodega TipoDeDocumento
        {
            get { return this.tipoDeDocumento; }
            set { this.tipoDeDocumento = value; }
        }

        private Contratista contratista;
        public virtual Contratista Contratista
        {
            get { return this.contratista; }
            set { this.contratista = value; }
        }

        private Contrato contrato;
        public virtual Contrato Contrato
        {
            get { return this.contrato; }
            set { this.contrato = value; }
        }


        private Tarea tarea;
        public virtual Tarea Tarea
        {
            get { return this.tarea; }
            set { this.tarea = value; }
        }

        private decimal monto;
        public virtual decimal Monto
        {
            get { return this.monto; }
            set { this.monto = value; }
        }

        /// <summary>
        /// Stored beside Monto; this class neither derives it from Monto nor compares the two.
        /// </summary>
        private decimal montoPrecioPlaneado;

        public virtual decimal MontoPrecioPlaneado
        {
            get { return this.montoPrecioPlaneado; }
            set { this.montoPrecioPlaneado = value; }
        }

        private string comentarios;
        public virtual string Comentarios
        {
            get { return this.comentarios; }
            set { this.comentarios = value; }
        }

        private string referencia;
        public virtual string Referencia
        {
            get { return this.referencia; }
            set { this.referencia = value; }
        }

        private DateTime fecha;
        public virtual DateTime Fecha
        {
            get { return this.fecha; }
            set { this.fecha = value; }
        }

        private OrdenDeTrabajo ordenDeTrabajo;
        public virtual OrdenDeTrabajo OrdenDeTrabajo
        {
            get { return this.ordenDeTrabajo; }
            set { this.ordenDeTrabajo = value; }
        }

        private EstatusDocumentoBodega estatusDocumentoBodega;
        public virtual EstatusDocumentoBodega EstatusDocumentoBodega
        {
            get { return this.estatusDocumentoBodega; }
            set { this.estatusDocumentoBodega = value; }
        }

        private CuentaEDO almacenistaEDO;
        public virtual CuentaEDO AlmacenistaEDO
        {
            get { return this.almacenistaEDO; }
            set
            {
                this.almacenistaEDO = value;
                // Copies only for a non-null account. Assigning null clears the account but leaves
                // the previous Almacenista text, so the two can then disagree.
                if (this.almacenistaEDO != null)
                {
                    // Reads Responsable once, at assignment; a later change on the account object
                    // does not update Almacenista.
                    Almacenista = this.almacenistaEDO.Responsable;
                }
            }
        }

        private CuentaEDO autorizaEDO;
        public virtual CuentaEDO AutorizaEDO
        {
            get { return this.autorizaEDO; }
            set
            {
                this.autorizaEDO = value;
                // Same rule as AlmacenistaEDO: null keeps the old Autoriza text, and a non-null
                // account overwrites any name set by hand.
                if (this.autorizaEDO != null)
                {
                    Autoriza = this.autorizaEDO.Responsable;
                }
            }
        }

        /// <summary>
        /// Set either directly or through AlmacenistaEDO; a name assigned here is replaced the next
        /// time a non-null account is set.
        /// </summary>
        private string almacenista;
        public virtual string Almacenista
        {
            get { return this.almacenista; }
            set { this.almacenista = value; }
        }

        /// <summary>
        /// Written by the AutorizaEDO setter as well as directly.
        /// </summary>
        private string autoriza;
        public virtual string Autoriza
        {
            get { return this.autoriza; }
            set { this.autoriza = value; }
        }

        private TipoDeReferenciaBodega tipoDeReferencia;
        public virtual TipoDeReferenciaBodega TipoDeReferencia
        {
            get { return this.tipoDeReferencia; }
            set { this.tipoDeReferencia = value; }
        }

        private bool importadoDeCompras;
        public virtual bool ImportadoDeCompras
        {
            get { return this.importadoDeCompras; }
            set { this.importadoDeCompras = value; }
        }

        /// <summary>
        /// Plain integer that stays 0 until assigned.
        /// </summary>
        private int idOdoo;
        public virtual int IdOdoo
        {
            get { return this.idOdoo; }
            set { this.idOdoo = value; }
        }
    }
}
