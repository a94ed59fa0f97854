#region Using Directives

using System;
using System.IO;
using Jalrerex.Commons.Data.Atributos;
using CatalogoGeneral.Utils;
using JalreRex.Commons.Services;
using JalreRex.Domain;
using Newtonsoft.Json.Linq;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.PlanDeEjecucion;
using System.Collections.Generic;
using System.Drawing;
#endregion using Directives

namespace Opus.Control.Domain.Proyecto
{
    /// <summary>
    /// Describe un proyecto de construcción; un edificio, un almacén, una fábrica, un puente, etc., dentro del sistema.
    /// </summary>
    public class CProyecto : Entity
    {
        #region Attributes

        String docCadOriginal;
        String docCad;
        String nombre;

        String autor;
        DateTime creacion;
        Direccion ubicacion;
        ConfiguracionCalculos configuracionCalculos;
        ConfiguracionManoObra configuracionManoDeObra;
        DateTime inicio;
        DateTime termino;
        DateTime inicioPlanDeEjecucion;
        DateTime terminoPlanDeEjecucion;
        Decimal importe;
        String protectionString;
        /// <summary>
        /// Encrypted JSON text; read and written only through ConfiguracionOdoo, never as plain
        /// text.
        /// </summary>
        String odooConfig;
        bool estaProgramaRecalculado;
        bool estaRecursosRecalculado;
        bool estaPlaneacionEquipoRecalculado;
        bool estaBodegaRecalculado;
        bool estaOrdenesDeTrabajoRecalculado;
        bool estaContratosRecalculado;
        String mascaraEDC;
        String mascaraEDO;
        bool sicronizarFechasPlanProyecto;
        bool mostrarGanttFechasProyecto;
        bool mostrarGanttFechasPlan;
        bool cantidadesEnAgrupadores;
        ConfiguracionSalidasDeBodega tipoDeMovimientoDeBodega;
        ConfiguracionCostoSalidasDeBodega tipoDeCostoSalidasDeBodega;
        DateTime fechaCalculoAvanceFisico;
        decimal fsi;
        DateTime fechaInicioAnalisisBodega;
        DateTime fechaFinAnalisisBodega;
        ConfiguracionCostoTopeTareasEnContratos tipoCostoTopeTareasEnContratos;
        bool toparSalidasBodega;
        bool programaConImportesDeContratista;
        TipoAjusteRecursosIndivisibles ajusteRecursosIndivisibles;
        bool utilizarPlaneacionDeEquipos;
        /// <summary>
        /// The attachment fields hold base 64 image data; the matching Nombre fields are only
        /// labels and are not used to decode the image.
        /// </summary>
        String logotipoConcursanteNombre, logotipoConcursanteAdjunto;
        String logotipoClienteNombre, logotipoClienteAdjunto;
        String licitante, cliente;
        String numeroContrato;
        bool integrarConCompras;
        bool retencionAnticiposAutomatica;
        TipoMoneda tipoMoneda;
        bool descartarIvaEnRetencionFondoGarantia;
        bool integracionOdoo;
        bool cantidadesRelativas;
        /// <summary>
        /// Versión de actualización necesaria por el catálogo
        /// de conceptos.
        /// </summary>
        int actualizacionNecesaria;
        String nombreMoneda, abreviacionMoneda;
        IDictionary<String, Int32> identificadoresOdoo;

        #endregion Attributes

        #region Builders

        /// <summary>
        /// Crea un nuevo objeto con los valores predeterminados.
        /// </summary>
        public CProyecto()
        {
            // Create is virtual and runs inside the base constructor, so an overriding class sees
            // its own fields not yet initialized when its override executes.
            Create();
        }

        #endregion Builders

        #region Properties

        /// <summary>
        /// Representa el documento de configuración original.
        /// </summary>
        [Reportable(false)]
        public virtual String DocCadOriginal
        {
            get { return docCadOriginal; }
            set { docCadOriginal = value; }
        }

        /// <summary>
        /// Representa el documento de configuración modificado.
        /// </summary>
        [Reportable(false)]
        public virtual String DocCad
        {
            get { return docCad; }
            set { docCad = value; }
        }

