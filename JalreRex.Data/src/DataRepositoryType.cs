namespace JalreRex.Data
{
    /// <summary>
    /// Tipo de repositorio de datos
    /// </summary>
    public enum DataRepositoryType
    {
        /// <summary>
        /// CreateForServer builds a string only for Server; Express and LocalDb make it return
        /// null.
        /// </summary>
        Server = 0,
        Express = 1,
        LocalDb = 2
    }
}
