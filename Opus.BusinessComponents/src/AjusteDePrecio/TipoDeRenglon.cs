/*
 * Names two kinds of row: Tipo is zero and MarcaAjuste is one.
 */
using System.Runtime.CompilerServices;

namespace Opus.BusinessComponents.AjusteDePrecio
{
	public enum TipoDeRenglon
	{
		Tipo,
		MarcaAjuste
	}
}
