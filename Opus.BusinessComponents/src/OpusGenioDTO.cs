/*
 * Serializable view data transfer object that passes its four constructor arguments straight to
 * ViewDataDTO and adds two string properties, NombreMatriz and RutaMatriz, which only code inside
 * this class can set.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using JalreRex.Gui.DataTransfer;

namespace Opus.BusinessComponents
{
	[Serializable]
	public class OpusGenioDTO : ViewDataDTO
	{
		public OpusGenioDTO(string projectSessionId, string viewDescriptor, object dto, DataTransferOperation dataTransferOperation)
			: base(projectSessionId, viewDescriptor, dto, dataTransferOperation)
		{
		}

		public string NombreMatriz { get; private set; }

		public string RutaMatriz { get; private set; }
	}
}
