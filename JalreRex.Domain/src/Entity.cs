namespace JalreRex.Domain
{
    using System.Collections;
    using Jalrerex.Commons.Data.Atributos;
    using JalreRex.Data.Services.UserDefinedFields;

    /// <summary>
    /// Clase que define las propiedades básicas de cualquier entidad.<br/>
    /// Id.<br/>
    /// Version.<br/>
    /// Clave.<br/>
    /// Descripción.
    /// </summary>
    public class Entity : IEntity, IEntityDTO, IUserDefinedFields, IAttachable
    {
        /// <summary>
        /// Clave primaria interna en la base de datos.
        /// </summary>
        private int id;

        /// <summary>
        /// Clave única de la entidad, que el usuario puede usar.
        /// </summary>
        private string clave;

        /// <summary>
        /// Campos definidos por el usuario.
        /// </summary>
        protected IDictionary userDefinedFields;

        /// <summary>
        /// indica si el campo Udf causó algún error.
        /// </summary>
        protected IDictionary udfError;

        /// <summary>
        /// GUID de la entidad, para importación y exportación.
        /// </summary>
        private string guid;

        /// <summary>
        /// Número de versión de la entidad, para control optimista de la concurrencia.
        /// </summary>
        private int version;

        /// <summary>
        /// Descripciíon de la entidad: normalmente un campo de 100 carácteres o de menos.
        /// </summary>
        private string descripcion;

        /// <summary>
        /// Id del adjunto relacionado con la entidad
        /// </summary>
        private int attachId;

        /// <summary>
        /// Total de adjuntos relacionados con la entidad
        /// </summary>
        private int totalAdjuntos;

        /// <summary>
        /// Clave única interna en la base de datos.
        /// </summary>
        public virtual int Id
        {
            // Internal key; zero until it is assigned.
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// GUID de la entidad, para importación y exportación.
        /// </summary>
        [Reportable(false)]
        public virtual string Guid
        {
            get
            {
                return this.guid;
            }

            set
            {
                this.guid = value;
            }
        }

        /// <summary>
        /// Versión o N° concurrencia de la entidad en la base de datos.
        /// </summary>
        [Reportable(false)]
        public virtual int Version
        {
            // Concurrency number; this class only stores it and never increments it.
            get
            {
                return this.version;
            }

            set
            {
                this.version = value;
            }
        }

        /// <summary>
        /// Clave única de la entidad.
        /// </summary>
        public virtual string Clave
        {
            get
            {
                return this.clave;
            }

            set
            {
                this.clave = value;
            }
        }

        /// <summary>
        /// Descripción de la entidad.
        /// </summary>
        [Reportable(false)]
        public virtual string Descripcion
        {
            get
            {
                return this.descripcion;
            }

            set
            {
                this.descripcion = value;
            }
        }

        /// <summary>
        /// Holds the values of user-defined fields. It is set from outside; this class never
        /// creates it, so it starts as null.
        /// </summary>
        [Reportable(false)]
        public virtual IDictionary UserDefinedFields
        {
            get
            {
                return this.userDefinedFields;
            }

            set
            {
                this.userDefinedFields = value;
            }
        }

        /// <summary>
        /// Per-field errors for user-defined fields, kept beside UserDefinedFields. It also starts
        /// as null.
        /// </summary>
        [Reportable(false)]
        public virtual IDictionary UdfError
        {
            get
            {
                return this.udfError;
            }

            set
            {
                this.udfError = value;
            }
        }

        /// <summary>
        /// Id of the related attachment. It is zero until it is assigned.
        /// </summary>
        [Reportable(false)]
        public virtual int AttachId
        {
            get
            {
                return this.attachId;
            }

            set
            {
                this.attachId = value;
            }
        }

        /// <summary>
        /// Number of attachments related to the entity. It is stored as given and not worked out
        /// from AttachId.
        /// </summary>
        [Reportable(false)]
        public virtual int TotalAdjuntos
        {
            get
            {
                return this.totalAdjuntos;
            }

            set
            {
                this.totalAdjuntos = value;
            }
        }

        /// <summary>
        /// Duplica los valores de la colección de UDFs.
        /// </summary>
        /// <returns>Colección duplicada.</returns>
        public virtual IDictionary CloneUserDefinedFields()
        {
            // Diccionario por si son muchos campos, algo casi imposible
            IDictionary clone = new Hashtable(this.UserDefinedFields.Count);

            // recorremos los campos, sólo necesitamos duplicar los valores no los noms de campo
            IDictionaryEnumerator enumerator = this.UserDefinedFields.GetEnumerator();
            // Only keys and values are copied into a new Hashtable. Each value object is shared
            // with the original, so changing a value's contents shows in both, while replacing an
            // entry in one does not. If UserDefinedFields is null this throws before reaching
            // here, since Count is read first.
            while (enumerator.MoveNext())
            {
                // Keys come from an existing dictionary, so they are already unique and Add does
                // not meet a duplicate. An empty source gives an empty clone.
                clone.Add(enumerator.Key, enumerator.Value);
            }

            return clone;
        }
    }
}
