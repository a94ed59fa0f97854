/*
 * Holds seven boolean switches and keeps the ParametersManager passed in at construction.
 */
using JalreRex.Commons.Services;

namespace Opus.Control.Commons.ConfigSettings
{
	public class AutorizacionesSettings
	{
		/// <summary>
		/// Each switch starts true, so a new instance considers every category until one is turned
		/// off.
		/// </summary>
		public bool ConsiderarContratos { get; set; } = true;
		public bool ConsiderarOrdenesDeCambio { get; set; } = true;
		public bool ConsiderarEstimaciones { get; set; } = true;
		public bool ConsiderarRequisiciones { get; set; } = true;
		public bool ConsiderarBodega { get; set; } = true;
		public bool ConsiderarConsumos { get; set; } = true;
		public bool ConsiderarPagos { get; set; } = true;
		/// <summary>
		/// Only stored by the constructor; the switches neither read from nor write to it.
		/// </summary>
		private readonly ParametersManager parameters;

		public AutorizacionesSettings(ParametersManager parametersManager)
		{
			parameters = parametersManager;
		}
	}
}
