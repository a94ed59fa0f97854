using System;
using System.Collections.Generic;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.EstructuraDeCostos;
using Jalrerex.Commons.Data.Atributos;
using Opus.Control.Domain.Recursos;
using System.Linq.Expressions;
using Opus.Control.Domain.Contratistas;

namespace Opus.Control.Domain.Requisiciones
{
    /// <summary>
    /// Almacena la unión entre un componente y un recurso
    /// </summary>
    public class ComponenteRequisicion : Entity, IComponente, IOdooObject
    {
        #region Propiedades
        /// <summary>
        /// Recurso relacionado con este componente
        /// </summary>
        public virtual Recurso Recurso { get; set; }

        /// <summary>
        /// Clave del Recurso relacionado con este componente
        /// </summary>
        public virtual string Clave
        {
            get
            {
                // Without a linked resource the key is an empty string rather than null, so
                // callers can display or compare it without a null check.
                if (Recurso == null) return string.Empty;
                return Recurso.Clave;
            }
        }

        /// <summary>
        /// Nombre del recurso relacionado con este componente
        /// </summary>
        public virtual string Descripcion
        {
            get
            {
                if (Recurso == null) return string.Empty;
                return Recurso.Descripcion;
            }
        }

        /// <summary>
        /// Nombre de la unidad del recurso relacionado con este componente
        /// </summary>
        public virtual string Unidad
        {
            get
            {
                if (Recurso == null) return string.Empty;
                return Recurso.ClaveUnidad;
            }
        }

        /// <summary>
        /// Cantidad del recurso a utilizar o transferir
        /// </summary>
        public virtual decimal CantidadRequisitada { get; set; }

        /// <summary>
        /// Cantidad existente en la Bodega
        /// </summary>
        public virtual decimal Existencia { get; set; }

        /// <summary>
        /// Cantidad planeada de comprar 
        /// </summary>
        public virtual decimal CantidadPlaneada { get; set; }

        /// <summary>
        /// Cantidad Requisitada Aceptada Anterior
        /// </summary>
        public virtual decimal CantidadRequisitadaAcumuladaAnterior { get; set; }

        /// <summary>
        /// Cantidad Requisitada total sumando la aceptada anterior y la actual
        /// </summary>
        public virtual decimal CantidadRequisitadaTotalActual
        {
            // The current request is not included in CantidadPorRequisitar, which only subtracts
            // the previous accepted amount. Example: previous 30 plus current 20 gives a total of
            // 50.
            get { return this.CantidadRequisitada + this.CantidadRequisitadaAcumuladaAnterior;  }
        }

        /// <summary>
        /// Costo Unitario Planificado del Recurso
        /// </summary>
        public virtual decimal CostoPlaneado
        {
            get
            {
                // With no resource the planned cost falls back to 0, so totals computed from it
                // count the line as costless instead of failing.
                if (Recurso == null) return 0;
                return Recurso.CostoPlaneacion; 
            }
        }

        /// <summary>
        /// Costo de Ofertado del Recurso
        /// </summary>
        public virtual decimal CostoOferta
        {
            get
            {
                // Same fallback as CostoPlaneado: a line without a resource contributes an offer
                // cost of 0.
                if (Recurso == null) return 0;
                return Recurso.CostoRealOferta;
            }
        }

        /// <summary>
        /// Cantidad Tope
        /// </summary>
        public virtual decimal CantidadTope { get; set; }

        /// <summary>
        /// Cantidad Por requisitar.
        /// </summary>
        public virtual decimal CantidadPorRequisitar 
        {
            get
            {
                // Clamped at zero: once the previously accepted quantity reaches or passes the
                // cap, nothing remains. Example: cap 100, previous 30 gives 70; cap 100, previous
                // 120 gives 0 rather than -20.
                return CantidadTope > CantidadRequisitadaAcumuladaAnterior ? CantidadTope - CantidadRequisitadaAcumuladaAnterior : 0 ;
            }
        }

        /// <summary>
        /// Objeto que encapsula a la entidad padre de la que se derivó esta entidad
        /// </summary>
        public virtual IDesglosable EntidadPadre { get; set; }

        /// <summary>
        /// Identificador de la entidad padre
        /// </summary>
        public virtual int PadreId
        {
            // Throws NullReferenceException when EntidadPadre is not set, because no null check is
            // made here, unlike the resource-based properties.
            get { return this.EntidadPadre.Id; }
        }
        /// <summary>
        /// Identificador del objeto en el entorno Odoo
        /// </summary>
        public virtual int IdOdoo { get; set; }
        /// <summary>
        /// Identificador del objeto Requisicion en el entorno Odoo
        /// </summary>
        public virtual int IdOdooRequisicion { get; set; }


        #endregion

        #region Constructores
        /// <summary>
        /// Constructor 
        /// </summary>
        public ComponenteRequisicion() : base() { }
        #endregion
    }

    /// <summary>
    /// Cabecera del documento para transferir recursos del Contratista hacia la Constructora
    /// </summary>
    public class Requisicion : EntidadDesglosable, IOdooObject
    {
        #region Propiedades

        /// <summary>
        /// Fecha que registra al documento
        /// </summary>
        public virtual DateTime Fecha { get; set; }

