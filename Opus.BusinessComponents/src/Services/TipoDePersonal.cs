/*
 * Internal enum, visible only inside this assembly: Central is zero and Campo is one.
 */
using System.Runtime.CompilerServices;

namespace Opus.BusinessComponents.Services
{
	internal enum TipoDePersonal
	{
		Central,
		Campo
	}
}
