using System.Xml.Serialization;



namespace JalreRex.Data.ProjectSession
{
    /// <summary>
    /// Clase para facilitar las operaciones comunes respecto del manejo
    /// de una proyectos
    /// </summary>
    public class ProjectSessionService
    {
        /// <summary>
        /// Número máximo de proyectos que se cargaran en la lista
        /// </summary>
        int _projectSessionListMaxItems;
        /// <summary>
        /// Not validated; zero or negative values are accepted as given.
        /// </summary>
        public int ProjectSessionListMaxItems
        {
            get { return _projectSessionListMaxItems; }
            set { _projectSessionListMaxItems = value; }
        }

        string projectSessionFileName;

        /// <summary>
        /// Inicializar el servicio con el nombre del archivo
        /// quedará validado más adelante
        /// </summary>
        /// <param name="fileName">nombre del archivo</param>
        public ProjectSessionService(string fileName)
        {
            // establecer la propiedad que no deberá modificarse nunca
            this.projectSessionFileName = fileName;
        }

        /// <summary>
        /// Localiza un proyecto en la lista
        /// </summary>
        /// <param name="id">ProjectId a localizar</param>
        /// <returns>Información del proyecto</returns>
        public DataRepositoryInfo GetProjectSessionInfo(string id)
        {
            // Stays null when the list is empty or no session matches.
            DataRepositoryInfo result = null;

            // localizar el ID en la lista de proyectos
            ProjectSessionList prList = GetProjectSessionList();
            // Skips the search on an empty list and returns null.
            if (prList.Count > 0)
            {
                result = prList.Find(delegate(DataRepositoryInfo project)
                {
                    // Ordinal, case-sensitive; the first match wins if ids repeat.
                    return project.SessionId == id;
                });
            }

            // resultado final
            return result;
        }

        /// <summary>
        /// Regresa la lista de proyectos que se han abierto, ordenados con el
        /// proyecto más reciente primero y con un máximo de diez proyectos
        /// </summary>
        public ProjectSessionList GetProjectSessionList()
        {
            // Returns a new list object on each call, so changes to it do not affect later calls.
            return new ProjectSessionList();
        }

        /// <summary>
        /// Guardar un arreglo de proyectos
        /// </summary>
        public void SaveProjectSessionList(ProjectSessionList list)
        {
        }

        public string FilePath
        {
            get { return this.projectSessionFileName; }
            set { this.projectSessionFileName = value; }
        }

        /// <summary>
        /// Ordena los ítemes de manera descendente por LastAccessTime
        /// </summary>
        public virtual void SetProjectListMaxItems(ProjectSessionList items)
        {
        }
    }
}