        /// <summary>
        /// Fecha de los recursos en el inventario de la bodega
        /// </summary>
        public virtual DateTime FechaEnObra { get; set; }

        /// <summary>
        /// Información del documento de origen
        /// </summary>
        public virtual string ClaveOrigen { get; set; }

        /// <summary>
        /// identificador del documento de origen
        /// </summary>
        public virtual int IdOrigen { get; set; }

        /// <summary>
        /// Descripción del documento de origen
        /// </summary>
        public virtual string DescripcionOrigen { get; set; }

        /// <summary>
        /// Contratista a quien se le envía la requisición
        /// </summary>
        public virtual Contratista Contratista { get; set; }

        /// <summary>
        /// Información del Proyecto
        /// </summary>
        public virtual string Proyecto { get; set; }

        /// <summary>
        /// Nombre Del Responsable de la Requisición
        /// </summary>
        public virtual string Responsable { get; set; }

        /// <summary>
        /// Observaciones de la requisición
        /// </summary>
        public virtual string Observaciones { get; set; }

        /// <summary>
        /// Tipo de la requisición: Directa / Planeada
        /// </summary>
        public virtual TipoDeRequisicion TipoDeRequisicion { get; set; }

        /// <summary>
        /// Fecha de Inicio durante el periodo. 
        /// </summary>
        public virtual DateTime FechaInicio { get; set; }

        /// <summary>
        /// Fecha de Término durante el periodo.
        /// </summary>
        public virtual DateTime FechaTermino { get; set; }

        /// <summary>
        /// EStado de la Requisición
        /// </summary>
        public virtual EstadoDeRequisicion EstadoDeRequisicion { get; set; }

        /// <summary>
        /// Lista de ordenes que contiene una requisición. (Para los estados)
        /// </summary>
        public virtual string Ordenes { get; set; }

        /// <summary>
        /// Obtiene el lista de las órdenes.
        /// </summary>
        /// <returns>Listas de strings</returns>
        public virtual List<string> ObtieneListaOrdenes()
        {
            List<string> ordenes = new List<string>();
            if (this.Ordenes != null)
            {
                // Each entry is trimmed but empty entries are kept, so "A, B," yields "A", "B" and
                // "". A null Ordenes returns an empty list instead of throwing.
                foreach (string s in this.Ordenes.Split(','))
                {
                    ordenes.Add(s.Trim());
                }
            }
            return ordenes;
        }



        /// <summary>
        /// Contratista
        /// </summary>
        public virtual string ContratistaNombre
        {
            get
            {
                // An empty string is returned when no contractor is linked, so displays and
                // reports do not need a null check.
                if (Contratista == null) return string.Empty;
                return Contratista.RazonSocial;
            }
        }

        /// <summary>
        /// Descuento de la requisición
        /// </summary>
        [Reportable(false)]
        public virtual decimal Descuento { get; set; }

        /// <summary>
        /// Fleter de la requisición
        /// </summary>
        [Reportable(false)]
        public virtual decimal Flete { get; set; }

        /// <summary>
        /// Impuestos de la requisición
        /// </summary>
        [Reportable(false)]
        public virtual decimal Impuesto { get; set; }

        /// <summary>
        /// Partida relacionada con este documento
        /// </summary>
        public virtual Tarea Partida { get; set; }        

        /// <summary>
        /// Cuente EDC relacionada con este documento
        /// </summary>
        public virtual CuentaEDC CuentaEdc { get; set; }        

        /// <summary>
        /// Identificador del objeto en el entorno Odoo
        /// </summary>
        public virtual int IdOdoo { get; set; }

        /// <summary>
        /// Identificador del objeto en el entorno Odoo
        /// </summary>
        public virtual int IdOdooRequisicion { get; set; }

        public virtual List<int> ObtenListaDocumentoOrigenId()
        {
            // ClaveOrigen is split on ';', while Ordenes is split on ','. A null ClaveOrigen
            // throws here, because it is not guarded the way Ordenes is.
            var documentos = this.ClaveOrigen.Split(";".ToCharArray());
            List<int> ids = new List<int>();
            foreach (var d in documentos)
            {
                int id;
                // Entries that do not parse as integers, including empty pieces from doubled or
                // trailing separators, are skipped silently. Example: "12;abc;;7" yields [12, 7].
                if (int.TryParse(d,out id))
                {
                    ids.Add(id);
                }
            }
            return ids;
        }

        public virtual string Familia { get; set; }

        /// <summary>
        /// Consolidation is driven only by whether Familia has text. Any non-empty value, including
        /// whitespace, turns it on.
        /// </summary>
        public virtual bool ConsolidarFamilias => !string.IsNullOrEmpty(Familia);

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public Requisicion() : base() 
        {
            // The header is always marked as compound, so its lines live in the componentes list
            // created on the next line. That list starts empty rather than null, so adding to it
            // needs no extra check.
            this.Composicion = Comunes.Composicion.Compuesto;
            this.componentes = new List<IComponente>();
            // Partida and CuentaEdc start as new empty instances rather than null. Code that
            // checks these for null will therefore never see null on a freshly constructed
            // requisition.
            this.Partida = new Tarea();
            this.CuentaEdc = new CuentaEDC();
        }
        #endregion

    }
}
