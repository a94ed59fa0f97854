/*
 * Base of every explosion line: a resource, its quantities, and the costs and amounts derived from
 * them. The line holds a DatosExplosionBase, either a percentage calculator or an ordinary one,
 * chosen when a resource is first set, and forwards quantity, cost and amount reads to it. Around
 * that it exposes the resource's report fields, the line's share of its budget, its weight, and
 * its amounts split into labour, materials and equipment. It also keeps totals that stay the
 * line's own until a summed value is stored. AcumulaCantidades merges lines of the same resource.
 */
using System;
using System.Collections.Generic;
using Jalrerex.Commons.Data.Atributos;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
namespace Opus.BusinessDomain.ExplosionDeInsumos
{
    public abstract class DetalleExplosionBase
    {
        /// <summary>
        /// Each subclass decides whether the budget can be read or set.
        /// </summary>
        public abstract IPresupuestoExplosionableBase Presupuesto { get; set; }
        #region Atributos
        private IRecursoExplosionable recursoExplosionable;
        #endregion




        #region Constructors
        protected DetalleExplosionBase()
        {
        }
        #endregion Constructors

        #region Propiedades
        public int Oid { get; set; }
        [Reportable(false)]
        public int LegacyOid { get; set; }

        /// <summary>
        /// The calculator is built only once, on the first non-null resource, using DecInfo, so
        /// DecInfo must be set first. A later resource keeps the existing calculator, and for
        /// ordinary resources that calculator still reads the first resource's costs.
        /// </summary>
        [Reportable(false)]
        public IRecursoExplosionable RecursoExplosionable
        {
            get { return recursoExplosionable; }
            set
            {
                recursoExplosionable = value;
                if(RecursoExplosionable == null)
                    return;
                if (DatosExplosion != null)
                    return;
                if (RecursoExplosionable.EsPorcentaje)
                {
                    DatosExplosion = new DatosExplosionPorcentaje(DecInfo);
                }
                else
                    DatosExplosion = new DatosExplosionRecurso(RecursoExplosionable, DecInfo);
            }
        }

        /// <summary>
        /// Null when the resource is an IRecursoExplosionable other than a Recurso; Clave and
        /// Descripcion then return null too.
        /// </summary>
        public Recurso Recurso
        {
            get { return RecursoExplosionable as Recurso; }
        }

        [Reportable(false)]
        protected DatosExplosionBase DatosExplosion { get; set; }

        [Reportable(false)]
        public CalculosDecimalesInfo DecInfo { get; set; }

        /// <summary>
        /// Throws if no resource is set.
        /// </summary>
        [Reportable(false)]
        public bool EsPorcentaje
        {
            get { return RecursoExplosionable.EsPorcentaje; }
        }


        [Reportable(false)]
        public string Clave
        {
            get { if (Recurso == null) return null; return Recurso.Clave; }
        }

        [Reportable(false)]
        public string Descripcion
        {
            get { if (Recurso == null) return null; return Recurso.Descripcion; }
        }

        public RecursoMaterial RecursoMaterial { get { return Recurso as RecursoMaterial; } }

        public RecursoEquipo RecursoEquipo { get { return Recurso as RecursoEquipo; } }

        public RecursoManoDeObra RecursoManoDeObra { get { return Recurso as RecursoManoDeObra; } }

        public CostoHorario RecursoCostoHorario { get { return Recurso as CostoHorario; } }
        /// <summary>
        /// Material data take priority over hourly-cost data. Marca and Pais follow the same order,
        /// and Proveedor comes only from materials.
        /// </summary>
        public string Origen
        {
            get
            {
                if (RecursoMaterial != null)
                    return RecursoMaterial.Origen.ToString();
                if (RecursoCostoHorario != null)
                    return RecursoCostoHorario.Origen.ToString();
                return null;
            }
        }

        public string Marca
        {
            get
            {
                if (RecursoMaterial != null)
                    return RecursoMaterial.Marca;
                if (RecursoCostoHorario != null)
                    return RecursoCostoHorario.Marca;
                return null;
            }
        }

        public string Proveedor
        {
            get
            {
                if (RecursoMaterial != null)
                    return RecursoMaterial.Proveedor;
                return null;
            }
        }

