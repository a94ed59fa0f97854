/*
 * Fills the single row of the report's DatosObra table. It runs the sp_rp_DatosGenerales stored
 * procedure over a connection built from the project context's session service. It then overlays
 * the annex and title from an optional view and adds the decoded client and concursante logos. The
 * estimation and escalation variants reload that base data first and then write their own
 * document's fields into the same row.
 */
using System;
using System.Runtime.CompilerServices;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessDomain.Estimaciones;
using Opus.BusinessDomain.Escalatorias;

namespace Opus.Planet.AdministradorReportes.Services
{
    public class ServicioEncabezadoReportesSistema
    {
        #region Vars
        /// <summary>
        /// Report whose ProjectContext is read and whose DatosObra is replaced on every load; set
        /// once in the constructor.
        /// </summary>
        private ReporteModulo1Base reporte;
        /// <summary>
        /// Optional view; when null, the annex and title columns keep what the stored procedure
        /// returned.
        /// </summary>
        private JalreRex.Presentation.Reporting.VistaReporte VistaReporte;
        #endregion

        #region Ctors

        [MethodImpl(MethodImplOptions.NoInlining)]
		public ServicioEncabezadoReportesSistema(ReporteModulo1Base reporteModulo1, JalreRex.Presentation.Reporting.VistaReporte vistaReporte)
		{
            // Every load method needs ProjectContext for the session service and the session id,
            // so this fails early. Only ProjectContext is checked, so a null view is accepted.
            if (reporteModulo1.ProjectContext == null)
            {
                throw new ArgumentException("El ProjectContext es nulo, es necesario agregarlo antes de invocar el ServicioReportesSistema.");
            }

            this.reporte = reporteModulo1;
			this.VistaReporte = vistaReporte;
        }      
        #endregion

        #region metodos

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void CargarDatosGeneralesDeObra()
        {
			// The service obtained from the project context is handed to the connection factory,
			// which builds the connection string used for the stored procedure.
			var dbKeyProvider = reporte.ProjectContext.Find<JalreRex.Windows.ProjectContext.ProjectContextSessionService>().GetService();

			var connection = Jalrerex.Commons.Services.Utility.DataBaseManagement.SQLServerConnectionStringFactory.
				CreateForDataBase(dbKeyProvider);

			var datos = JalreRex.Data.DbHelper.GetDataSet(connection, "sp_rp_DatosGenerales");
                       
			// Replaces any earlier DatosObra, discarding values written by a previous call. Every
			// later write targets Rows[0], so the procedure must return at least one row.
			reporte.DatosObra = datos.Tables[0];

            // Si viene la vista se setean el anexo y el título del reporte
            if (VistaReporte != null)
            {
                reporte.DatosObra.Rows[0]["ReporteAnexo"] = VistaReporte.ReporteAnexo;
                reporte.DatosObra.Rows[0]["ReporteTitulo"] = VistaReporte.TituloReporte;
            }
           
            // Logos come from the proposal repository as Base64 text; a null or empty string
            // leaves that logo column as the procedure returned it.
            var repoProyectoPropuesta = new NHProyectoPropuestaRepository(reporte.ProjectContext.ProjectSessionId);

            string logoCBytes = repoProyectoPropuesta.ObtenerClienteLogotipo();

            if (!string.IsNullOrEmpty(logoCBytes))
            {
                // Convert.FromBase64String throws FormatException on text that is not valid
                // Base64, which stops the load after the header values are already set.
                byte[] imageData = Convert.FromBase64String(logoCBytes);
                reporte.DatosObra.Rows[0]["ClienteLogotipo"] = imageData;
            }

            logoCBytes = repoProyectoPropuesta.ObtenerConcursanteLogotipo();

            if (!string.IsNullOrEmpty(logoCBytes))
            {
                byte[] imageData = Convert.FromBase64String(logoCBytes);
                reporte.DatosObra.Rows[0]["ConcursanteLogotipo"] = imageData;
            }
        }

        /// <summary>
        /// metodo que toma la estimacion y agrega los datos al reporte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void CargarDatosGeneralesDeEstimaciones(Estimacion estimacion)
        {
            // Must run first: it rebuilds DatosObra, so any estimation value written before it
            // would be lost.
            CargarDatosGeneralesDeObra();
            reporte.DatosObra.Rows[0]["EstimacionNumero"] = estimacion.Numero;
            reporte.DatosObra.Rows[0]["EstimacionTipoDePeriodo"] = estimacion.TipoDePeriodo;
            reporte.DatosObra.Rows[0]["EstimacionClave"] = estimacion.Clave;
            reporte.DatosObra.Rows[0]["EstimacionFechaDeCaptura"] = estimacion.FechaDeCaptura;
            reporte.DatosObra.Rows[0]["EstimacionFechaInicial"] = estimacion.FechaInicial;
            reporte.DatosObra.Rows[0]["EstimacionFechaFinal"] = estimacion.FechaFinal;
            reporte.DatosObra.Rows[0]["EstimacionTotal"] = estimacion.Total;
            // A null Factor is not written, leaving EstimacionFactor as the stored procedure
            // returned it.
            if (estimacion.Factor.HasValue)
            {
                reporte.DatosObra.Rows[0]["EstimacionFactor"] = estimacion.Factor;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void CargarDatosGeneralesDeEscalatorias(Escalatoria estimacion)
        {
            // Rebuilds the table before the escalation fields go into the first row. Unlike the
            // estimation variant, Factor is written unconditionally.
            CargarDatosGeneralesDeObra();
            reporte.DatosObra.Rows[0]["EscalatoriaClave"] = estimacion.Clave;
            reporte.DatosObra.Rows[0]["EscalatoriaDescripcion"] = estimacion.Descripcion;
            reporte.DatosObra.Rows[0]["EscalatoriaFecha"] = estimacion.Fecha;
            reporte.DatosObra.Rows[0]["EscalatoriaFactor"] = estimacion.Factor;
            reporte.DatosObra.Rows[0]["EscalatoriaImporteDeAjuste"] = estimacion.ImporteDeAjuste;
            reporte.DatosObra.Rows[0]["EscalatoriaImporteDeContrato"] = estimacion.ImporteDeContrato;
        }
        #endregion
    }
}
