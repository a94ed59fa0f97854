using System;


namespace JalreRex.Data
{
    /// <summary>
    /// Members are virtual and a public parameterless constructor exists so NHibernate can create
    /// and proxy instances.
    /// </summary>
    public class DataBaseConfig
    {

        short _id;
        /// <summary>
        /// Identificador de la version Secuancial
        /// </summary>
        public virtual short Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Versión de la base de datos
        /// </summary>
        string _version;
        public virtual string Version
        {
            set { _version = value; }
            get { return _version; }
        }

        /// <summary>
        /// Módulo actualizado
        /// </summary>
        string _modulo;
        public virtual string Module
        {
            set { _modulo = value; }
            get { return _modulo; }
        }

        /// <summary>
        /// Indica si se genera o actualiza el esquema de la base de datos
        /// </summary>
        public virtual bool GenerarBaseDeDatos { get; set; }

        public virtual bool TestMode { get; set; }

        public DataBaseConfig() { }

        /// <summary>
        /// Configuración con la que se pide generar la base de datos de la versión dada.
        /// </summary>
        public DataBaseConfig(string version, bool testMode)
        {
            _version = version;
            TestMode = testMode;
            GenerarBaseDeDatos = true;
        }
    }
}
