using System.Collections.Generic;
using JalreRex.Commons.Utils;
using JalreRex.Dao;
using JalreRex.Presentation.Reporting;
using NHibernate;
using NHibernate.Linq;
using Opus.BusinessComponents.Services;
using Opus.BusinessDomain;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos.FSR;

namespace Opus.BusinessComponents.Bootstrapper
{
    /// <summary>
    /// Servicio que sirve para generar un proyecto nuevo, copiando varios elementos de configuración.
    /// </summary>
    public class GeneracionDeProyectoService
    {
        #region 1. Atributos y Métodos privados
        private readonly IDataSessionProvider sessionProviderDestino;
        private string nombreDeProyecto;
        private string tipoDeProyecto;
        private string sesionId;
        #endregion

        #region 2. Constructores
        /// <summary>
        /// sessionProviderDestino is not assigned here, so it stays null.
        /// </summary>
        public GeneracionDeProyectoService(string sesionDestinoId, string nombreDeProyecto, string tipoDeProyecto)
        {
            this.sesionId = sesionDestinoId;
            this.nombreDeProyecto = nombreDeProyecto;
            this.tipoDeProyecto = tipoDeProyecto;
        }
        #endregion

        #region 3. Métodos públicos
        /// <summary>
        /// Método que hace el conjunto de copiado y configuración del proyecto.
        /// </summary>
        /// <returns>El ID del proyecto de la base de datos, en caso de que éste haya sido creado exitosamente.</returns>
        public int GenerarProyecto()
        {
            // Always returns 0, so a caller cannot tell "not created" apart from a real oid.
            int oidProyectoDestino = 0;
            return oidProyectoDestino;
        }
        #endregion

        #region 4. Métodos privados
        /// <summary>
        /// Método que inicializa la configuración por default de las presentaciones de un programa
        /// </summary>
        private void GenerarPresentacionesDefault()
        {
            #region Propuesta
            //Propuesta
            var titulosPresentacion = new Dictionary<string, string>();
            // Keys are property paths of the model and values are display titles. Dictionary.Add
            // throws if a key is added twice, so keys must stay unique within each section.
            titulosPresentacion.Add("Descripcion", "Descripción");
            titulosPresentacion.Add("DescripcionCorta", "Descripción Corta");
            titulosPresentacion.Add("LugarReferencia", "Lugar Referencia");
            titulosPresentacion.Add("NumeroParidad", "Número de Paridad");
            titulosPresentacion.Add("FechaParidad", "Fecha de Paridad");
            titulosPresentacion.Add("FechaInicial", "Fecha Inicial");
            titulosPresentacion.Add("FechaTerminacion", "Fecha de Terminación");
            titulosPresentacion.Add("FechaInicialVigencia", "Fecha de Inicio de Vigencia");
            titulosPresentacion.Add("FechaFinVigencia", "Fecha de Fin de Vigencia");
            titulosPresentacion.Add("NumeroPresupuesto", "Número de Presupuesto de la Obra");
            titulosPresentacion.Add("ImporteNeto", "Importe Neto");
            titulosPresentacion.Add("ImporteIVA", "Importe IVA");
            titulosPresentacion.Add("ImporteTotal", "Importe Total");
            titulosPresentacion.Add("VolumenContratado", "Volumen Contratado");
            titulosPresentacion.Add("PrecioUnitarioContratado", "Precio Unitario Contratado");
            titulosPresentacion.Add("ImporteContratado", "Importe de Contrato");

            #endregion

            #region Catálogo de Conceptos (usado antiguamente en programas)
            //Concepto
            titulosPresentacion = new Dictionary<string, string>();
            titulosPresentacion.Add("Descripcion", "Descripcion");
            titulosPresentacion.Add("Tipo", "Tipo");
            titulosPresentacion.Add("Unidad", "Unidad");
            titulosPresentacion.Add("VolumenContratado", "Volumen Contratado");
            titulosPresentacion.Add("PrecioUnitarioPropuesto", "Precio Unitario Propuesto");
            titulosPresentacion.Add("PrecioUnitarioContrato", "Precio Unitario Contrato");
            titulosPresentacion.Add("ImporteContratado", "Importe de Concepto");
            #endregion Catalogo de Conceptos

            #region Contabilidad
            //Contabilidad
            titulosPresentacion = new Dictionary<string, string>();
            titulosPresentacion.Add("Clave", "Clave");
            titulosPresentacion.Add("Descripcion", "Nombre de la Obra");
            titulosPresentacion.Add("FactorActualizacion", "Factor Actualizado");
            // Dotted keys such as "MontoEjercido.Ejercido" name a nested property path, not a flat
            // property.
            titulosPresentacion.Add("MontoEjercido.Ejercido", "Monto Ejercido Obra");
            titulosPresentacion.Add("MontoEjercido.EjercidoPPub", "Ejercido Presupuesto Publico");
            titulosPresentacion.Add("MontoEjercido.EjercidoPPro", "Ejercido Presupuesto Propio");
            titulosPresentacion.Add("FechaAprobacion", "Fecha de Aprob. Presupuesto");
            titulosPresentacion.Add("ImporteOriginal", "Imp. Original CNC");
            titulosPresentacion.Add("ImporteModificado", "Imp. Modificado CNC");
            titulosPresentacion.Add("ImporteEjercido", "Imp. Ejercido CNC");
            titulosPresentacion.Add("ImportePorEjercer", "Imp. Por Ejercer CNC");
            titulosPresentacion.Add("AnadidoMesSeleccionado", "Añadido Mes Seleccionado");
            titulosPresentacion.Add("AnadidoTrimestreSeleccionado", "Añadido Trimestre Seleccionado");
            titulosPresentacion.Add("AnadidoAcumulado", "Añadido Acumulado");
            titulosPresentacion.Add("DisminucionMesSeleccionado", "Disminución Mes Seleccionado");
            titulosPresentacion.Add("DisminucionTrimestreSeleccionado", "Disminución Trimestre Seleccionado");
            titulosPresentacion.Add("DisminucionAcumulado", "Disminución Acumulado");
            titulosPresentacion.Add("VigenteMes", "Vigente a Mes Seleccionado");
            titulosPresentacion.Add("VigenteTrimestre", "Vigente a Trimestre Seleccionado");
            titulosPresentacion.Add("VigenteAcumulado", "Vigente Acumulado");
            titulosPresentacion.Add("SaldoPorComprometer", "Saldo Por Comprometer");
            titulosPresentacion.Add("AdjudicadoMes", "Adjudicado a Mes Seleccionado");
            titulosPresentacion.Add("AdjudicadoTrimestre", "Adjudicado a Trimestre Seleccionado");
            titulosPresentacion.Add("AdjudicadoAcumulado", "Adjudicado Acumulado");
            titulosPresentacion.Add("EstimadoMes", "Estimado a Mes Seleccionado");
            titulosPresentacion.Add("EstimadoTrimestre", "Estimado a Trimestre Seleccionado");
            titulosPresentacion.Add("EstimadoAcumulado", "Estimado Acumulado");
            #endregion
        }

