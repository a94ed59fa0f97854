/*
 * Holds one postal address as a mutable object: Id, Guid and Version values, a code, a type, and
 * the street, neighborhood, municipality, state, country and postal-code strings. Every property
 * is a virtual get/set over its own private field with no checks, so nulls and empty strings are
 * kept exactly as given. The only logic is the constructor's default for the type.
 */
using System;
using JalreRex.Commons.Localization;
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Domain
{
    public class Direccion : IEntity, JalreRex.Domain.IEntityDTO
    {
        private TipoDireccion tipo;

        public Direccion()
        {
            // Makes a new address Fiscal rather than leaving the enum's default value; any later
            // assignment to Tipo replaces it.
            this.tipo = TipoDireccion.Fiscal;
        }

        private int id;
        public virtual int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        private string guid;

        /// <summary>
        /// Kept as a string rather than System.Guid, so no format is enforced here.
        /// </summary>
        public virtual string Guid
        {
            get { return this.guid; }
            set { this.guid = value; }
        }

        private int version;

        public virtual int Version
        {
            get { return this.version; }
            set { this.version = value; }
        }


        /// <summary>
        /// Obtiene el código de la dirección.
        /// </summary>
        private string clave;

        public virtual string Clave
        {
            get { return this.clave; }
            set { this.clave = value; }
        }

        public virtual TipoDireccion Tipo
        {
            get { return this.tipo; }
            set { this.tipo = value; }
        }

        private string calle;

        public virtual string Calle
        {
            get { return this.calle; }
            set { this.calle = value; }
        }

        private string colonia;

        public virtual string Colonia
        {
            get { return this.colonia; }
            set { this.colonia = value; }
        }

        private string municipio;

        public virtual string Municipio
        {
            get { return this.municipio; }
            set { this.municipio = value; }
        }

        private string estado;

        public virtual string Estado
        {
            get { return this.estado; }
            set { this.estado = value; }
        }

        private string pais;

        public virtual string Pais
        {
            get { return this.pais; }
            set { this.pais = value; }
        }

        private string cp;

        /// <summary>
        /// Held as a string, so leading zeros and letters in postal codes are kept unchanged.
        /// </summary>
        public virtual string CP
        {
            get { return this.cp; }
            set { this.cp = value; }
        }
    }
}
