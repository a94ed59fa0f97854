using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using JalreRex.Windows.Views.DataTransfer;

namespace Opus.BusinessComponents
{
	/// <summary>
	/// Marked serializable, so renaming properties can break previously serialized data.
	/// </summary>
	[Serializable]
	public class OpusGenioDTO : ViewDataDTO
	{
		public string NombreMatriz { get; private set; }

		public string RutaMatriz { get; private set; }
	}
}
