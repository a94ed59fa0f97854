/*
 * Holds print options for program-type reports on top of the Gantt options. The constructor
 * forwards the report kind, periodicity, header format, distribution, bar color, bar radius and
 * grouping flag to its base. It then sets only the color mode, so the total flags and the level
 * keep their defaults.
 */
using System.Drawing;

using JalreRex.Commons.Services.Reporting.IU;
using Opus.Planet.AdministradorReportes.Reportes;
using Opus.Gantt.JalreRex;

namespace Opus.Planet.AdministradorReportes.Opciones {
	public class OpcionesReporteTipoPrograma : OpcionesReporteTipoGantt {

		public ColorEnImpresion AplicarColor;

		public bool ImprimirGuia { get; set; }
		public PeriodoPrograma PeriodoPrograma { get; set; }
		public bool TotalPorHojaParcial { get; set; }
		public bool TotalPorHojaAcumulado { get; set; }
		public bool TotalPorPeriodoCantidadParcial { get; set; }
		public bool TotalPorPeriodoCantidadAcumulada { get; set; }
		public bool TotalPorPeriodoMontoParcial { get; set; }
		public bool TotalPorPeriodoMontoAcumulado { get; set; }
		public bool TotalPorPeriodoPorcentajeParcial { get; set; }
		public bool TotalPorPeriodoPorcentajeAcumulado { get; set; }
		public bool TotalesPorRenglonCantidades { get; set; }
		public bool TotalesPorRenglonMontos { get; set; }
		public bool TotalesPorRenglonPorcentajes { get; set; }
		public bool TotalesPorRenglonPersonas { get; set; }
		public int Nivel { get; set; }
		/// <summary>
		/// Because `new` hides the base member of the same name, code that holds this object as
		/// OpcionesReporteTipoGantt reads the base member instead of this one.
		/// </summary>
		public new bool CantidadesEnAgrupadores { get; set; }

		public OpcionesReporteTipoPrograma(TipoDeReportePO tipoDeReportePO, Periodicidad periodicidad,
			FormatoEncabezados formatoEncabezados, TipoDeDistribucionEnGantt distribucionEnGantt,
			Color colorBarra, float radioBarra, bool imprimirEnAgrupadores)
			: base(tipoDeReportePO, periodicidad, 
			formatoEncabezados, distribucionEnGantt, colorBarra, radioBarra, imprimirEnAgrupadores) {
				// Starts in monochrome; as a public field it can be changed directly afterward.
				AplicarColor = ColorEnImpresion.Monocromatico;
		}
	}
}
