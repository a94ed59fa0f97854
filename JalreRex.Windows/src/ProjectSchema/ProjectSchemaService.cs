/*
 * Looks up a project type's schema by name in an XML configuration file. The file sits in the
 * common application path taken from the IoC container; when that path is empty, the file name is
 * resolved against the current directory. Each lookup deserializes the whole file into a
 * ProjectTypeList and indexes it by name.
 */
using System;
using JalreRex.Windows.ProjectSchema.Interfaces;
using Jalrerex.Container;
using System.Xml;
using JalreRex.Commons.Services;
using System.IO;

namespace JalreRex.Windows.ProjectSchema
{
    public class ProjectSchemaService : IProjectSchemaService
    {
        #region Campos propios

        private readonly string fileName;
        private string filePath;

        #endregion

        #region Constructor

        public ProjectSchemaService(string fileName)
        {
            this.fileName = fileName;
            // Resolving PathProviderService here means the container must be configured before
            // construction. FilePath can be overwritten afterwards to point somewhere else.
            FilePath = IocContainer.Instance.GetContainer().Resolve<PathProviderService>().CommonApplicationPath;
            
        }

        #endregion

        #region Propiedades

        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// A null or empty name throws ArgumentNullException, and a missing file throws
        /// FileNotFoundException. Any failure while reading is rethrown as an XmlException that
        /// wraps the cause. That includes a name not in the list, where the KeyedCollection indexer
        /// throws KeyNotFoundException.
        /// </summary>
        public IProjectType GetProjectType(string projectType)
        {
            if (string.IsNullOrEmpty(projectType))
            {
                throw new ArgumentNullException("projectType");
            }
            if (File.Exists(GetFileName()) == false)
            {
                throw new FileNotFoundException(
                    string.Format("El archivo de configuración {0} no existe en la ruta especificada", GetFileName()));
            }
            try
            {
                ProjectTypeList projectTypeList =
                    XmlSerializationService.Deserialize<ProjectTypeList>(GetFileName());
                return projectTypeList[projectType];
            }
            catch (Exception exception)
            {
                throw new XmlException(
                    string.Format("No ha sido posible obtener el esquema del proyecto {0} desde {1}",
                    projectType, GetFileName()), exception);
            }
        }

        private string GetFileName()
        {
            if (!string.IsNullOrEmpty(FilePath))
            {
                return Path.Combine(FilePath, fileName);
            }
            // Path.GetFullPath resolves a relative file name against the process's current
            // directory.
            return Path.GetFullPath(fileName);
        }

        #endregion
    }
}
