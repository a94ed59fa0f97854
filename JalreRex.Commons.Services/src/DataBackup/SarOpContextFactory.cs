namespace JalreRex.Commons.Services.DataBackup
{
    /// <summary>
    /// Crea contextos sobre una base de obras de ajuste.
    /// </summary>
    public class SarOpContextFactory
    {
        private readonly string connectionString;

        public SarOpContextFactory(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public SarOpContext CreateContext()
        {
            return new SarOpContext(connectionString);
        }
    }
}
