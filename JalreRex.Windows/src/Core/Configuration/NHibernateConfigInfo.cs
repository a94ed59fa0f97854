/*
 * Holds the settings for an NHibernate setup: a configuration path, an entities assembly name, and
 * an assembly together with its mapping file names. Each property reads and writes its field with
 * no checks, so null or empty values pass through.
 */
using System.Configuration;

namespace JalreRex.Windows.Core.Configuration
{
    public class NHibernateConfigInfo
    {
        private string _nHibernateConfigPath;

        private string _entitiesAssemblyName;

        private string _mappingFilesAssembly;

        private string[] _mappingFiles;

        public string NHibernateConfigPath
        {
            get { return _nHibernateConfigPath; }
            set { _nHibernateConfigPath = value; }
        }

        public string EntitiesAssemblyName
        {
            get { return _entitiesAssemblyName; }
            set { _entitiesAssemblyName = value; }
        }

        public string MappingFilesAssembly
        {
            get { return _mappingFilesAssembly; }
            set { _mappingFilesAssembly = value; }
        }

        /// <summary>
        /// The setter stores the array reference itself, so later edits to that array show through
        /// this property.
        /// </summary>
        public string[] MappingFiles
        {
            get { return _mappingFiles; }
            set { _mappingFiles = value; }
        }
    }
}
