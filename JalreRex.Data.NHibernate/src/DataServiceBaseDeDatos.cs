namespace JalreRex.Dao
{
    using Jalrerex.Commons.Services.Utility.DataBaseManagement;

    /// <summary>
    /// Servidor de datos con el que trabaja el Dal; su nombre se compara con el ajuste BaseDeDatosType.
    /// </summary>
    public static class DataServiceBaseDeDatos
    {
        public static DataServerType Backend { get; set; }
    }
}
