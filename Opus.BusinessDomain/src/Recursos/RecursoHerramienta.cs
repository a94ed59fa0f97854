/*
 * A simple tool resource whose factor type starts as Estandar; the setter notifies listeners only
 * when the value actually changes.
 */
#pragma warning disable 1591

namespace Opus.BusinessDomain.Recursos
{
	public class RecursoHerramienta : Recurso
	{
		private TipoFactorHerramienta tipoFactor;

		internal RecursoHerramienta()
			: base(TipoDeRecurso.Herramienta)
		{
			Composicion = ComposicionDeRecurso.Simple;
			TipoFactor = TipoFactorHerramienta.Estandar;
		}


		public virtual TipoFactorHerramienta TipoFactor
		{
			get { return tipoFactor; }
			set
			{
				if (tipoFactor == value)
				{
					return;
				}

				tipoFactor = value;

				OnPropertyChanged("TipoFactor");
			}
		}
	}
}
