using System.Runtime.CompilerServices;

namespace Opus.BusinessComponents.Services.ExplosionDeInsumos
{
	/// <summary>
	/// Backed by short; values run zero to twelve in declaration order.
	/// </summary>
	public enum NivelDeExplosion : short
	{
		RecursosBasicos,
		RecursosCompuestos,
		PrimerNivel,
		CompuestosPrimerNivel,
		HastaRecursoBasico,
		HastaElInsumoSimple,
		TodosLosInsumos,
		Todos,
		RecursoMaterial,
		FinalAlMaterial,
		DeProyecto,
		Actividad,
		SoloReferenciadosEnExplosion,
		Recurso = PrimerNivel
	}
}
