/*
 * Extension methods that pair a contractor catalog entry (ContratistaCatalogo) with the control
 * domain's Contratista in both directions. Both return null for any input.
 */
using Opus.Control.CatalogoGeneral.Domain;
using Opus.Control.Domain.Contratistas;

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales
{
	public static class ContratistasExtension
	{
		public static Contratista Importar(this ContratistaCatalogo contratistaCatalogo)
		{
						return null;
						
		}

		public static ContratistaCatalogo Exportar(this Contratista contratistaControl)
		{
						return null;
						
		}
	}
}
