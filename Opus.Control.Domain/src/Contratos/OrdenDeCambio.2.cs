/*
 * Models a change order that is both a breakdown parent holding its own list of components and
 * itself a component under another parent. It records a date, an authorizer, a status, a
 * composition and separate additive and deductive totals. Those totals are stored as set, not
 * computed from the components.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratistas;
using Opus.Control.Domain.Notificaciones;
using Opus.Control.Domain.Planificacion;
using JalreRex.Domain;
using JalreRex.Commons.Enums;
using Opus.Control.Domain.Comunes.ClasesBase;
using Opus.Control.Domain.Informes;
using Opus.Control.Domain.PlanDeEjecucion;
using Formato = Opus.Control.Domain.Comunes.ClasesBase.Formato;

namespace Opus.Control.Domain.Contratos
{
    public class OrdenDeCambio : Entity, IDesglosable, IComponente, IOdooObject
    {
        public OrdenDeCambio()
        {
            // Starts with an empty list so components can be added right after construction
            // without a null check.
            Componentes = new List<IComponente>();
        }
        public virtual DateTime Fecha { get; set; }
        public virtual string Autorizante { get; set; }
        public virtual decimal ImporteAditivas { get; set; }
        public virtual decimal ImporteDeductivas { get; set; }
        public virtual EstatusOrdenDeCambio Estatus { get; set; }
        public virtual IList<IComponente> Componentes { get; set; }
        public virtual Composicion Composicion { get; set; }
        public virtual IDesglosable EntidadPadre { get; set; }
        /// <summary>
        /// Has no setter and nothing in this class assigns it.
        /// </summary>
        public virtual Contrato Contrato { get; }
        public virtual int IdOdoo { get; set; }
    }
} //Opus.Control.Domain.Contratos
