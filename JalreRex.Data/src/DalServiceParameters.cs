namespace JalreRex.Data
{
    /// <summary>
    /// Parámetros con los que se inicializa el Dal
    /// </summary>
    public struct DalServiceParameters
    {
        /// <summary>
        /// This is a struct, so assigning or passing it copies every field, and setting a property
        /// on a copy leaves the original unchanged.
        /// </summary>
        string connectionString;
        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        string dataProvider;
        public string DataProvider
        {
            get { return dataProvider; }
            set { dataProvider = value; }
        }

        string nHConfigFileName;
        public string NHConfigFileName
        {
            get { return nHConfigFileName; }
            set { nHConfigFileName = value; }
        }

        string entitiesAssemblyName;
        public string EntitiesAssemblyName
        {
            get { return entitiesAssemblyName; }
            set { entitiesAssemblyName = value; }
        }

        string mappingFilesAssembly;
        public string MappingFilesAssembly
        {
            get { return mappingFilesAssembly; }
            set { mappingFilesAssembly = value; }
        }

        /// <summary>
        /// The array is a reference, so struct copies share the same array and edits to its
        /// elements show through every copy.
        /// </summary>
        string[] mappingFiles;
        public string[] MappingFiles
        {
            get { return mappingFiles; }
            set { mappingFiles = value; }
        }
        
        /// <summary>
        /// Nombre único de la sesión de JalreRex NH Generico
        /// </summary>
        string sessionId;
        /// <summary>
        /// Nombre único de la sesión de JalreRex NH Generico
        /// </summary>
        public string SessionId
        {
            // Each copy keeps its own session id value.
            get { return sessionId; }
            set { sessionId = value; }
        }
    }
}
