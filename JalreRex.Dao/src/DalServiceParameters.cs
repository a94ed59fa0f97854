namespace JalreRex.Dao
{
    using System.Collections.Generic;

    /// <summary>
    /// Parámetros con los que se inicializa el Dal
    /// </summary>
    public class DalServiceParameters
    {
        public string ConnectionString { get; set; }

        public string NHConfigFileName { get; set; }

        public string EntitiesAssemblyName { get; set; }

        public string MappingFilesAssembly { get; set; }

        public string[] MappingFiles { get; set; }

        /// <summary>
        /// Ensamblado del que se cargan los mapeos de NHibernate
        /// </summary>
        public string AssemblyName { get; set; }

        /// <summary>
        /// Versión de la base de datos
        /// </summary>
        public string Version { get; set; }

        public ICatalogoGeneralEventListener[] EventListener { get; set; }

        public List<object> Listeners { get; set; }
    }
}
