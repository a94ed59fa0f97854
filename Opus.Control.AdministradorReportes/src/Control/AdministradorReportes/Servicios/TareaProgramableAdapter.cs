/*
 * Adapts a scheduled Tarea to IProgramableReportable so report code can read its dates,
 * interruptions, advance state and per-period distributions. The constructor picks one of the
 * task's distribution dictionaries by Periodicidad. The distribution properties convert that
 * dictionary with ServicioConversionDistribucion on every read, using decimal counts from
 * ConfiguracionCalculos. Concepto rows use their unit price and quantity, while other row types
 * use a price of 1 and their total. importePrograma turns each task's amounts into shares of the
 * whole program.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraReports.UI;

using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.Custom.Servicios;
using JalreRex.Commons.Services;
using JalreRex.Domain;
using JalreRex.Gui;

using NHibernate;
using NHibernate.Criterion;

using Opus.Control.AdministradorReportes.Datos;
using Opus.Control.Aplicacion;
using Opus.Control.Aplicacion.Services;
using Opus.Control.Domain;
using Periodicidad = Opus.Control.AdministradorReportes.Reportes.Periodicidad;
using Opus.Control.Domain.EstructuraDeOrganizacion;
using Opus.Control.Domain.Implementation;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Commons;
using Opus.Gantt;

namespace Opus.Control.AdministradorReportes.Servicios
{
	internal class TareaProgramableAdapter : IProgramableReportable
	{
		/// <summary>
		/// Used only by FechaFinAvanzada, and not checked for null in the constructor.
		/// </summary>
		private readonly Schedule schedule;
		private readonly Tarea tarea;
		/// <summary>
		/// Remains null when the periodicidad is none of the four handled values.
		/// </summary>
		private readonly IDictionary<DateTime, decimal> distribuciones;
		private readonly ConfiguracionCalculos decInfo;
		private readonly decimal importePrograma;

		internal TareaProgramableAdapter(Schedule schedule, Tarea tarea, Periodicidad periodicidad, ConfiguracionCalculos decInfo, decimal importePrograma)
		{
			// tarea and decInfo are required because every distribution property reads them.
			if (tarea == null)
				throw new ArgumentNullException("concepto es nulo");
			if (decInfo == null)
				throw new Exception("decInfo es nulo");
			this.schedule = schedule;
			this.tarea = tarea;
			this.decInfo = decInfo;
			this.importePrograma = importePrograma;
			switch (periodicidad)
			{
				case Periodicidad.Diaria:
					distribuciones = tarea.CantidadesPorDia;
					break;
				case Periodicidad.Semanal:
					distribuciones = tarea.DistribucionSemanal;
					break;
				case Periodicidad.Quincenal:
					distribuciones = tarea.DistribucionQuincenal;
					break;
				case Periodicidad.Mensual:
					distribuciones = tarea.DistribucionMensual;
					break;
			}
		}

		public int Oid { get { return tarea.Oid; } }

		public bool EstaProgramada { get { return tarea.EstaProgramada; } }

		public DateTime FechaInicio { get { return tarea.InicioReal; } }

		public DateTime FechaFin { get { return tarea.TerminoReal; } }

		public IDictionary<DateTime, DateTime> InterrupcionesFechas { get { return tarea.InterrupcionesFechas; } }

		/// <summary>
		/// Recomputed on each read rather than cached, and rounded to the plan-of-execution
		/// quantity decimals.
		/// </summary>
		public IDictionary<DateTime, decimal> DistribucionCantidades
		{
			get
			{
				return
					ServicioConversionDistribucion.ConvertirCantidades(
						distribuciones,
						tarea.CostoPlaneacion, 
						tarea.CantidadProgramada,
						decInfo.CantidadesEnPlanDeEjecucion
					);
			}
		}

		public IDictionary<DateTime, decimal> DistribucionImportes
		{
			get
			{
				// Concepto rows are priced at their PrecioUnitario; any other row type passes a
				// unit price of 1.
				if (tarea.Tipo == TipoRenglon.Concepto)
					return
						ServicioConversionDistribucion.ConvertirAMontos(
							distribuciones,
							tarea.PrecioUnitario,
							tarea.TotalProgramado,
							decInfo.Costos,
							decInfo.CantidadesEnPlanDeEjecucion
						);
				else
					return
						ServicioConversionDistribucion.ConvertirAMontos(
							distribuciones,
							1,
							tarea.TotalProgramado,
							decInfo.Costos,
							decInfo.CantidadesEnPlanDeEjecucion
						);
			}
		}

		public IDictionary<DateTime, decimal> DistribucionPorcentajes
		{
			get
			{
				// The base for percentages is Cantidad for a Concepto and Total otherwise, and
				// both cases use 8 decimals.
				if (tarea.Tipo == TipoRenglon.Concepto)
					return
						ServicioConversionDistribucion.ConvertirAPorcentajes(
							distribuciones,
							tarea.Cantidad,
							8
						);
				else
					return
						ServicioConversionDistribucion.ConvertirAPorcentajes(
							distribuciones,
							tarea.Total,
							8
						);
			}
		}

		public IDictionary<DateTime, decimal> DistribucionPorcentajesATotal
		{
			get
			{
				// Amounts are computed exactly as in DistribucionImportes and are then expressed
				// over the program total.
				IDictionary<DateTime, decimal> a;
				if (tarea.Tipo == TipoRenglon.Concepto)
					a = ServicioConversionDistribucion.ConvertirAMontos(
						distribuciones,
						tarea.PrecioUnitario,
						tarea.TotalProgramado,
						decInfo.Costos,
						decInfo.CantidadesEnPlanDeEjecucion
					);
				else
					a = ServicioConversionDistribucion.ConvertirAMontos(
						distribuciones,
						1,
						tarea.TotalProgramado,
						decInfo.Costos,
						decInfo.CantidadesEnPlanDeEjecucion
					);
				return ServicioConversionDistribucion.ConvertirAPorcentajesSobreTotal(
					a,
					importePrograma,
					importePrograma != 0 ? tarea.TotalProgramado / importePrograma : 0,
					8
				);
			}
		}

		/// <summary>
		/// Uses Total, while the amount distributions are built on TotalProgramado.
		/// </summary>
		public decimal Importe { get { return tarea.Total; } }

		public bool EstaAvanzada
		{
			// A Partida counts as advanced by a nonzero executed amount; every other row type
			// counts by a nonzero Avanzado.
			get { return (tarea.Tipo == TipoRenglon.Partida) ? tarea.ImporteEjecutado != 0.0m : tarea.Avanzado != 0.0m; }
		}

		/// <summary>
		/// Starts from InicioReal and adds DuracionAvanzada, converted to double, with the task's
		/// Interrupciones passed to the schedule.
		/// </summary>
		public DateTime FechaFinAvanzada { get { return schedule.GetFinish(FechaInicio, (double)tarea.DuracionAvanzada, tarea.Interrupciones); } }
	}
}
