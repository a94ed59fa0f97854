namespace JalreRex.Commons.Services.DataBackup
{
    /// <summary>
    /// Da la versión del sistema, que nombra las cadenas de conexión del respaldo ("PRO - 9.0.0.25")
    /// y la versión para la que se generan las bases restauradas.
    /// </summary>
    public class OBSERVACION
    {
        /// <summary>
        /// La versión del ensamblado del programa.
        /// </summary>
        public string GetVersion()
        {
            return typeof(OBSERVACION).Assembly.GetName().Version.ToString();
        }
    }
}
