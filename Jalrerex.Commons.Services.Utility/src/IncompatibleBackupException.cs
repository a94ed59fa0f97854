namespace Jalrerex.Commons.Services.Utility.DataBaseManagement
{
    using System;

    /// <summary>
    /// El servidor no puede leer el respaldo: lo escribió una versión de SQL Server más reciente, o no es un respaldo.
    /// </summary>
    public class IncompatibleBackupException : Exception
    {
        public IncompatibleBackupException(Exception innerException)
            : base(innerException.Message, innerException)
        {
        }
    }
}
