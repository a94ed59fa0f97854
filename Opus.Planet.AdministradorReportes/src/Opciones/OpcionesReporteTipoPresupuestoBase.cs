/*
 * Holds the print options shared by budget-type reports. The constructor reads the print range,
 * report and page totals, page break per chapter, totals in words and color mode from the option
 * dialog, using the string keys declared below. It also stores the caller's flag for quantities on
 * grouping rows. Every other property keeps its default until a caller or derived class sets it.
 */
using System.Collections.Generic;

using Opus.Planet.AdministradorReportes.Reportes;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;

using JalreRex.Commons.Services.Reporting.IU;


namespace Opus.Planet.AdministradorReportes.Opciones {
	/// <summary>
	/// Clase base para las opciones de impresión de tipos de reportes
	/// </summary>
	public class OpcionesReporteTipoPresupuestoBase {

		public enum ImprimirDesgloseAgrupadores {
			SinImportar = 0,
			TalComoEnLaHoja = 1,
		}

		public enum TipoManoDeObra {
			SalarioRealPrimerNivel = 0,
			SalarioRealExplotado = 1,
			SalarioBase = 2,
			SalarioBaseDeCotización = 3,
			SalarioGravable = 4,
		}

		public enum PrecioDeConcepto {
			CostoDirecto = 0,
			PrecioUnitario = 1,
			PrecioUnitarioMasImpuesto = 2,
			ManoDeObra = 3,
		}

		/// <summary>
		/// The constructor looks up each option in the dialog by this key, so a changed key must
		/// still match the dialog's option name.
		/// </summary>
		public const string OPCPRERANGO = "RangoDeImpresion";
		public const string OPCPRETOTALIZARREPORTE = "TotalizarReporte";
		public const string OPCPRESALTARHOJAPORCAPITULO = "SaltarHojaPorCapitulo";
		public const string OPCPRETOTALDECAPITULOCONLETRA = "TotalDeCapituloConLetra";
		public const string OPCPREGRANTOTALCONLETRA = "GranTotalConLetra";
		public const string OPCPRETOTALIZARPORHOJA = "TotalizarPorHoja";
		public const string OPCPREIMPRESIONDECOLOR = "ImpresionDeColor";

		public RangoImpresion RangoDeImpresion { get; set; }
		public ImprimirDesgloseAgrupadores ImprimirDesgloseDeAgrupadores { get; set; }
		public PrecioDeConcepto PrecioDeConceptos { get; set; }
		public TipoImpuesto ImpuestoTipo { get; set; }
		public AplicacionSobrecostosA AplicarSobrecostosA { get; set; }
		public TipoManoDeObra TipoManoObra { get; set; }
		public PosicionTotales PosicionDeTotales { get; set; }
		public bool TotalizarReporte { get; set; }
		public bool PrecioConLetraEnOtroRenglon { get; set; }
		public bool ImporteConLetra { get; set; }
		public bool TotalDeCapituloConLetra { get; set; }
		public bool GranTotalConLetra { get; set; }
		public bool SaltarHojaPorCapitulo { get; set; }
		public bool TotalizarPorHoja { get; set; }
		public ColorEnImpresion AplicarColor { get; set; }
		public bool CantidadesEnAgrupadores { get; set; }
		public bool ImprimirImpuesto { get; set; }
		/// <summary>
		/// The constructor never sets this, so it stays null until assigned.
		/// </summary>
		public List<ISobrecosto> Sobrecostos { get; set; }
		public int Nivel { get; set; }

		public OpcionesReporteTipoPresupuestoBase(OpcionesImpresionDialog dlg, bool cantidadesEnAgrupadores) {
			// The dialog returns the range and color choices as integers. The cast maps each
			// integer to the enum member with that value, and an integer with no matching member
			// still casts without error.
			RangoDeImpresion = (RangoImpresion)dlg.GetOptionValueInt(OPCPRERANGO);
			TotalizarReporte = dlg.GetOptionValueBoolean(OPCPRETOTALIZARREPORTE);
			SaltarHojaPorCapitulo = dlg.GetOptionValueBoolean(OPCPRESALTARHOJAPORCAPITULO);
			GranTotalConLetra = dlg.GetOptionValueBoolean(OPCPREGRANTOTALCONLETRA);
			TotalDeCapituloConLetra = dlg.GetOptionValueBoolean(OPCPRETOTALDECAPITULOCONLETRA);
			TotalizarPorHoja = dlg.GetOptionValueBoolean(OPCPRETOTALIZARPORHOJA);
			AplicarColor = (ColorEnImpresion)dlg.GetOptionValueInt(OPCPREIMPRESIONDECOLOR);
			// Unlike the other values, this one comes from the caller rather than the dialog.
			CantidadesEnAgrupadores = cantidadesEnAgrupadores;
		}
	}
}