        #region Inicializar Reportes
        /// <summary>
        /// Método para inicializar los formatos de reporte disponibles.
        /// </summary>
        /// <param name="session">La sesión en la cual se guardan los formatos.</param>
        private void InicializarFormatosReporte(ISession session)
        {
        }

        /// <summary>
        /// Método que importa los archivos de los diseños default
        /// </summary>
        /// <param name="fileName">El nombre del archivo del reporte</param>
        /// <param name="name">El nombre del diseño</param>
        /// <param name="isDefault">Si es un diseño default o no</param>
        private EncabezadoReporte ImportarConfiguracionReporte(string fileName, string name, bool isDefault)
        {
            // Returns null whatever the file name, so callers must check for null before using the
            // header.
            return null;
        }
        #endregion

        /// <summary>
        /// Método que crea las categorías default que existen en el clasificador FSR. Sólo aplica para el FSR.
        /// </summary>
        private CategoriaFasar CrearCategoriasFasar(ISession session, ProyectoPropuestaFactory proyectoPropuestaFactory)
        {
            // Returns null, so no FSR category is produced for a caller to use.
            return null;
        }

        private void CrearCalendario(ISession session, ProyectoPropuestaFactory proyectoPropuestaFactory)
        {
        }

        private void CrearIndirectos(ISession session, ProyectoPropuestaFactory proyectoPropuestaFactory)
        {
        }

        /// <summary>
        /// Método privado que crea el proyecto destino.
        /// </summary>
        /// <param name="session">La sesión de destino en la cuál se generará el proyecto.</param>
        /// <param name="proyectoPropuestaFactory">La fábrica de la cual se sacarán los valores base del proyecto.</param>
        /// <returns>El proyecto destino.</returns>
        private ProyectoPropuesta CrearNuevoProyecto(ISession session, ProyectoPropuestaFactory proyectoPropuestaFactory)
        {
            // Returns null, so the later configuration steps would receive no destination project.
            return null;
        }

        private string GetProtectionString(string projectName)
        {
            // Returns an empty string for any project name.
            return string.Empty;
        }

        #region AplicarConfiguracionInicial
        /// <summary>
        /// Método para aplicar la configuración inicial al nuevo proyecto como:
        /// Autoasignaciones
        /// Aplica clasificadores default
        /// </summary>
        private void AplicarConfiguracionInicial(ProyectoPropuesta proyectoPropuestaDestino)
        {
        }
        private void InicializarFamiliasInegi()
        {
        }
        #endregion

        #endregion
    }
}
