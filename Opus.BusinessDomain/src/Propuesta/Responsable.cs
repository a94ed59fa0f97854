using JalreRex.Commons.Data;

namespace Opus.BusinessDomain.Propuesta
{
    /// <summary>
    /// Representa a un responsable de la celebración de un concurso, por parte de la empresa concursante o la administración del concurso.
    /// </summary>
    public abstract class Responsable : IDomainObject
    {
        /// <summary>
        /// Cargo que desempeña el responsable dentro de propuesto.
        /// </summary>
        private string cargo;

        /// <summary>
        /// Nombre del responsable.
        /// </summary>
        private string nombre;

        /// <summary>
        /// Construye una nueva instancia de la clase.
        /// </summary>
        public Responsable()
        {
            
        }

        /// <summary>
        /// Construye una nueva instancia de la clase.
        /// </summary>
        /// <param name="unNombre">Nombre del responsable.</param>
        /// <param name="unCargo">Cargo en la en el que desempeña sus funciones.</param>
        public Responsable(string unNombre, string unCargo) : this()
        {
            // Name and job title are stored as given, with no check for null or empty. The
            // parameterless constructor leaves both null until they are assigned.
            nombre = unNombre;
            cargo = unCargo;
        }

        #region Propiedades

        /// <summary>
        /// Obtiene o establece el identificador único de la entidad.
        /// </summary>
        public virtual int Oid
        {
            get;
            set;
        }

        /// <summary>
        /// Obtiene el cargo del responsable.
        /// </summary>
        public virtual string Cargo
        {
            get { return cargo; }
            set { cargo = value; }
        }

        /// <summary>
        /// Obtiene el nombre del responsable.
        /// </summary>
        public virtual string Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }
        #endregion
    }
}
