/*
 * Holds two receive switches and keeps the ParametersManager passed in at construction.
 */
using JalreRex.Commons.Services;

namespace Opus.Control.Commons.ConfigSettings
{
	public class RecibirDesdeOdooSettings
	{
		/// <summary>
		/// Both switches start true until set otherwise.
		/// </summary>
		public bool RecibirPagos { get; set; } = true;

		public bool RecibirBodega { get; set; } = true;

		/// <summary>
		/// Only stored; neither switch reads it.
		/// </summary>
		private readonly ParametersManager parameters;

		public RecibirDesdeOdooSettings(ParametersManager parametersManager)
		{
			parameters = parametersManager;
		}
	}
}
