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

        public DataBaseConfig() { }
    }
}
