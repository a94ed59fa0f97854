/*
 * Extension methods that map a VistaTotalesCuentaEdc to an EdcCatalogo for export, and an
 * EdcCatalogo back to a CuentaEDC for import.
 */
using Opus.Control.Domain.EstructuraDeCostos;

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales
{
	public static class EdcExtension
	{
		public static EdcCatalogo Exportar(this VistaTotalesCuentaEdc cuentaEdc)
		{
						return null;
						
		}

		public static CuentaEDC Importar(this EdcCatalogo edcCatalogo)
		{
						return null;
						
		}
	}
}
