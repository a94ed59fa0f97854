/*
 * Groups a ParametersManager with authorization settings, raises property-change notifications and
 * saves through the manager.
 */
using JalreRex.Commons.Services;
using System.ComponentModel;

namespace Opus.Control.Commons.ConfigSettings
{
	public class SettingsUserModulo2 : INotifyPropertyChanged
	{
		public ParametersManager ParamsManager { get; private set; }

		public AutorizacionesSettings AutorizacionesParams;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Copying to a local means a handler removed by another thread after the check cannot
			// cause a null call.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Delegates to ParamsManager, which must be non-null.
		/// </summary>
		public void Save()
		{
			this.ParamsManager.Save();
		}
	}
}
