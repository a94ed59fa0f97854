#region Using Directives

using System;

#endregion

namespace Opus.Control.Domain.Recursos
{
    /// <summary>
    /// Familia Class
    /// </summary>
    public class Familia : JalreRex.Domain.IEntity, JalreRex.Domain.IEntityDTO
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Familia class.
        /// </summary>
        public Familia()
        {
            // Each new instance gets a fresh Guid, even when the two-argument constructor is used,
            // because it chains to this one.
            this.Guid = System.Guid.NewGuid().ToString();
            // Clave and Descripcion start empty rather than null, so ToString returns an empty
            // string for a default instance.
            Clave = string.Empty;
            Descripcion = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the Familia class.
        /// </summary>
        public Familia(string clave, string descripcion)
            : this()
        {
            // The two-argument constructor can still store null here, which then makes ToString
            // return null.
            Clave = clave;
            Descripcion = descripcion;
        }
        #endregion

        #region Instance Methods
        
        /// <summary>
        /// Displays the string representation of the current object.
        /// </summary>
        public override string ToString()
        {
            // Only Clave is shown, so two families with the same Clave look identical as text.
            return this.Clave;
        }
        #endregion

        #region Instance Properties

        /// <summary>
        /// Gets or sets a Id.
        /// </summary>
        public virtual int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a Guid.
        /// </summary>
        public virtual string Guid
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a Clave.
        /// </summary>
        public virtual string Clave
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a Version.
        /// </summary>
        public virtual int Version
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a Descripcion.
        /// </summary>
        public virtual string Descripcion
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a PadreID.
        /// </summary>
        public virtual int PadreId
        {
            // PadreId is a plain integer and is not checked against any other Familia here.
            get;
            set;
        }
        #endregion
    }
}
