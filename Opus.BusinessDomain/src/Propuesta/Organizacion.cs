using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using Jalrerex.Commons.Data.Atributos;

namespace Opus.BusinessDomain.Propuesta
{
    /// <summary>
    /// Coloca los datos básicos de identificación de una organización
    /// los cuales serán usados posteriormente en la creación de los reportes preliminares y definitivos.
    /// </summary>
    public abstract class Organizacion : IDomainObject
    {
        /// <summary>
        /// Almacena el correo electrónico de la organización.
        /// </summary>
        private string correoElectronico;

        /// <summary>
        /// Almacena el número de fax de la organización.
        /// </summary>
        private string fax;

        /// <summary>
        /// Almacena el nombre de la organización.
        /// </summary>
        private string nombre;

        /// <summary>
        /// Almacena el número telefónico de la organización.
        /// </summary>
        private string telefono;

        /// <summary>
        /// Almacena la dirección de la organización.
        /// </summary>
        private Direccion ubicacion;

        /// <summary>
        /// Almacena los datos de los responsables de la organización.
        /// </summary>
        private IList<Responsable> responsables;

        /// <summary>
        /// Almacena el nombre del archivo de logotipo seleccionado.
        /// </summary>
        private string logotipoNombre;

        /// <summary>
        /// Almacena los datos de la cadena de bytes que forma el archivo del logotipo.
        /// </summary>
        private string logotipoAdjunto;

        /// <summary>
        /// Almacena la imagen del logotipo de la organización.
        /// </summary>
        private Image logotipo;

        /// <summary>
        /// Every text field starts as an empty string and the address and contact list are created
        /// here, so a new organization has no null fields.
        /// </summary>
        public Organizacion()
        {
            this.nombre = string.Empty;
            this.correoElectronico = string.Empty;
            this.fax = string.Empty;
            this.telefono = string.Empty;
            this.ubicacion = new Direccion(string.Empty, string.Empty, string.Empty, string.Empty);
            this.responsables = new List<Responsable>();
            this.logotipoNombre = string.Empty;
            this.logotipoAdjunto = string.Empty;
        }

		public virtual int Oid { get; set; }

        /// <summary>
        /// Recupera o establece el correo electrónico de la organización.
        /// </summary>
        public virtual string CorreoElectronico
        {
            get
            {
                return this.correoElectronico;
            }
            set
            {
                this.correoElectronico = value;
            }
        }

        /// <summary>
        /// Recupera o establece el número de fax de la organización.
        /// </summary>
        public virtual string Fax
        {
            get
            {
                return this.fax;
            }
            set
            {
                this.fax = value;
            }
        }

        /// <summary>
        /// Recupera o establece el nombre de la organización.
        /// </summary>
        public virtual string Nombre
        {
            get
            {
                return this.nombre;
            }
            set
            {
                this.nombre = value;
            }
        }

        /// <summary>
        /// Recupera o establece el número telefónico de la organización.
        /// </summary>
        public virtual string Telefono
        {
            get
            {
                return this.telefono;
            }
            set
            {
                this.telefono = value;
            }
        }

        /// <summary>
        /// Recupera o establece la dirección de la organización.
        /// </summary>
        [DisplayName("Direccion")]
        public virtual Direccion Ubicacion
        {
			get
			{
				return this.ubicacion;
			}
            set
            {
                this.ubicacion = value;
            }
        }

        /// <summary>
        /// Recupera o establece los datos de los responsables de la organización.
        /// </summary>
        [Reportable(false)]
        public virtual IList<Responsable> Responsables
        {
         get
            {
                return this.responsables;
            }
            set
            {
                this.responsables = value; 
            }
        }

        /// <summary>
        /// Recupera o establece el nombre del archivo de logotipo.
        /// </summary>
        [Reportable(false)]
        public virtual string LogotipoNombre
        {
         get
            {
                return this.logotipoNombre;
            }
            set
            {
                this.logotipoNombre = value;
            }
        }

        /// <summary>
        /// Recupera o establece los datos de la cadena de bytes que forma el archivo del logotipo.
        /// </summary>
        [Reportable(false)]
        public virtual string LogotipoAdjunto
        {
         get
            {
                return this.logotipoAdjunto;
            }
            set
            {
                this.logotipoAdjunto = value;
                // Clears the cached image so the next read of Logotipo decodes the new data.
                this.logotipo = null;
            }
        }

        /// <summary>
        /// Recupera una referencia de la imagen del logotipo para manipularse en el programa.
        /// </summary>
        public virtual Image Logotipo
        {
         get
            {
                // Decodes the image once and keeps it in the cache. An empty attachment gives
                // null, and invalid Base64 throws here on read.
                if (this.logotipo == null && !string.IsNullOrEmpty(this.LogotipoAdjunto))
                {
                    // The stream is left open, because GDI+ images need their source stream while
                    // the image is in use.
                    this.logotipo = Image.FromStream(new MemoryStream(Convert.FromBase64String(LogotipoAdjunto)));
                }
                return this.logotipo;
            }
        }

        /// <summary>
        /// Crea un objeto de responsable.
        /// </summary>
        /// <param name="nombre">Nombre del responsable.</param>
        /// <param name="cargo">Cargo del responsable.</param>
        /// <returns>Instancia del objeto responsable.</returns>
        protected abstract Responsable CrearResponsable(string nombre, string cargo);

        /// <summary>
        /// Agrega un responsable a la organización.
        /// </summary>
        /// <param name="responsableNombre">Nombre del responsable.</param>
        /// <param name="responsableCargo">Cargo del responsable.</param>
        public virtual void AgregarResponsable(string responsableNombre, string responsableCargo)
        {
            // Uses the Responsables property, so it throws if that list has been set to null. The
            // remove methods check for null instead.
            this.Responsables.Add(this.CrearResponsable(responsableNombre, responsableCargo));
        }

        /// <summary>
        /// Remueve un responsable de la organización.
        /// </summary>
        /// <param name="responsable">Responsable a remover.</param>
        public virtual void RemoverResponsable(Responsable responsable)
        {
            // Does nothing when there are no contacts or the list is null.
            if (this.responsables == null || this.responsables.Count == 0)
            {
                return;
            }
            this.responsables.Remove(responsable);
        }

        /// <summary>
        /// Remueve el responsable con el identificador específico.
        /// </summary>
        /// <param name="responsableOid">Id del responsable buscado.</param>
        public virtual void RemoverResponsable(int responsableOid)
        {
            Responsable responsable = this.BuscarResponsable(responsableOid);
            if (responsable != null)
            {
                this.RemoverResponsable(responsable);
            }
        }

        /// <summary>
        /// Busca un responsable para la organización.
        /// </summary>
        /// <param name="responsableOid">Identificador del objeto buscado.</param>
        /// <returns>Objeto de responsable a consultar o null en caso de no existir.</returns>
        public virtual Responsable BuscarResponsable(int responsableOid)
        {
            if (this.responsables == null)
            {
                return null;
            }

            Responsable encontrado = null;
            // Returns the first contact whose Oid matches. Contacts with a duplicate Oid after the
            // first are never found here.
            foreach (Responsable responsable in this.responsables)
            {
                if (responsable.Oid == responsableOid)
                {
                    encontrado = responsable;
                    break;
                }
            }
            return encontrado;
        }
    }
}
