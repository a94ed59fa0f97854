using System.Runtime.CompilerServices;

namespace Opus.BusinessComponents.Services.ExplosionDeInsumos
{
	/// <summary>
	/// ConceptosConAvance is zero, the default when nothing is chosen.
	/// </summary>
	public enum OpcionesDeEstimacion
	{
		ConceptosConAvance,
		TodosLosConceptos
	}
}