        public string Pais
        {
            get
            {
                if (RecursoMaterial != null)
                    return RecursoMaterial.Pais;
                if (RecursoCostoHorario != null)
                    return RecursoCostoHorario.Pais;
                return null;
            }
        }

        /// <summary>
        /// These forward to the calculator and throw until a resource has been set.
        /// </summary>
        public decimal Cantidad { get { return DatosExplosion.Cantidad; } set { DatosExplosion.Cantidad = value; } }
        public decimal CantidadSinRendimiento { get { return DatosExplosion.CantidadSinRendimiento; } set { DatosExplosion.CantidadSinRendimiento = value; } }
        public decimal CostoUnitario { get { return DatosExplosion.CostoUnitario; } }
        public decimal CostoUnitarioMn { get { return DatosExplosion.CostoUnitarioMn; } }
        public decimal CostoUnitarioMe { get { return DatosExplosion.CostoUnitarioMe; } }
        public decimal Importe { get { return DatosExplosion.Importe; } }
        public decimal ImporteMn { get { return DatosExplosion.ImporteMn; } }
        public decimal ImporteMe { get { return DatosExplosion.ImporteMe; } }
        public decimal ImporteSinRendimiento { get { return DatosExplosion.ImporteSinRendimiento; } }

        /// <summary>
        /// The line's share of the budget's explosion total, unrounded; no budget or a zero total
        /// gives 0. Example: an amount of 250 in a 1000 total gives 0.25.
        /// </summary>
        public virtual decimal Porcentaje
        {
            get
            {
                if (this.Presupuesto != null && Presupuesto.ImporteExplosion != 0.0m)
                {
                    return this.Importe / this.Presupuesto.ImporteExplosion;
                }
                return 0.0m;
            }
        }

        /// <summary>
        /// Quantity times the resource's unit weight, rounded to DecInfo.CantidadesEnMatrices
        /// decimals; 0 when there is no Recurso.
        /// </summary>
        public decimal PesoTotal
        { 
            get
            {
                if (Recurso == null)
                    return 0.0m;
                return Math.Round(Cantidad*Recurso.Peso,(int)DecInfo.CantidadesEnMatrices,MidpointRounding.AwayFromZero);
            }
        }

        [Reportable(false)]
        public bool UsadoEnAjuste { get; set; }

        /// <summary>
        /// Este dato es para cuando se esta trabajando con el presupuesto aforado.
        /// Se usa para pandear la cantidad del aforo contra el costo unitario original
        /// del recurso y ver las diferencias
        /// </summary>
        [Reportable(false)]
        public decimal CantidadOriginal { get;set; }


