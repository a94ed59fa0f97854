/*
 * Represents a project entity with its name, author, dates, amount, location, calculation and
 * labour settings, recalculation flags, logo fields, currency and integration settings, built on
 * JalreRex.Domain.Entity. No member keeps state: each getter returns a fixed value and each setter
 * discards what it receives. References and strings read null, DateTime and decimal members read
 * their type default, every bool reads true, and ActualizacionNecesaria reads zero. Because
 * nothing is stored, no call order matters, and assigning then reading gives back the fixed value.
 * Every member is virtual, so a derived type can override it.
 */
using Jalrerex.Commons.Data.Atributos;
using Newtonsoft.Json;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.PlanDeEjecucion;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Opus.Control.Domain.Proyecto
{
	public class CProyecto : JalreRex.Domain.Entity
	{
        /// <summary>
        /// The constructor sets nothing and does not call Create.
        /// </summary>
        public CProyecto()
        {
        }
     
        [Reportable(false)]
        public virtual string DocCadOriginal
        {
        	// Reads null even right after a set; for example, assigning any text and reading it
        	// back still gives null.
        	get { return null; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual string DocCad
        {
        	get { return null; }
        	set { }
        }
        
        public virtual string Nombre
        {
        	get { return null; }
        	set { }
        }
        
        public virtual string Autor
        {
        	get { return null; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual DateTime Creacion 
        {
        	// default(DateTime) is DateTime.MinValue, so the creation moment reads as that minimum
        	// whatever was assigned.
        	get { return default(DateTime); }
        	set { }
        }
        
        /// <summary>
        /// Reads null, so any access through Ubicacion needs a null check first.
        /// </summary>
        public virtual Opus.Control.Domain.Comunes.Direccion Ubicacion
        {
        	get { return null; }
        	set { }
        }
        
        public virtual decimal Importe
        {
        	// Always reads 0m; assigning 1500m and reading back still gives 0m.
        	get { return default(decimal); }
        	set { }
        }
        
        /// <summary>
        /// Reads null, matching ObtenerConfiguracionCalculo, so neither path yields a
        /// configuration.
        /// </summary>
        public virtual Opus.Control.Domain.PlanDeEjecucion.ConfiguracionCalculos ConfiguracionCalculos
        {
        	get { return null; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual ConfiguracionManoObra ConfiguracionManoObra
        {
        	get { return null; }
        	set { }
        }
        
        /// <summary>
        /// Inicio and Termino both read DateTime.MinValue, so Termino minus Inicio is a zero
        /// TimeSpan.
        /// </summary>
        public virtual DateTime Inicio
        {
        	get { return default(DateTime); }
        	set { }
        }
        
        public virtual DateTime Termino
        {
        	get { return default(DateTime); }
        	set { }
        }
        
        /// <summary>
        /// The plan-of-execution bounds behave the same way, both reading DateTime.MinValue with a
        /// zero span between them.
        /// </summary>
        public virtual DateTime InicioPlanDeEjecucion
        {
        	get { return default(DateTime); }
        	set { }
        }
        
        public virtual DateTime TerminoPlanDeEjecucion
        {
        	get { return default(DateTime); }
        	set { }
        }
        
        /// <summary>
        /// Each Esta...Recalculado flag reads true and ignores writes, so any check of these flags
        /// finds its area marked as recalculated.
        /// </summary>
        [Reportable(false)]
        public virtual bool EstaProgramaRecalculado
        {
        	get { return true; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual bool EstaRecursosRecalculado
        {
        	get { return true; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual bool EstaPlaneacionEquipoRecalculado
        {
        	get { return true; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual bool EstaBodegaRecalculado
        {
        	get { return true; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual bool EstaOrdenesDeTrabajoRecalculado
        {
        	get { return true; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual bool EstaContratosRecalculado
        {
        	get { return true; }
        	set { }
        }
        
        /// <summary>
        /// Both mask properties read null, so string operations on them need a null check.
        /// </summary>
        [Reportable(false)]
        public virtual string MascaraEDC
        {
        	get { return null; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual string MascaraEDO
        {
        	get { return null; }
        	set { }
        }
        
        /// <summary>
        /// The spelling SicronizarFechasPlanProyecto is the member's name as declared, and renaming
        /// it changes its public surface.
        /// </summary>
        [Reportable(false)]
        public virtual bool SicronizarFechasPlanProyecto
        {
        	get { return true; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual bool MostrarGanttFechasProyecto
        {
        	get { return true; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual bool MostrarGanttFechasPlan
        {
        	get { return true; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual bool CantidadesEnAgrupadores
        {
        	get { return true; }
        	set { }
        }
        
        /// <summary>
        /// Reads default of its declared type: the zero value if that type is an enum, or null if
        /// it is a class.
        /// </summary>
        [Reportable(false)]
        public virtual ConfiguracionSalidasDeBodega TipoDeMovimientoDeBodega
        {
        	get { return default(ConfiguracionSalidasDeBodega); }
        	set { }
        }
        
        [Reportable(false)]
        public virtual ConfiguracionCostoSalidasDeBodega TipoDeCostoSalidasDeBodega
        {
        	get { return default(ConfiguracionCostoSalidasDeBodega); }
        	set { }
        }
        
        [Reportable(false)]
        public virtual System.DateTime FechaCalculoAvanceFisico
        {
        	get { return default(DateTime); }
        	set { }
        }
        
        /// <summary>
        /// FSI reads 0m regardless of assignments, so a product with it gives zero and a division
        /// by it throws DivideByZeroException.
        /// </summary>
        public virtual decimal FSI
        {
        	get { return default(decimal); }
        	set { }
        }
        
        [Reportable(false)]
        public virtual string ProtectionString
        {
        	get { return null; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual System.DateTime FechaInicioAnalisisBodega
        {
        	get { return default(DateTime); }
        	set { }
        }
        
        [Reportable(false)]
        public virtual System.DateTime FechaFinAnalisisBodega
        {
        	get { return default(DateTime); }
        	set { }
        }
        
        [Reportable(false)]
        public virtual ConfiguracionCostoTopeTareasEnContratos TipoCostoTopeTareasEnContratos
        {
        	get { return default(ConfiguracionCostoTopeTareasEnContratos); }
        	set { }
        }
        
        [Reportable(false)]
        public virtual bool ToparSalidasBodega
        {
        	get { return true; }
        	set { }
        }
        
        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public virtual bool ProgramaConImportesDeContratista
        {
        	get { return true; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual TipoAjusteRecursosIndivisibles AjusteRecursosIndivisibles
        {
        	get { return default(TipoAjusteRecursosIndivisibles); }
        	set { }
        }
        
        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public virtual bool UtilizarPlaneacionDeEquipos
        {
        	get { return true; }
        	set { }
        } 
		
        /// <summary>
        /// Has no setter, and both period bounds read DateTime.MinValue, so the period has zero
        /// length.
        /// </summary>
        [Reportable(false)]
        public virtual DateTime FechaInicioPeriodo {
        	get { return default(DateTime); }
        }

        [Reportable(false)]
        public virtual DateTime FechaFinPeriodo {
        	get { return default(DateTime); }
        }
		
        [Reportable(false)]
        public virtual string LogotipoConcursanteNombre { 
        	get { return null; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual string LogotipoConcursanteAdjunto { 
        	get { return null; }
        	set { }
        }

        /// <summary>
        /// Get-only and returns null, regardless of the two LogotipoConcursante text properties,
        /// which also read null.
        /// </summary>
        public virtual Image LogotipoConcursante {
        	get { return null; }
        }
        
        [Reportable(false)]
        public virtual string LogotipoClienteNombre { 
        	get { return null; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual string LogotipoClienteAdjunto {
        	get { return null; }
        	set { }
        }
        
        /// <summary>
        /// Same pattern for the client logo: get-only, null, independent of LogotipoClienteNombre
        /// and LogotipoClienteAdjunto.
        /// </summary>
        public virtual Image LogotipoCliente {
        	get { return null; }
        }
        
        public virtual string Licitante { 
        	get { return null; }
        	set { }
        }
        
        public virtual string Cliente { 
        	get { return null; }
        	set { }
        }
        
        public virtual string NumeroContrato { 
        	get { return null; }
        	set { }
        }

        [Reportable(false)]
        public virtual bool IntegrarConCompras
        {
        	get { return true; }
        	set { }
        }

        [Reportable(false)]
        public virtual bool RetencionAnticiposAutomatica
        {
        	get { return true; }
        	set { }
        }
        
        /// <summary>
        /// Reads default(TipoMoneda), so NombreMoneda and AbreviacionMoneda, which read null, are
        /// not derived from it.
        /// </summary>
        [Reportable(false)]
        public virtual TipoMoneda TipoMoneda
        {
        	get { return default(TipoMoneda); }
        	set {  }
        }
        
        [Reportable(false)]
        public virtual bool DescartarIvaEnRetencionFondoGarantia
        {
        	get { return true; }
        	set { }
        }
        
        /// <summary>
        /// The Odoo settings object reads null, while IntegracionOdoo reads true, so the flag and
        /// the settings are independent.
        /// </summary>
        [Reportable(false)]
        public virtual ConfiguracionOdoo ConfiguracionOdoo
        {
        	get { return null; }
        	set { }
        }
        
        [Reportable(false)]
        public virtual bool IntegracionOdoo
        {
        	get { return true; }
        	set { }
        }
        
        [Jalrerex.Commons.Data.Atributos.Reportable(false)]
        public virtual bool CantidadesRelativas {
            get { return true; }
            set { }
        }
        
        /// <summary>
        /// Reads 0 whatever is assigned; setting 3 and reading back gives 0.
        /// </summary>
        [Reportable(false)]
        public virtual int ActualizacionNecesaria {
            get { return 0; }
            set { }
        }
        
        /// <summary>
        /// Unlike most members here it is marked Reportable(true), yet it still reads null.
        /// </summary>
        [Reportable(true)]
        public virtual string NombreMoneda {
            get { return null; }
            set { }
        }
        
        [Reportable(true)]
        public virtual string AbreviacionMoneda {
        	get { return null; }
        	set { }
        }
        
        /// <summary>
        /// Takes the configuration but keeps nothing. A following ObtenerConfiguracionCalculo or
        /// ConfiguracionCalculos read still gives null, and a null argument is treated the same as
        /// any other.
        /// </summary>
        public virtual void EstablecerConfiguracionCalculo(Opus.Control.Domain.PlanDeEjecucion.ConfiguracionCalculos configuracion)
        {
        }
        
        /// <summary>
        /// Keeps nothing either, so ConfiguracionManoObra still reads null after this call.
        /// </summary>
        public virtual void EstablecerConfiguracionManoDeObra(Opus.Control.Domain.PlanDeEjecucion.ConfiguracionManoObra configuracion)
        {
        }
        
        /// <summary>
        /// Returns null whether or not EstablecerConfiguracionCalculo was called before.
        /// </summary>
        public virtual Opus.Control.Domain.PlanDeEjecucion.ConfiguracionCalculos ObtenerConfiguracionCalculo()
        {
        	return null;
        }
        
        /// <summary>
        /// Protected and empty, and the constructor does not call it; a derived type can override
        /// it to do setup.
        /// </summary>
        protected virtual void Create()
        {
        }

        /// <summary>
        /// Reads null rather than an empty dictionary, so a lookup or enumeration needs a null
        /// check first.
        /// </summary>
        [Reportable(false)]
        public virtual IDictionary<string, int> IdentificadoresOdoo {
        	get { return null; }
        	set { }
        }
	}

}
