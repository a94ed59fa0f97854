namespace Opus.BusinessDomain.ProgramaDeObra
{
    /// <summary>
    /// Entry point of the work programme's shared state: the configurator that knows which
    /// calendar the programme is working with.
    /// </summary>
    public static class ProgramaService
    {
        private static readonly ConfiguradorDePrograma configurador = new ConfiguradorDePrograma();

        public static ConfiguradorDePrograma Configurador
        {
            get { return configurador; }
        }
    }
}
