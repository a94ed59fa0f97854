/*
 * Holds one string setting and keeps the ParametersManager passed in at construction.
 */
using JalreRex.Commons.Services;

namespace Opus.Control.Commons.ConfigSettings
{
	public class NotificacionesSettings
	{
		/// <summary>
		/// Null until assigned, since the constructor leaves it unset.
		/// </summary>
		public string RutaReporteNotificacionContratista { get; set; }
		private readonly ParametersManager parameters;

		public NotificacionesSettings(ParametersManager parametersManager)
		{
			parameters = parametersManager;
		}
	}
}
