using System.Runtime.CompilerServices;

namespace Opus.BusinessComponents.Services.ExplosionDeInsumos
{
	/// <summary>
	/// Backed by short; values run zero to three in declaration order.
	/// </summary>
	public enum NivelDeExplosion : short
	{
		RecursosBasicos,
		RecursosCompuestos,
		PrimerNivel,
		CompuestosPrimerNivel
	}
}
