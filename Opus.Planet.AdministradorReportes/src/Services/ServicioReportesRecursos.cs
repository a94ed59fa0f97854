/*
 * Sets grouping and sorting on a resource report's bands from two option values. A grouping option
 * that maps to a field adds a group field to the group header. Any other value removes both the
 * group header and the group footer. An order option that maps to a field adds a sort field to the
 * detail band. The two methods differ only in field paths: nested under Recurso for plain
 * resources, flat for escalation resources.
 */
using System.Runtime.CompilerServices;
using DevExpress.XtraReports.UI;
using Opus.Planet.AdministradorReportes.Reportes;

namespace Opus.Planet.AdministradorReportes.Services
{
	public static class ServicioReportesRecursos
	{
		#region Métodos

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ProcesaAgrupacionYFiltroReportesRecursos(ReporteModulo1Base reporte, ERRecursosAgrupacion agrupacion, ERRecursosOrden orden)
		{
			// The report must already contain group header, group footer and detail bands, since
			// each indexer result is cast and used directly.
			var groupHeader = (GroupHeaderBand)reporte.Bands[BandKind.GroupHeader];
			var groupFooter = (GroupFooterBand)reporte.Bands[BandKind.GroupFooter];

			string groupField = null;
			switch (agrupacion)
			{
				case ERRecursosAgrupacion.PorTipo:
					groupField = "Recurso.Naturaleza.Oid";
					break;
				case ERRecursosAgrupacion.PorFamilia:
					groupField = "Recurso.Familia";
					break;
			}

			// With no group field the header and footer would group nothing, so both bands are
			// dropped together.
			if (groupField != null)
			{
				groupHeader.GroupFields.Add(new GroupField(groupField));
			}
			else
			{
				reporte.Bands.Remove(groupHeader);
				reporte.Bands.Remove(groupFooter);
			}

			var detail = (DetailBand)reporte.Bands[BandKind.Detail];
			string sortField = null;

			switch (orden)
			{
				case ERRecursosOrden.PorClave:
					sortField = "Recurso.Clave";
					break;
				case ERRecursosOrden.PorDescripcion:
					sortField = "Recurso.Descripcion";
					break;
			}

			// An order with no mapped field adds nothing, leaving any sort fields the detail band
			// already has.
			if (sortField != null)
			{
				detail.SortFields.Add(new GroupField(sortField));
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ProcesaAgrupacionYFiltroReportesEscalatoriaRecursos(
			ReporteModulo1Base reporte,
			EscalatoriaRecursosAgrupacion agrupacion,
			EscalatoriaRecursosOrden orden)
		{
			var groupHeader = (GroupHeaderBand)reporte.Bands[BandKind.GroupHeader];
			var groupFooter = (GroupFooterBand)reporte.Bands[BandKind.GroupFooter];

			string groupField = null;
			switch (agrupacion)
			{
				case EscalatoriaRecursosAgrupacion.PorTipo:
					// Field names are flat here, matching rows that carry these values directly
					// rather than under the Recurso prefix used by the plain resource method.
					groupField = "NaturalezaOid";
					break;
				case EscalatoriaRecursosAgrupacion.PorFamilia:
					groupField = "Familia";
					break;
				case EscalatoriaRecursosAgrupacion.PorFamiliaDeIndices:
					groupField = "FamiliaDeIndices";
					break;
			}
			if (groupField != null)
			{
				groupHeader.GroupFields.Add(new GroupField(groupField));
			}
			else
			{
				reporte.Bands.Remove(groupHeader);
				reporte.Bands.Remove(groupFooter);
			}

			var detail = (DetailBand)reporte.Bands[BandKind.Detail];
			string sortField = null;
			switch (orden)
			{
				case EscalatoriaRecursosOrden.PorClave:
					sortField = "Clave";
					break;
				case EscalatoriaRecursosOrden.PorDescripcion:
					sortField = "Descripcion";
					break;
			}
			if (sortField != null)
			{
				detail.SortFields.Add(new GroupField(sortField));
			}
		}
		#endregion
	}
}
