/*
 * Orders TipoDeRecurso values by their underlying integer, returning exactly -1, 0 or 1.
 */
using System.Collections.Generic;

namespace Opus.BusinessDomain.Recursos {
	public class TipoDeRecursoComparer : IComparer<TipoDeRecurso>
	{
		public int Compare(TipoDeRecurso x, TipoDeRecurso y)
		{
			var xInt = (int)x;
			var yInt = (int)y;
			
			if (xInt > yInt)
				return 1;

			if (xInt < yInt)
				return -1;

			return 0;
		}
	}
}
