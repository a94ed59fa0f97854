/*
 * Names the ECOSTOS catalog with a constant id and exposes a method that yields its
 * ProjectSessionInfo.
 */
using JalreRex.Windows.ProjectSession;

namespace Opus.Control.Aplicacion.Services.ConectividadM1
{
	public class CatalogoECostosService
	{
		public const string CatalogoECostosId = "ECOSTOS";

		public ProjectSessionInfo ObtenerProyectoSesionECostos()
		{
			return null;
		}
	}
}
