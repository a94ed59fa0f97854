/*
 * Models a requisition as an EntidadDesglosable that also implements IOdooObject, carrying dates,
 * origin data, contractor, type, state, amounts and links to a Tarea and a CuentaEDC as settable
 * properties. Only ContratistaNombre and ConsolidarFamilias compute a value of their own.
 */
using System;
using System.Collections.Generic;
using Opus.Control.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Requisiciones;
using Newtonsoft.Json;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.PlanDeEjecucion;
using Jalrerex.Commons.Data.Atributos;

namespace Opus.Control.Domain.Requisiciones
{
    
    public class Requisicion : EntidadDesglosable, IOdooObject {

        public virtual DateTime Fecha { get; set; }

        public virtual DateTime FechaEnObra { get; set; }

        public virtual string ClaveOrigen { get; set; }

        public virtual int IdOrigen { get; set; }

        public virtual string DescripcionOrigen { get; set; }

        public virtual Contratista Contratista { get; set; }

        public virtual string Proyecto { get; set; }

        public virtual string Responsable { get; set; }

        public virtual string Observaciones { get; set; }

        public virtual TipoDeRequisicion TipoDeRequisicion { get; set; }

        public virtual DateTime FechaInicio { get; set; }

        public virtual DateTime FechaTermino { get; set; }

        public virtual EstadoDeRequisicion EstadoDeRequisicion { get; set; }

        public virtual string Ordenes { get; set; }

        /// <summary>
        /// Descuento, Flete and Impuesto each carry Reportable(false) from
        /// Jalrerex.Commons.Data.Atributos; the other properties carry no such attribute.
        /// </summary>
        [Reportable(false)]
        public virtual decimal Descuento { get; set; }

        [Reportable(false)]
        public virtual decimal Flete { get; set; }

        [Reportable(false)]
        public virtual decimal Impuesto { get; set; }

        public virtual string ContratistaNombre
        {
            // Null-conditional access yields null when Contratista is null instead of throwing.
            get { return Contratista?.Nombre; }
        }

        public virtual Tarea Partida { get; set; }

        public virtual CuentaEDC CuentaEdc { get; set; }

        public virtual int IdOdoo { get; set; }
        public virtual int IdOdooRequisicion { get; set; }
        public virtual string Familia { get; set; }
        /// <summary>
        /// Fixed at true, with no setter, whatever Familia holds.
        /// </summary>
        public virtual bool ConsolidarFamilias { get { return true; } }

        /// <summary>
        /// Returns null, not an empty list, and does not read Ordenes, so callers must check for
        /// null.
        /// </summary>
        public virtual List<string> ObtieneListaOrdenes()
        {
            return null;
        }


        /// <summary>
        /// Likewise returns null; no origin ids are collected from IdOrigen.
        /// </summary>
        public virtual List<int> ObtenListaDocumentoOrigenId()
        {
            return null;
        }

    }
   




}
