/*
 * Two audit states: Utilizado is zero and the default, NoUtilizado is one.
 */
using System.Runtime.CompilerServices;

namespace Opus.BusinessComponents.Services
{
	public enum TipoElementoAuditado
	{
		Utilizado,
		NoUtilizado
	}
}