        /// <summary>
        /// Rounded to DecInfo.Costos decimals away from zero, using the current rounded unit cost.
        /// </summary>
        [Reportable(false)]
        public decimal ImporteOriginal
        { 
            get
            {
                return Math.Round(CantidadOriginal*CostoUnitario,(int)DecInfo.Costos,MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// The base lines of a percentage resource; null for an ordinary one.
        /// </summary>
        [Reportable(false)]
        public List<DetalleExplosionRecurso> DetallesExplosionables
        {
            get { return DatosExplosion.DetallesExplosionables; }
        }

        public virtual string CsvDondeSeUsa { get; set; }


        #endregion Propiedades
    
        #region Explosión por presupuesto
        /// <summary>
        /// Null until a summed value is stored; while null, the getters below fall back to the
        /// line's own figures.
        /// </summary>
        private decimal? montoMO;
        private decimal? montoPU;
        private decimal? montoEQ;
        private decimal? volUntTsStd;
        private Monto importeMTsCal;
        private Monto importeUCal;
        private List<DetalleExplosionRecurso> recursosExplotados;

        /// <summary>
        /// The resource (input) of the line; setting it sets the line's resource.
        /// </summary>
        [Reportable(false)]
        public Recurso InsumoRef
        {
            get { return Recurso; }
            set { RecursoExplosionable = value; }
        }

        [Reportable(false)]
        public Recurso Insumo
        {
            get { return InsumoRef; }
        }

        /// <summary>
        /// The line's amount when its resource is labour (MO), equipment or tools (EQ), or any
        /// other kind (PU), until a summed amount is set.
        /// </summary>
        [Reportable(false)]
        public decimal MontoMO
        {
            // Example: a labour line with Importe 500 reads MontoMO 500, MontoPU 0 and MontoEQ 0
            // until one is set.
            get { return montoMO ?? (TipoDeMonto == 0 ? Importe : 0.0m); }
            set { montoMO = value; }
        }

        [Reportable(false)]
        public decimal MontoPU
        {
            get { return montoPU ?? (TipoDeMonto == 1 ? Importe : 0.0m); }
            set { montoPU = value; }
        }

        [Reportable(false)]
        public decimal MontoEQ
        {
            get { return montoEQ ?? (TipoDeMonto == 2 ? Importe : 0.0m); }
            set { montoEQ = value; }
        }

        /// <summary>
        /// 0 for labour, 2 for equipment, hourly-cost equipment and tools, and 1 for every other
        /// kind; throws when there is no resource.
        /// </summary>
        private int TipoDeMonto
        {
            get
            {
                switch (RecursoExplosionable.TipoDeNaturaleza)
                {
                    case TipoDeRecurso.ManoDeObra:
                    case TipoDeRecurso.ManoDeObraPorcentaje:
                        return 0;
                    case TipoDeRecurso.Equipo:
                    case TipoDeRecurso.EquipoCostoHorario:
                    case TipoDeRecurso.Herramienta:
                        return 2;
                    default:
                        return 1;
                }
            }
        }

        /// <summary>
        /// Quantity of the line's resource, until another is set.
        /// </summary>
        [Reportable(false)]
        public decimal VolUntTsStd
        {
            get { return volUntTsStd ?? Cantidad; }
            set { volUntTsStd = value; }
        }

        /// <summary>
        /// The calculated amount in foreign currency (MTs) and in the base currency (U), the
        /// line's own until summed amounts are set.
        /// </summary>
        [Reportable(false)]
        public Monto ImporteMTsCal
        {
            // Without a stored value, every read builds a new Monto from the current foreign
            // amount.
            get { return importeMTsCal ?? new Monto(ImporteMe); }
            set { importeMTsCal = value; }
        }

        [Reportable(false)]
        public Monto ImporteUCal
        {
            get { return importeUCal ?? new Monto(Importe); }
            set { importeUCal = value; }
        }

        /// <summary>
        /// Adds another line of the same resource to this one. A percentage line sums the base
        /// amounts it applies to (each base scaled by the other line's quantity) at quantity 1.
        /// </summary>
        public void AcumulaCantidades(DetalleExplosionBase otro)
        {
            // Both lines must be percentage lines, since the other line's base lines are read and
            // those are null for ordinary ones. Example: a base line of quantity 2 inside a line
            // of quantity 3 is added here with quantity 6.
            if (EsPorcentaje)
            {
                foreach (DetalleExplosionRecurso baseDelPorcentaje in otro.DetallesExplosionables)
                {
                    // DecInfo is set before the resource in the initializer, so the new line's
                    // calculator is built with it.
                    var sumada = new DetalleExplosionRecurso
                    {
                        DecInfo = baseDelPorcentaje.DecInfo,
                        RecursoExplosionable = baseDelPorcentaje.RecursoExplosionable,
                        RecursoPadre = baseDelPorcentaje.RecursoPadre
                    };
                    sumada.Cantidad = baseDelPorcentaje.Cantidad * otro.Cantidad;
                    DetallesExplosionables.Add(sumada);
                }
                // The added base lines already carry the quantities, so the summed line counts
                // once.
                Cantidad = 1.0m;
                CantidadOriginal = 1.0m;
                return;
            }
            // Ordinary lines simply add their quantities.
            Cantidad += otro.Cantidad;
            CantidadOriginal += otro.CantidadOriginal;
        }

        /// <summary>
        /// The resources the line was exploded into.
        /// </summary>
        [Reportable(false)]
        public List<DetalleExplosionRecurso> RecursosExplotados
        {
            // Created on first read; setting null makes the next read start a new empty list.
            get { return recursosExplotados ?? (recursosExplotados = new List<DetalleExplosionRecurso>()); }
            set { recursosExplotados = value; }
        }
        #endregion
}
}
