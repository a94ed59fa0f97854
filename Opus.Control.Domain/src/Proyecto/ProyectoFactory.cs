using System;

namespace Opus.Control.Domain.Proyecto
{
    /// <summary>
    /// Builds new projects with the default tax, decimal-precision, labour-year and warehouse-issue
    /// settings applied on top of a fresh CProyecto.
    /// </summary>
    public class ProyectoFactory
    {
        /// <summary>
        /// Crea el proyecto.
        /// </summary>
        /// <returns>Un proyecto con los valores iniciales.</returns>
        public CProyecto CrearProyecto()
        {
            CProyecto proyecto = new CProyecto();

            // Each initializer writes into settings objects owned by the new project, so the
            // project must exist first; the three steps touch separate settings and can run in any
            // order.
            InicializaConfiguracionCalculos(proyecto);
            InicializaConfiguracionManoDeObra(proyecto);
            InicializaTipoDeSalidaBodega(proyecto);

            return proyecto;
        }

        /// <summary>
        /// Inicializas the configuracion calculos.
        /// </summary>
        /// <param name="pProyecto">The p proyecto.</param>
        private void InicializaConfiguracionCalculos(CProyecto pProyecto)
        {
            pProyecto.ConfiguracionCalculos.NombreImpuesto = "IVA";
            // The precision setters below validate their values, so 2, 5, 2 and 4 must stay within
            // 0 to 6 or creation throws ArgumentException.
            pProyecto.ConfiguracionCalculos.PorcentajeImpuesto = 15.0M;
            pProyecto.ConfiguracionCalculos.Costos = 2;
            pProyecto.ConfiguracionCalculos.CantidadesEnMatrices = 5;
            pProyecto.ConfiguracionCalculos.Porcentajes = 2;
            pProyecto.ConfiguracionCalculos.CantidadesEnPlanDeEjecucion = 4;
        }

        /// <summary>
        /// Inicializas the configuracion mano de obra.
        /// </summary>
        /// <param name="pProyecto">The p proyecto.</param>
        private void InicializaConfiguracionManoDeObra(CProyecto pProyecto)
        {
            // Uses the local machine date, so a project created around midnight on the last day of
            // the year may take either year.
            pProyecto.ConfiguracionManoObra.Anio = DateTime.Today.Year;
        }

        /// <summary>
        /// Inicializa el tipo de salida en bodega
        /// </summary>
        /// <param name="newProject">The new project.</param>
        private void InicializaTipoDeSalidaBodega(CProyecto newProject)
        {
            newProject.TipoDeMovimientoDeBodega = Domain.Bodega.ConfiguracionSalidasDeBodega.ContratoActividad;
            newProject.TipoDeCostoSalidasDeBodega = Domain.Bodega.ConfiguracionCostoSalidasDeBodega.PrecioPromedioPonderado;
        }

    }
}