        /// <summary>
        /// Representa el nombre del proyecto de construcción.
        /// </summary>
        public virtual String Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }

        /// <summary>
        /// Representa el registro del usuario del sistema que creo
        /// o dio de alta este elemento del sistema.
        /// </summary>
        public virtual String Autor
        {
            get { return autor; }
            set { autor = value; }
        }

        /// <summary>
        /// Representa la fecha y hora de creación en el sistema de
        /// administración de proyectos.
        /// </summary>
        [Reportable(false)]
        public virtual DateTime Creacion
        {
            get { return creacion; }
            set { creacion = value; }
        }

        /// <summary>
        /// Representa la ubicación geográfica del proyecto.
        /// </summary>
        public virtual Direccion Ubicacion
        {
            get { return ubicacion; }
            set { ubicacion = value; }
        }

        /// <summary>
        /// Representa el importe del proyecto.
        /// </summary>
        /// <remarks>
        /// Si el dato no es mayor del cero, no hay asignación.
        /// </remarks>
        public virtual Decimal Importe
        {
            get { return importe; }
            set
            {
                // Zero and negative values are ignored without any error, so the previous amount
                // stays; for example setting 500 and then -20 leaves 500, and an amount can never
                // be set back to 0 once positive.
                if (value > 0) importe = value;
            }
        }

        /// <summary>
        /// Representa un grupo de parámetros llamado configuración de cálculos para
        /// el proyecto, el cuál se aplica cuando se ejecuta el cálculo de los
        /// importes o presupuestos de la obra.
        /// </summary>
        public virtual ConfiguracionCalculos ConfiguracionCalculos
        {
            get { return configuracionCalculos; }
            set { configuracionCalculos = value; }
        }

        /// <summary>
        /// Representa la configuración por proyecto para el cálculo de mano de obra
        /// </summary>
        [Reportable(false)]
        public virtual ConfiguracionManoObra ConfiguracionManoObra
        {
            get { return configuracionManoDeObra; }
            set { configuracionManoDeObra = value; }
        }

        /// <summary>
        /// Representa la fecha de comienzo del proyecto de construcción.
        /// </summary>
        public virtual DateTime Inicio
        {
            get { return inicio; }
            set { inicio = value; }
        }

        /// <summary>
        /// Representa la fecha de término del proyecto de construcción.
        /// </summary>
        public virtual DateTime Termino
        {
            get { return termino; }
            set { termino = value; }
        }

        /// <summary>
        /// Representa la fecha de comienzo del plan de ejecución del proyecto.
        /// </summary>
        public virtual DateTime InicioPlanDeEjecucion
        {
            get { return inicioPlanDeEjecucion; }
            set { inicioPlanDeEjecucion = value; }
        }

