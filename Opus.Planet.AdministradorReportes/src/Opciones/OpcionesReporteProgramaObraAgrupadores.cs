using JalreRex.Commons;
using Jalrerex.Commons;
using JalreRex.Commons.Services.Reporting.IU;
using Opus.Commons;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.BusinessComponents;
using System.Drawing;
using Opus.Gantt.JalreRex;

namespace Opus.Planet.AdministradorReportes.Opciones
{
    /// <summary>
    /// Agrupa en una clase las opciones de reportes de segun el nivel de agrupacion seleccionado
    /// para el programa de obra
    /// </summary>
    public class OpcionesReporteProgramaObraAgrupadores : OpcionesReporteProgramaObraBase
    {
        /// <summary>
        /// All schedule settings other than the level come from the caller and are handled by the
        /// base constructor. Only the grouping level is read here.
        /// </summary>
        public OpcionesReporteProgramaObraAgrupadores(OpcionesImpresionDialog dlg, Periodicidad periodicidad,
            FormatoEncabezados formatoEncabezados, TipoDeDistribucionEnGantt distribucionEnGantt,
            Color colorBarra, float radioBarra, bool imprimirEnAgrupadores, bool cantidadesEnAgrupador):
            base(dlg, periodicidad, formatoEncabezados, distribucionEnGantt, colorBarra, radioBarra, imprimirEnAgrupadores, cantidadesEnAgrupador)
        {
            // Assigned after the base constructor, so this overrides any Nivel the base set.
            this.Nivel = dlg.GetOptionValueInt(OpcionesReporteProgramaObraAgrupadores.OPCPRONIVELDEAGRUPAMIENTO);
        }
    }
}
