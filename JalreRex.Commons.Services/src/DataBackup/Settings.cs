namespace JalreRex.Commons.Services.DataBackup
{
    /// <summary>
    /// Ajustes del programa que lee el respaldo: DbFactory antepone su valor a los nombres de las
    /// cadenas de conexión ("System.Data.SqlClient.PRO - 9.0.0.25").
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("System.Data.SqlClient")]
        public string DbFactory
        {
            get
            {
                return ((string)(this["DbFactory"]));
            }
        }
    }
}
