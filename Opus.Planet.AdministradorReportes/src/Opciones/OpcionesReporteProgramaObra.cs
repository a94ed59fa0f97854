/*
 * Builds the options for the construction-program report by passing every constructor argument to
 * its base class, then reading one extra dialog option into the per-row quantity totals flag.
 */
using System.Drawing;

using JalreRex.Commons.Services.Reporting.IU;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.Gantt.JalreRex;

namespace Opus.Planet.AdministradorReportes.Opciones {
	public class OpcionesReporteProgramaObra : OpcionesReporteProgramaObraBase {

		public OpcionesReporteProgramaObra(OpcionesImpresionDialog dlg, Periodicidad periodicidad,
			FormatoEncabezados formatoEncabezados, TipoDeDistribucionEnGantt distribucionEnGantt,
			Color colorBarra, float radioBarra, bool imprimirEnAgrupadores, bool cantidadesEnAgrupador)
			: base(dlg, periodicidad, formatoEncabezados, distribucionEnGantt,
				colorBarra, radioBarra, imprimirEnAgrupadores, cantidadesEnAgrupador) {
					// This runs after the base constructor, so the dialog's value replaces
					// anything the base assigned to this flag.
					TotalesPorRenglonCantidades = dlg.GetOptionValueBoolean(OPCPROTOTALCANTIDADES);
		}
	}
}
