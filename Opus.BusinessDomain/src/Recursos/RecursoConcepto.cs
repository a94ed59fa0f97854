/*
 * Models a composite resource whose rate is held by its Matriz. Setting a rate updates the Matriz,
 * copies its totals into the unit and currency costs, then recalculates costs including children.
 */
using System;
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.Recursos
{
	public class RecursoConcepto : Recurso
	{
		public RecursoConcepto()
			: base(TipoDeRecurso.Concepto)
		{
			Composicion = ComposicionDeRecurso.Compuesto;
		}

		public virtual decimal Rendimiento
		{
			get { return Matriz.Rendimiento; }
		}

		public override ComposicionDeRecurso Composicion
		{
			get { return base.Composicion; }
		}

		public virtual void EstablecerRendimiento(decimal rendimiento, RecalculoInfo recalculoInfo)
		{
			// A zero or negative rate throws before the Matriz is touched, so a failed call leaves
			// every cost unchanged.
			if (rendimiento <= decimal.Zero)
			{
				throw new ArgumentOutOfRangeException("rendimiento", "El rendimiento no puede ser menor o igual a cero");
			}
			Matriz.EstablecerRendimiento(rendimiento, recalculoInfo);
			// The Matriz must be updated first so that the totals copied here already reflect the
			// new rate.
			CostoUnitario = Matriz.Total;
			CostoMonedaNacional = Matriz.TotalMoneda1;
			CostoMonedaExtranjera = Matriz.TotalMoneda2;                        
            RecalculaCostos(recalculoInfo, true);
		}
	}
}
