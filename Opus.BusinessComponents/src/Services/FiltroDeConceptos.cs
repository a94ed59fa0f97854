using System.Runtime.CompilerServices;

namespace Opus.BusinessComponents.Services
{
	public enum FiltroDeConceptos
	{
		Todos,
		Presupuesto,
		FueraDeCatalogo
	}
}
