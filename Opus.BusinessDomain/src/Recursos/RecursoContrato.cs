/*
 * A simple contract resource whose contract kind starts as Subcontrato and raises a change
 * notification only when set to a different value.
 */
#pragma warning disable 1591

namespace Opus.BusinessDomain.Recursos
{
	public class RecursoContrato : Recurso
	{
		private TipoDeContrato tipoDeContrato;

		internal RecursoContrato()
			: base(TipoDeRecurso.Contrato)
		{
			Composicion = ComposicionDeRecurso.Simple;
			tipoDeContrato = TipoDeContrato.Subcontrato;
		}

		public virtual TipoDeContrato TipoDeContrato
		{
			get { return tipoDeContrato; }
			set
			{
				if (tipoDeContrato == value)
				{
					return;
				}
				tipoDeContrato = value;
				OnPropertyChanged("TipoDeContrato");
			}
		}
	}
}