        /// <summary>
        /// Representa la fecha de terminación del plan de ejecución del proyecto.
        /// </summary>
        public virtual DateTime TerminoPlanDeEjecucion
        {
            get { return terminoPlanDeEjecucion; }
            set { terminoPlanDeEjecucion = value; }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica que el programa del
        /// proyecto se encuentra recalculado.
        /// </summary>
        [Reportable(false)]
        public virtual bool EstaProgramaRecalculado
        {
            get { return estaProgramaRecalculado; }
            set { estaProgramaRecalculado = value; }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica que los recursos del
        /// proyecto de construcción se encuentran recalculados.
        /// </summary>
        [Reportable(false)]
        public virtual bool EstaRecursosRecalculado
        {
            get { return estaRecursosRecalculado; }
            set { estaRecursosRecalculado = value; }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica que la planeación de
        /// equipo del proyecto se encuentra recalculada.
        /// </summary>
        [Reportable(false)]
        public virtual bool EstaPlaneacionEquipoRecalculado
        {
            get { return estaPlaneacionEquipoRecalculado; }
            set { estaPlaneacionEquipoRecalculado = value; }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica que los movimientos de bodega del
        /// proyecto de construcción se encuentran recalculados.
        /// </summary>
        [Reportable(false)]
        public virtual bool EstaBodegaRecalculado
        {
            get { return estaBodegaRecalculado; }
            set { estaBodegaRecalculado = value; }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica que las órdenes de trabajo del
        /// proyecto de construcción se encuentran recalculadas.
        /// </summary>
        [Reportable(false)]
        public virtual bool EstaOrdenesDeTrabajoRecalculado
        {
            get { return estaOrdenesDeTrabajoRecalculado; }
            set { estaOrdenesDeTrabajoRecalculado = value; }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica que los contratos definidos en
        /// el proyecto de construcción se encuentran recalculados.
        /// </summary>
        [Reportable(false)]
        public virtual bool EstaContratosRecalculado
        {
            get { return estaContratosRecalculado; }
            set { estaContratosRecalculado = value; }
        }

        /// <summary>
        /// Obtiene o establece la máscara de captura para la EDC.
        /// </summary>
        [Reportable(false)]
        public virtual string MascaraEDC
        {
            get { return mascaraEDC; }
            set { mascaraEDC = value; }
        }

        /// <summary>
        /// Obtiene o establece la máscara de captura para la EDO.
        /// </summary>
        [Reportable(false)]
        public virtual string MascaraEDO
        {
            get { return mascaraEDO; }
            set { mascaraEDO = value; }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica si se sincronizan las fechas del plan
        /// con las del proyecto.
        /// </summary>
        [Reportable(false)]
        public virtual bool SicronizarFechasPlanProyecto
        {
            get { return sicronizarFechasPlanProyecto; }
            set { sicronizarFechasPlanProyecto = value; }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica que el diagrama de gantt debe usar las fechas
        /// del proyecto.
        /// </summary>
        [Reportable(false)]
        public virtual bool MostrarGanttFechasProyecto
        {
            get { return mostrarGanttFechasProyecto; }
            set { mostrarGanttFechasProyecto = value; }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica que el diagrama de gantt debe usar las fechas
        /// basadas en el plan de ejecución propiamente.
        /// </summary>
        [Reportable(false)]
        public virtual bool MostrarGanttFechasPlan
        {
            get { return mostrarGanttFechasPlan; }
            set { mostrarGanttFechasPlan = value; }
        }

        /// <summary>
        /// ENGLISH: Gets or sets the Boolean with true if the quantities of the items
        /// are represented in the groups; false if they are not.
        /// </summary>
        [Reportable(false)]
        public virtual bool CantidadesEnAgrupadores
        {
            get { return cantidadesEnAgrupadores; }
            set { cantidadesEnAgrupadores = value; }
        }

        /// <summary>
        /// Obtiene o establece la configuración de las salidas de bodega del proyecto.
        /// </summary>
        [Reportable(false)]
        public virtual ConfiguracionSalidasDeBodega TipoDeMovimientoDeBodega
        {
            get { return tipoDeMovimientoDeBodega; }
            set { tipoDeMovimientoDeBodega = value; }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica el tipo de costo para que el módulo de
        /// Bodegas pueda determinar como valorar las salidas de almacén de los proyectos de
        /// construcción.
        /// </summary>
        [Reportable(false)]
        public virtual ConfiguracionCostoSalidasDeBodega TipoDeCostoSalidasDeBodega
        {
            get { return tipoDeCostoSalidasDeBodega; }
            set { tipoDeCostoSalidasDeBodega = value; }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica la última fecha en que se calculó el avance físico.
        /// </summary>
        [Reportable(false)]
        public virtual DateTime FechaCalculoAvanceFisico
        {
            get { return fechaCalculoAvanceFisico; }
            set { fechaCalculoAvanceFisico = value; }
        }

        /// <summary>
        /// Obtiene o establece el valor FSI para este proyecto.
        /// </summary>
        public virtual Decimal FSI
        {
            get { return fsi; }
            set { fsi = value; }
        }

        /// <summary>
        /// Representa la cadena de protección del proyecto.
        /// </summary>
        [Reportable(false)]
        public virtual string ProtectionString
        {
            get { return protectionString; }
            set { protectionString = value; }
        }

        /// <summary>
        /// Establece el la fecha de inicio con la que el usuario escogerá los documentos de la bodega para la sesión.
        /// </summary>
        [Reportable(false)]
        public virtual DateTime FechaInicioAnalisisBodega
        {
            get { return fechaInicioAnalisisBodega; }
            set { fechaInicioAnalisisBodega = value; }
        }

        /// <summary>
        /// Establece el la fecha fin con la que el usuario escogerá los documentos de la bodega para la sesión.
        /// </summary>
        [Reportable(false)]
        public virtual DateTime FechaFinAnalisisBodega
        {
            get { return fechaFinAnalisisBodega; }
            set { fechaFinAnalisisBodega = value; }
        }

        /// <summary>
        /// Establece como se costearan las tareas en los contratos
        /// </summary>
        [Reportable(false)]
        public virtual ConfiguracionCostoTopeTareasEnContratos TipoCostoTopeTareasEnContratos
        {
            get { return tipoCostoTopeTareasEnContratos; }
            set { tipoCostoTopeTareasEnContratos = value; }
        }

        /// <summary>
        /// Establece si se deben topar las salidas de almacén por existencia en bodega o no.
        /// </summary>
        [Reportable(false)]
        public virtual bool ToparSalidasBodega
        {
            get { return toparSalidasBodega; }
            set { toparSalidasBodega = value; }
        }

        /// <summary>
        /// Establece si el programa está hecho con importes de contratistas o no.
        /// </summary>
        [Reportable(false)]
        public virtual bool ProgramaConImportesDeContratista
        {
            get { return programaConImportesDeContratista; }
            set { programaConImportesDeContratista = value; }
        }

        /// <summary>
        /// Establece como se realizará el ajuste de costos de recursos indivisibles en proyectos.
        /// </summary>
        [Reportable(false)]
        public virtual TipoAjusteRecursosIndivisibles AjusteRecursosIndivisibles
        {
            get { return ajusteRecursosIndivisibles; }
            set { ajusteRecursosIndivisibles = value; }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica si el proyecto utiliza la planeación
        /// de equipos.
        /// </summary>
        [Reportable(false)]
        public virtual bool UtilizarPlaneacionDeEquipos
        {
            get { return utilizarPlaneacionDeEquipos; }
            set { utilizarPlaneacionDeEquipos = value; }
        }

        /// <summary>
        /// Obtiene la fecha inicial del periodo; devuelve la fecha y hora actual.
        /// </summary>
        [Reportable(false)]
        public virtual DateTime FechaInicioPeriodo
        {
            // This is not stored; every read returns the current local time, so FechaInicioPeriodo
            // and FechaFinPeriodo read one after the other can differ by a few ticks.
            get { return DateTime.Now; }
        }

        /// <summary>
        /// Obtiene la fecha final del periodo; devuelve la fecha y hora actual.
        /// </summary>
        [Reportable(false)]
        public virtual DateTime FechaFinPeriodo
        {
            // Same as FechaInicioPeriodo: computed on each read, not stored, and not assignable.
            get { return DateTime.Now; }
        }

        /// <summary>
        /// Obtiene o establece el nombre del logotipo del concursante utilizado en los
        /// reportes.
        /// </summary>
        [Reportable(false)]
        public virtual string LogotipoConcursanteNombre
        {
            get { return logotipoConcursanteNombre; }
            set { logotipoConcursanteNombre = value; }
        }

        /// <summary>
        /// Obtiene o establece el archivo adjunto para el logotipo del concursante,
        /// a ser utilizado en los reportes;
        /// El dato se asigna en formato de base 64.
        /// </summary>
        [Reportable(false)]
        public virtual string LogotipoConcursanteAdjunto
        {
            get { return logotipoConcursanteAdjunto; }
            set { logotipoConcursanteAdjunto = value; }
        }

        /// <summary>
        /// Obtiene la imagen del archivo adjunto para el logotipo del concursante
        /// a ser utilizado en los reportes.
        /// </summary>
        public virtual Image LogotipoConcursante
        {
            get
            {
                // A null or empty attachment means no logo, so reports receive null instead of an
                // exception.
                if (string.IsNullOrEmpty(LogotipoConcursanteAdjunto)) return null;
                // The base 64 text is decoded and turned into a new Image on every read; the
                // caller owns that Image, and text that is not valid base 64 or not an image
                // throws rather than returning null.
                return Image.FromStream(new MemoryStream(Convert.FromBase64String(LogotipoConcursanteAdjunto)));
            }
        }

        /// <summary>
        /// Obtiene o establece el nombre del logotipo del cliente a ser utilizado en los
        /// reportes.
        /// </summary>
        [Reportable(false)]
        public virtual string LogotipoClienteNombre
        {
            get { return logotipoClienteNombre; }
            set { logotipoClienteNombre = value; }
        }

        /// <summary>
        /// Obtiene o establece el archivo adjunto para el logotipo del cliente,
        /// a ser utilizado en los reportes;
        /// El dato se asigna en formato de base 64.
        /// </summary>
        [Reportable(false)]
        public virtual string LogotipoClienteAdjunto
        {
            get
            {
                return logotipoClienteAdjunto;
            }
            set { logotipoClienteAdjunto = value; }
        }

        /// <summary>
        /// Obtiene la imagen del archivo adjunto para el logotipo del cliente
        /// a ser utilizado en los reportes.
        /// </summary>
        public virtual Image LogotipoCliente
        {
            get
            {
                // Same rule as the bidder logo: null or empty gives no image, and every read
                // decodes and builds a new Image that the caller owns.
                if (string.IsNullOrEmpty(LogotipoClienteAdjunto)) return null;
                return Image.FromStream(new MemoryStream(Convert.FromBase64String(LogotipoClienteAdjunto)));
            }
        }

        /// <summary>
        /// Representa el del Licitante en el proyecto.
        /// </summary>
        public virtual String Licitante
        {
            get { return licitante; }
            set { licitante = value; }
        }

        /// <summary>
        /// Representa el del Cliente en el proyecto.
        /// </summary>
        public virtual String Cliente
        {
            get { return cliente; }
            set { cliente = value; }
        }

        /// <summary>
        /// Representa el número de contrato del proyecto.
        /// </summary>
        public virtual String NumeroContrato
        {
            get { return numeroContrato; }
            set { numeroContrato = value; }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica si el proyecto se integrará con compras
        /// </summary>
        [Reportable(false)]
        public virtual bool IntegrarConCompras
        {
            get { return integrarConCompras; }
            set { integrarConCompras = value; }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica si el proyecto realizará la retención de anticipos automatica.
        /// </summary>
        [Reportable(false)]
        public virtual bool RetencionAnticiposAutomatica
        {
            get { return retencionAnticiposAutomatica; }
            set { retencionAnticiposAutomatica = value; }
        }

        /// <summary>
        /// Obtiene o establece la moneda del proyecto.
        /// </summary>
        [Reportable(false)]
        public virtual TipoMoneda TipoMoneda
        {
            get { return tipoMoneda; }
            set { tipoMoneda = value; }
        }


        /// <summary>
        /// Obtiene o establece un valor que indica si existe el descuento del iva en la retencion del fondo de garantia en un proyecto.
        /// </summary>
        [Reportable(false)]
        public virtual bool DescartarIvaEnRetencionFondoGarantia
        {
            get { return descartarIvaEnRetencionFondoGarantia; }
            set { descartarIvaEnRetencionFondoGarantia = value; }
        }

        /// <summary>
        /// Obtiene o establece la configuración para conectarse a odoo.
        /// </summary>
        [Reportable(false)]
        public virtual ConfiguracionOdoo ConfiguracionOdoo
        {
            get
            {
                // An empty store yields a fresh default configuration rather than null, so callers
                // can read members without a null check.
                if (string.IsNullOrEmpty(odooConfig))
                    return new ConfiguracionOdoo();

                // Each read builds a new object from the stored text, so changing a member of the
                // returned configuration is not kept; the whole object must be assigned back
                // through the setter.
                var config = new ConfiguracionOdoo();
                // odooConfig holds the encrypted JSON text written by the setter, so it must be
                // decrypted before parsing; a value stored by any other route fails here rather
                // than yielding an empty configuration.
                var objConfig = Newtonsoft.Json.Linq.JObject.Parse(EncryptionService.Decrypt(odooConfig));
                // Url, Database, User, Password, Company and Currency are read without a null
                // check, so a stored document missing any of these keys throws on ToString instead
                // of leaving the field empty.
                config.Url = objConfig["Url"].ToString();
                config.Database = objConfig["Database"].ToString();
                config.User = objConfig["User"].ToString();
                config.Password = objConfig["Password"].ToString();
                // CompanyId and CurrencyId are the only numeric keys tolerated as absent; a
                // missing key gives 0, while a present key that is not an integer still throws on
                // the cast.
                config.CompanyId = objConfig["CompanyId"] != null ? (int)objConfig["CompanyId"] : 0;
                config.Company = objConfig["Company"].ToString();
                config.CurrencyId = objConfig["CurrencyId"] != null ? (int)objConfig["CurrencyId"] : 0;
                config.Currency = objConfig["Currency"].ToString();
                // Any value other than the two accepted names, including a missing key, falls back
                // to "estructura_de_costos", so older or damaged documents still give one of the
                // two modes the integration expects.
                if (objConfig.ContainsKey("UseAnalyticAccountFor"))
                {
                    var temp = objConfig["UseAnalyticAccountFor"].ToString();
                    if (!temp.Equals("estructura_de_costos") && !temp.Equals("proyecto"))
                    {
                        config.UseAnalyticAccountFor = "estructura_de_costos";
                    }
                    else
                    {
                        config.UseAnalyticAccountFor = temp;
                    }
                }
                else
                {
                    config.UseAnalyticAccountFor = "estructura_de_costos";
                }
                // When the key is absent the PartnerUnicity property keeps whatever new
                // ConfiguracionOdoo() assigns; ByCompany is only the fallback for a present but
                // non-numeric value.
                if (objConfig.ContainsKey("PartnerUnicity"))
                {
                    PartnerUnicity partnerUnicity = PartnerUnicity.ByCompany;
                    if (int.TryParse(objConfig["PartnerUnicity"].ToString(), out int partnerUnicityValue))
                    {
                        // The cast does not check that the number is a defined member of
                        // PartnerUnicity, so for example a stored 7 becomes (PartnerUnicity)7 as
                        // is.
                        partnerUnicity = (PartnerUnicity)partnerUnicityValue;
                    }
                    config.PartnerUnicity = partnerUnicity;
                }
                // A missing SendContracts key means false, so documents saved before the flag
                // existed do not start sending contracts.
                config.SendContracts = objConfig.ContainsKey("SendContracts") && (bool)objConfig["SendContracts"];
                return config;
            }
            set
            {
                // Assigning null clears the stored setup, and the next read then returns a default
                // configuration, never null.
                if (value == null)
                {
                    odooConfig = null;
                    return;
                }
                // The whole object is serialized with its property names as JSON keys, and these
                // must match the names the getter reads; renaming a property of ConfiguracionOdoo
                // breaks reading of documents saved before.
                var objConfig = JObject.FromObject(value).ToString();
                odooConfig = EncryptionService.Encrypt(objConfig);
            }
        }

        /// <summary>
        /// Obtiene o establece un valor que indica que el proyecto está conectado con odoo.
        /// </summary>
        [Reportable(false)]
        public virtual bool IntegracionOdoo
        {
            get { return integracionOdoo; }
            set { integracionOdoo = value; }
        }

        /// <summary>
        /// Obtiene o establece si se deben considerar las cantidades del proyecto como relativas a las de presupuesto.
        /// </summary>
        [Reportable(false)]
        public virtual bool CantidadesRelativas
        {
            get { return cantidadesRelativas; }
            set { cantidadesRelativas = value; }
        }

        /// <summary>
        /// Obtiene o establece la versión de actualización necesaria por el catálogo
        /// de conceptos.
        /// </summary>
        [Reportable(false)]
        public virtual int ActualizacionNecesaria
        {
            get { return actualizacionNecesaria; }
            set { actualizacionNecesaria = value; }
        }

        /// <summary>
        /// Obtiene o establece el nombre de la moneda seleccionada en el proyecto.
        /// </summary>
        [Reportable(true)]
        public virtual string NombreMoneda
        {
            get { return nombreMoneda; }
            set { nombreMoneda = value; }
        }

        /// <summary>
        /// Obtiene o establece la abreviación de la moneda seleccionada en el proyecto.
        /// </summary>
        [Reportable(true)]
        public virtual string AbreviacionMoneda
        {
            get
            {
                return abreviacionMoneda;
            }
            set { abreviacionMoneda = value; }
        }

        #endregion Properties

        #region Methods

        #region Instance Methods

        /// <summary>
        /// Establece la propiedad ConfiguracionCalculos, para el proyecto de construcción.
        /// </summary>
        public virtual void EstablecerConfiguracionCalculo(ConfiguracionCalculos configuracion)
        {
            // Unlike ObtenerConfiguracionCalculo, this keeps the given instance itself, so later
            // changes by the caller affect the project; null is accepted and makes
            // ObtenerConfiguracionCalculo fail.
            configuracionCalculos = configuracion;
        }

        /// <summary>
        /// Establece la propiedad ConfiguracionManoObra, para el proyecto de construcción.
        /// </summary>
        public virtual void EstablecerConfiguracionManoDeObra(ConfiguracionManoObra configuracion)
        {
            configuracionManoDeObra = configuracion;
        }

        /// <summary>
        /// Obtiene una copia de la propiedad ConfiguracionCalculos, para el proyecto de construcción.
        /// </summary>
        public virtual ConfiguracionCalculos ObtenerConfiguracionCalculo()
        {
            // Returns a copy so that callers can change the configuration without touching the
            // project; this throws if the configuration has been set to null through the property
            // or the setter method.
            return configuracionCalculos.Clonar();
        }

        #endregion Instance Methods

        #region Protected Methods

        /// <summary>
        /// Crea un nuevo proyecto; inicializa para ello sus atributos.
        /// </summary>
        protected virtual void Create()
        {
            // Autor starts empty rather than null, while Nombre and the other text fields stay
            // null until assigned.
            autor = String.Empty;
            // Creacion uses local time while every date after it uses UTC; code that compares
            // creation with the project dates must allow for the offset.
            creacion = DateTime.Now;
            ubicacion = new Direccion();
            configuracionCalculos = new ConfiguracionCalculos();
            configuracionManoDeObra = new ConfiguracionManoObra();
            // All project and plan dates start at the same instant, so a new project has no length
            // until the dates are set; inicio and termino are each read separately from the clock
            // and may differ by a few ticks.
            inicio = DateTime.UtcNow;
            termino = DateTime.UtcNow;
            inicioPlanDeEjecucion = DateTime.UtcNow;
            terminoPlanDeEjecucion = DateTime.UtcNow;
            // These go through the property setters rather than the fields, so an override of
            // those virtual properties runs during construction.
            FechaCalculoAvanceFisico = DateTime.UtcNow;
            FechaInicioAnalisisBodega = DateTime.UtcNow;
            FechaFinAnalisisBodega = DateTime.UtcNow;
            IntegrarConCompras = false;
            // Automatic advance retention is on by default, while purchasing integration is off.
            RetencionAnticiposAutomatica = true;
            // The dictionary is created before any use so that callers can add Odoo identifiers
            // without a null check, unless it is later replaced with null.
            IdentificadoresOdoo = new Dictionary<String, Int32>();
            // Goes through the setter, so even a new project stores an encrypted serialized
            // default configuration rather than leaving odooConfig empty.
            ConfiguracionOdoo = new ConfiguracionOdoo();
            // Warehouse withdrawals are costed by weighted average price unless the project says
            // otherwise.
            TipoDeCostoSalidasDeBodega = ConfiguracionCostoSalidasDeBodega.PrecioPromedioPonderado;
            TipoMoneda = TipoMoneda.MonedaDeLaObra; // Moneda utilizada en la obra
            // Only the currency name gets a default; AbreviacionMoneda stays null until assigned.
            NombreMoneda = "PESOS";
        }

        #endregion Protected Methods

        /// <summary>
        /// Obtiene o establece el diccionario de los folios maestros de odoo.
        /// </summary>
        [Reportable(false)]
        public virtual IDictionary<string, int> IdentificadoresOdoo
        {
            get { return identificadoresOdoo; }
            set { identificadoresOdoo = value; }
        }

        #endregion Methods
    }
}
