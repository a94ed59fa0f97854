/*
 * Holds the whole state of a bid project: its parties, date spans, calculation, currency, overhead
 * and export settings, the budget sheet, resource natures, advances and OLE cell references. The
 * constructor runs EstablecerEstadoInicial, so a new instance starts with empty strings, fresh
 * sub-objects, and project, programme and indirect-cost dates all copied from one DateTime.Now
 * reading. Configuration pairs work asymmetrically: each Establecer method stores the object it is
 * given, while the matching Obtener method returns the stored object's Clonar() result. Some
 * setters link the child back by setting its Propuesta to this, and the Contrato and Convenio
 * setters replace null with a new instance. Derived values such as day spans, annual interest,
 * decimal info and recalculation info are computed on each read from the stored settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using JalreRex.Commons.Data;
using Jalrerex.Commons.Data.Atributos;
using Opus.BusinessDomain.CatalogoUniversal;

namespace Opus.BusinessDomain.Propuesta
{
    /// <summary>
    /// Representa el proyecto elaborado por el concursante la administración del concurso.
    /// </summary>
    public class ProyectoPropuesta : IDomainObject, IConfiguracionRecurso
    {
        /// <summary>
        /// Identificador del tipo de proyecto.
        /// </summary>
        public const string ProyectoPropuestaProjectTypeId = "proyectoPropuesta";

        public const string ProyectoCatalogosGeneralesProjectTypeId = "catalogosGeneralesM1";

        private string autor;

        private Cliente cliente;

        private Concursante concursante;

        private Concurso concurso;

        private ConfiguracionCalculos configuracionCalculos;

        private ConfiguracionEquipo configuracionEquipo;

        private ConfiguracionManoObra configuracionManoObra;

        private ConfiguracionMoneda configuracionMoneda;

        private ConfiguracionCalculoIndirectos configuracionGastosIndirectos;

        private string descripcion;

        private DateTime fechaCreacion;

        private string nombre;

        private Direccion ubicacionObra;

        private string protectionString;

        private string projectTypeId;

        private Opus.BusinessDomain.Presupuesto.HojaDePresupuesto hojaDePresupuesto;

        private IList<Opus.BusinessDomain.Recursos.NaturalezaDeRecurso> naturalezas;

        private IList<Opus.BusinessDomain.Recursos.Recurso> recursos;

        private IList<FinanciamientoAnticipos> listaDeAnticipos;

        private ConfiguracionDeExportacion configuracionExportacion;

        /// <summary>
        /// Maps a key to a cell reference. It starts as null, and AgregarReferenciaOLE creates the
        /// dictionary the first time a valid key is added.
        /// </summary>
        private IDictionary<string,string> configuracionOLE;

        private Contrato contrato;

        private Convenio convenio;

        private ConfiguracionSobrecostos configuracionSobrecostos;

        /// <summary>
        /// Set to a default in the constructor, but the setter can still store null; the getter
        /// covers that case.
        /// </summary>
        private ConfiguracionPieDePrecios configuracionPieDePrecios;

        private bool presupuestoCerrado;

        /// <summary>
        /// Construye una nueva instancia de la clase.
        /// </summary>
        public ProyectoPropuesta()
        {
            // Every constructed instance goes through the same initialisation, so callers can
            // count on non-null sub-objects and equal start and end dates until they change them.
            EstablecerEstadoInicial();
        }

        public virtual bool PresupuestoCerrado
        {
            get { return presupuestoCerrado; }
            set { presupuestoCerrado = value; }
        }

        public virtual int Oid { get; set; }

        public virtual ConfiguracionEquipo ConfiguracionDeEquipo
        {
            get { return configuracionEquipo; }
            set { configuracionEquipo = value; }
        }

        [Reportable(false)]
        public virtual ConfiguracionManoObra ConfiguracionDeManoDeObra
        {
            get { return configuracionManoObra; }
            set { configuracionManoObra = value; }
        }

        [Reportable(false)]
        public virtual ConfiguracionMoneda ConfiguracionDeMoneda
        {
            get { return configuracionMoneda; }
            set { configuracionMoneda = value; }
        }

        [Reportable(false)]
        public virtual IList<Opus.BusinessDomain.Recursos.NaturalezaDeRecurso> Naturalezas
        {
            get { return naturalezas; }
            set { naturalezas = value; }
        }

        public virtual string Autor
        {
            get
            {
                return autor;
            }
            set
            {
                autor = value;
            }
        }

        [Reportable(false)]
        public virtual string InfoAdic { get; set; }

        [Reportable(false)]
        public virtual string Version { get; set; }

        [Reportable(false)]
        public virtual string Estado { get; set; }

        public virtual Cliente Cliente
        {
            get
            {
                return cliente;
            }
            set
            {
                cliente = value;
            }
        }

        public virtual Concursante Concursante
        {
            get
            {
                return concursante;
            }
            set
            {
                concursante = value;
            }
        }

        public virtual Concurso Concurso
        {
            get
            {
                return concurso;
            }
            set
            {
                concurso = value;
            }
        }

        public virtual ConfiguracionCalculos ConfiguracionDeCalculos
        {
            get
            {
                return configuracionCalculos;
            }
            set
            {
                configuracionCalculos = value;
            }
        }

        [Reportable(false)]
        public virtual ConfiguracionSobrecostos ConfiguracionDeSobrecostos
        {
            get { return configuracionSobrecostos; }
            set 
            { 
                configuracionSobrecostos = value;
                // Null is accepted and stored as is. Only a non-null configuration gets its
                // Propuesta pointed back at this project.
                if (configuracionSobrecostos != null)
                {
                    configuracionSobrecostos.Propuesta = this;
                }
            }
        }

        [Reportable(false)]
        public virtual ConfiguracionPieDePrecios ConfiguracionPieDePrecios
        {
            get 
            {
                // When the field is null, a new default object is returned without being stored,
                // so any changes made to it are lost unless it is assigned back through the
                // setter.
                if(configuracionPieDePrecios == null){
                    return new ConfiguracionPieDePrecios();
                }
                return configuracionPieDePrecios; 
            }
            set { configuracionPieDePrecios = value; }
        }

        [Reportable(false)]
        public virtual ConfiguracionExplosion ConfiguracionDeExplosion
        {
            get;
            set;
        }

        [Reportable(false)]
        public virtual ConfiguracionDeExportacion ConfiguracionExportacion
        {
            get
            {
                return configuracionExportacion;
            }
            set
            {
                configuracionExportacion = value;
            }
        }

        [DisplayName("DatosIndirectos")]
        [Reportable(true)]
        public virtual ConfiguracionCalculoIndirectos ConfiguracionDeGastosIndirectos
        {
            get
            {
                return configuracionGastosIndirectos;
            }
            set
            {
                configuracionGastosIndirectos = value;
            }
        }

        public virtual string Descripcion
        {
            get
            {
                return descripcion;
            }
            set
            {
                descripcion = value;
            }
        }

        public virtual DateTime FechaCreacion
        {
            get
            {
                return fechaCreacion;
            }
            set
            {
                fechaCreacion = value;
            }
        }

        public virtual string Nombre
        {
            get
            {
                return nombre;
            }
            set
            {
                nombre = value;
            }
        }

        [DisplayName("Direccion")]
        public virtual Direccion UbicacionObra
        {
            get
            {
                return ubicacionObra;
            }
            set
            {
                ubicacionObra = value;
            }
        }

        [Reportable(false)]
        public virtual Opus.BusinessDomain.CatalogoUniversal.TablaDeConceptos TablaDeConceptos
        {
            get;
            set;
        }

        public virtual Opus.BusinessDomain.Presupuesto.HojaDePresupuesto HojaDePresupuesto
        {
            get
            {
                return hojaDePresupuesto;
            }
            set
            {
                hojaDePresupuesto = value;
            }
        }

        [Reportable(false)]
        public virtual string ProtectionString
        {
            get
            {
                return protectionString;
            }
            set
            {
                protectionString = value;
            }
        }

        [Reportable(false)]
        public virtual string ProjectTypeId
        {
            get
            {
                return projectTypeId;
            }
            set
            {
                projectTypeId = value;
            }
        }

        public virtual DateTime FechaInicioProyecto { get; set; }

        public virtual DateTime FechaFinProyecto { get; set; }

        public virtual int DuracionDiasCalendarioProyecto
        {
            get
            {
                DateTime fechaInicioProyecto = FechaInicioProyecto;
                // Counts calendar days inclusively, ignoring the time of day. For example, a start
                // on day 1 and an end on day 3 gives (3 + 1) − 1 = 3. Right after construction,
                // start equals end, which gives 1. An end before the start gives 0 or less.
                return (int)FechaFinProyecto.Date.AddDays(1).Subtract(fechaInicioProyecto.Date).TotalDays;
            }
        }

        public virtual DateTime FechaInicioProgramaDeObra { get; set; }

        public virtual DateTime FechaFinProgramaDeObra { get; set; }

        public virtual int DuracionDiasCalendarioPrograma
        {
            get
            {
                DateTime fechaInicioProyecto = FechaInicioProgramaDeObra;
                // Uses the same inclusive count for the programme span. The local variable is
                // named for the project but holds the programme start date.
                return (int)FechaFinProgramaDeObra.Date.AddDays(1).Subtract(fechaInicioProyecto.Date).TotalDays;
            }
        }

        [Reportable(false)]
        public virtual bool MostrarFechasProyectoEnGantt { get; set; }

        [Reportable(false)]
        public virtual bool MostrarFechasProgramaDeObraEnGantt { get; set; }

        [Reportable(false)]
        public virtual bool SincronizarFechasProyectoConProgramaDeObra { get; set; }

        [Reportable(false)]
        public virtual string ObraControl { get; set; }

        [Reportable(false)]
        public virtual string ConnStringControl { get; set; }

        [Reportable(false)]
        public virtual string ConnectionStringControl { get; set; }

        [Reportable(false)]
        public virtual string DocFinanciamientoHorizontal { get; set; }

        [Reportable(false)]
        public virtual string DocFinanciamientoVertical { get; set; }

        [Reportable(false)]
        public virtual string DocPie { get; set; }

        [Reportable(false)]
        public virtual string DocUtilidad { get; set; }

        [Reportable(false)]
        public virtual string DocFSRIndirectos { get; set; }

        [Reportable(false)]
        public virtual string DocCad { get; set; }

        [Reportable(false)]
        public virtual string DocCargosAdicionales { get; set; }

        [Reportable(false)]
        public virtual TipoEscalatoria TipoEscalatoria { get; set; }

        [Reportable(false)]
        public virtual TipoCorrimientoFechas TipoCorrimientoFechas { get; set; }

        [Reportable(false)]
        public virtual string ClaveAllPlan { get; set; }

        [Reportable(false)]
        public virtual int RoundType { get; set; }

        public virtual string CampoPersonalizado1 { get; set; }

        public virtual string CampoPersonalizado2 { get; set; }

        public virtual string CampoPersonalizado3 { get; set; }

        public virtual string CampoPersonalizado4 { get; set; }

        public virtual string CampoPersonalizado5 { get; set; }

        [Reportable(false)]
        public virtual IList<FinanciamientoAnticipos> ListaDeAnticipos
        {
            get
            {
                return listaDeAnticipos;
            }
            set 
            {
                listaDeAnticipos = value;
            }
        }

        [Reportable(false)]
        public virtual IDictionary<string,string> ConfiguracionOLE
        {
            get
            {
                return configuracionOLE;
            }
            set 
            { 
                configuracionOLE = value; 
            }
        }

        public virtual void AgregarReferenciaOLE(string key, string celda)
        {
            // Null or empty keys are ignored silently, and nothing is stored for them.
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            if (configuracionOLE == null)
            {
                configuracionOLE = new Dictionary<string, string>();
            }

            // Upsert: a repeated key overwrites the earlier cell, so the last call for a key wins.
            if (configuracionOLE.ContainsKey(key))
            {
                configuracionOLE[key] = celda;
            }
            else
            {
                configuracionOLE.Add(key, celda);
            }
        }

        public virtual string ObtenerReferenciaOLE(string key)
        {
            // Both a missing dictionary and a missing key give an empty string. Callers therefore
            // cannot tell a key that is absent from one stored with an empty value.
            if (configuracionOLE == null)
            {
                return string.Empty;
            }

            if (!configuracionOLE.ContainsKey(key))
            {
                return string.Empty;
            }

            return configuracionOLE[key];
        }

        public virtual void EstablecerConfiguracionDeCalculos(ConfiguracionCalculos unaConfiguracion)
        {
            // Stores the given reference with no null check. A null here makes
            // ObtenerConfiguracionDeCalculos and ObtenerInformacionDeDecimales throw
            // NullReferenceException.
            configuracionCalculos = unaConfiguracion;
        }

        public virtual ConfiguracionCalculos ObtenerConfiguracionDeCalculos()
        {
            // Returns what Clonar gives for the stored configuration, not the field itself. Throws
            // if the field is null.
            return configuracionCalculos.Clonar();
        }

        public virtual void EstablecerConfiguracionDeExplosion(ConfiguracionExplosion unaConfiguracion)
        {
            // Goes through the auto-property, because this setting has no backing field of its
            // own.
            ConfiguracionDeExplosion = unaConfiguracion;
        }

        public virtual ConfiguracionExplosion ObtenerConfiguracionDeExplosion()
        {
            return ConfiguracionDeExplosion.Clonar();
        }

        public virtual void EstablecerConfiguracionDeSobrecostos(ConfiguracionSobrecostos unaConfiguracion)
        {
            // Writes the field directly, unlike the ConfiguracionDeSobrecostos setter, so the
            // configuration's Propuesta back-link is not set by this call.
            configuracionSobrecostos = unaConfiguracion;
        }

        public virtual ConfiguracionSobrecostos ObtenerConfiguracionDeSobrecostos()
        {
            // Returns the Clonar result of the stored overhead configuration. Throws if the field
            // is null.
            return configuracionSobrecostos.Clonar();
        }

        public virtual string IndicadorEconomico
        {
            get;
            set;
        }

        public virtual decimal TasaIndicadorEconomico
        {
            get;
            set;
        }

        public virtual decimal PuntosaPagar
        {
            get;
            set;
        }

        public virtual decimal PuntosaFavor
        {
            get;
            set;
        }

        public virtual decimal InteresAnualaPagar
        {
            get 
            {
                // Adds the indicator rate and the points charged. For example, a rate of 8 plus 2
                // points gives 10. Both inputs are stored as given, with no scaling.
                return TasaIndicadorEconomico + PuntosaPagar;
            }
        }

        public virtual decimal InteresAnualaFavor
        {
            get
            {
                // Same sum using the points in favour. For example, 8 + 1.5 gives 9.5.
                return TasaIndicadorEconomico + PuntosaFavor; 
            }
        }

        public virtual CalculosDecimalesInfo ObtenerInformacionDeDecimales()
        {
            // Copies each precision setting from the calculation configuration into a new info
            // object. The property and the field refer to the same object, so all seven values
            // come from one configuration. Throws if that configuration is null.
            return new CalculosDecimalesInfo()
            {
                CantidadesEnMatrices = ConfiguracionDeCalculos.CantidadesEnMatrices,
                CantidadesEnPresupuesto = ConfiguracionDeCalculos.CantidadesEnPresupuesto,
                Costos = ConfiguracionDeCalculos.Costos,
                FactoresCoeficientesEquipoCH = ConfiguracionDeCalculos.FactoresCoeficientesEquipoCH,
                CantidadesFASAR = ConfiguracionDeCalculos.CantidadesFASAR,
                Porcentajes = ConfiguracionDeCalculos.Porcentajes,
                FactoresSobrecostos = configuracionCalculos.FactoresSobrecostos
            };
        }

        /// <summary>The project's own currency, its base.</summary>
        public virtual Moneda Moneda => ConfiguracionDeMoneda.MonedaBase;

        /// <summary>The currency of the work, which is the project's own.</summary>
        public virtual Moneda MonedaObra => ConfiguracionDeMoneda.MonedaBase;

        /// <summary>The exchange pair of the project's currency and the foreign one.</summary>
        public virtual IList<(Moneda Moneda, Moneda MonedaCambio)> TipoCambio =>
            new List<(Moneda Moneda, Moneda MonedaCambio)> { (ConfiguracionDeMoneda.MonedaBase, ConfiguracionDeMoneda.Moneda2) };

        /// <summary>The currency prices are worked in: the project's own.</summary>
        public virtual int MonedaEnUso => Moneda.Id;

        public virtual Opus.BusinessDomain.Recursos.RecalculoInfo ObtenerInformacionDeRecalculo()
        {
            // Reads the base currency and the two other currencies from the currency
            // configuration, to pass them to RecalculoInfo along with the decimal info.
            var monedaBase = ConfiguracionDeMoneda.MonedaBase;
            var moneda1 = ConfiguracionDeMoneda.Moneda1;
            var moneda2 = ConfiguracionDeMoneda.Moneda2;
            // With no budget sheet, the null-conditional leaves SobrecostosPresupuestos null
            // instead of throwing.
            return new Opus.BusinessDomain.Recursos.RecalculoInfo(ObtenerInformacionDeDecimales(), monedaBase, moneda1, moneda2) { SobrecostosPresupuestos = HojaDePresupuesto?.Sobrecostos };
        }

        public virtual void AgregaNaturalezaDeRecurso(Opus.BusinessDomain.Recursos.NaturalezaDeRecurso naturaleza)
        {
            // The back-link is set before the nature joins the list. There is no check for
            // duplicates or for an existing nature of the same type, and a null Naturalezas list
            // makes the Add throw.
            naturaleza.Propuesta = this;
            Naturalezas.Add(naturaleza);
        }

        public virtual Opus.BusinessDomain.Recursos.NaturalezaDeRecurso AgregaNuevaNaturalezaDeRecurso(Opus.BusinessDomain.Recursos.TipoDeRecurso tipo)
        {
            // Builds the nature from its resource type, then registers it through
            // AgregaNaturalezaDeRecurso so the back-link and list insertion happen in one place.
            var naturaleza = new Opus.BusinessDomain.Recursos.NaturalezaDeRecurso(tipo);
            AgregaNaturalezaDeRecurso(naturaleza);
            return naturaleza;
        }

        public virtual Opus.BusinessDomain.Recursos.NaturalezaDeRecurso ObtenerNaturaleza(Opus.BusinessDomain.Recursos.TipoDeRecurso tipo)
        {
            // Returns the first nature whose TipoRecurso matches, or the default (null for a
            // class) when none does. If duplicates exist, any later ones are never returned.
            return Naturalezas.FirstOrDefault(naturaleza => naturaleza.TipoRecurso == tipo);
        }

        [Reportable(false)]
        public virtual Contrato Contrato
        {
            get
            {
                return contrato;
            }

            set
            {
                // A null assignment becomes a fresh Contrato, so after any set the getter never
                // returns null.
                if (value == null)
                {
                    contrato = new Contrato();
                }
                else
                {
                    contrato = value;
                }

                // Runs for both branches, so a replacement Contrato created from null is also
                // linked back to this project.
                contrato.Propuesta = this;
            }
        }

        [Reportable(false)]
        public virtual Convenio Convenio
        {
            get
            {
                return convenio;
            }
            set
            {
                // A null assignment becomes a fresh Convenio. Unlike Contrato, no Propuesta
                // back-link is set here.
                if (value == null)
                {
                    convenio = new Convenio();
                }
                else
                {
                    convenio = value;
                }
            }
        }

        #region Miembros privados

        private void EstablecerEstadoInicial()
        {
            presupuestoCerrado = false;

            nombre = string.Empty;
            descripcion = string.Empty;
            // Creation time and project start come from two separate DateTime.Now reads, so they
            // can differ by a few ticks.
            fechaCreacion = DateTime.Now;
            autor = string.Empty;
            ubicacionObra = new Direccion(string.Empty, string.Empty, string.Empty, string.Empty);
            // New instances default to the proposal project type, not the general-catalogues
            // constant.
            projectTypeId = ProyectoPropuestaProjectTypeId;
            protectionString = string.Empty;
            cliente = new Cliente();
            concursante = new Concursante();
            concurso = new Concurso();
            // The calculation, explosion and overhead configurations are created here so the
            // Obtener methods that call Clonar have an object to work on.
            configuracionCalculos = new ConfiguracionCalculos();
            ConfiguracionDeExplosion = new ConfiguracionExplosion();
            configuracionExportacion = new ConfiguracionDeExportacion();
            configuracionEquipo = new ConfiguracionEquipo();
            configuracionManoObra = new ConfiguracionManoObra();
            configuracionMoneda = new ConfiguracionMoneda();
            configuracionGastosIndirectos = new ConfiguracionCalculoIndirectos();
            hojaDePresupuesto = new Opus.BusinessDomain.Presupuesto.HojaDePresupuesto();
            TablaDeConceptos = new TablaDeConceptos();

            TipoEscalatoria = TipoEscalatoria.FactorPresupuesto;
            TipoCorrimientoFechas = TipoCorrimientoFechas.NoPermitirCorrimientos;

            // A single DateTime.Now read is copied into all four dates, so both spans start equal
            // and DuracionDiasCalendarioProyecto and DuracionDiasCalendarioPrograma each give 1.
            FechaInicioProyecto = DateTime.Now;
            FechaFinProyecto = FechaInicioProyecto;
            FechaInicioProgramaDeObra = FechaInicioProyecto;
            FechaFinProgramaDeObra = FechaFinProyecto;

            // The indirect-cost configuration gets the same dates, and it must be created first,
            // which happens a few lines above. Its date synchronisation is switched on by default.
            configuracionGastosIndirectos.FechaInicio = FechaInicioProyecto;
            configuracionGastosIndirectos.FechaTermino = FechaFinProyecto;
            configuracionGastosIndirectos.SincronizarFechasConPrograma = true;

            ObraControl = string.Empty;
            ConnStringControl = string.Empty;
            ConnectionStringControl = string.Empty;
            SincronizarFechasProyectoConProgramaDeObra = true;

            MostrarFechasProyectoEnGantt = true;
            MostrarFechasProgramaDeObraEnGantt = true;

            // The lists start empty rather than null, so AgregaNaturalezaDeRecurso and
            // ObtenerNaturaleza work on a new instance.
            naturalezas = new List<Opus.BusinessDomain.Recursos.NaturalezaDeRecurso>();
            recursos = new List<Opus.BusinessDomain.Recursos.Recurso>();
            listaDeAnticipos = new List<FinanciamientoAnticipos>();
            // Assigned to the field directly, so this initial overhead configuration does not get
            // its Propuesta back-link from here.
            configuracionSobrecostos = new ConfiguracionSobrecostos();

            // Assigned to the fields directly, bypassing the setters, so the initial Contrato does
            // not get the Propuesta link that the Contrato setter would add.
            contrato = new Contrato();
            convenio = new Convenio();
            configuracionPieDePrecios = new ConfiguracionPieDePrecios();
        }

        #endregion
    }
}
