namespace Opus.BusinessDomain.Recursos
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Dominio de Familia.
    /// </summary>
    public class Familia : IDomainObject
    {
        /// <summary>
        /// Valor de respaldo para el campo que almacena la propiedad <see cref="Nombre"/>.
        /// </summary>
        private string nombre;

        /// <summary>
        /// Inicializa una instancia de la clase Familia.
        /// </summary>
        public Familia()
        {
            this.Nombre = string.Empty;
            this.Subfamilias = new List<Subfamilia>();
        }

        /// <summary>
        /// Inicializa una instancia de la clase Familia.
        /// </summary>
        /// <param name="nombre">Descripción de la Familia.</param>
        public Familia(string nombre)
            : this()
        {
            this.Nombre = nombre;
        }

        /// <summary>
        /// Regresa la representación en cadena del objeto.
        /// </summary>
        /// <returns>Representación en cadena del objeto.</returns>
        public override string ToString()
        {
            return this.Nombre;
        }

        /// <summary>
        /// Obtiene o establece el ID del objeto.
        /// </summary>
        /// <value>Valor entero que representa el ID del objeto.</value>
        public virtual int Oid { get; set; }

        /// <summary>
        /// Obtiene o establece nombre de la propiedad del objeto.
        /// </summary>
        public virtual string Nombre
        {
            get
            {
                // The getter trims and the setter stores the value raw. So equality, the hash and
                // ToString all see the trimmed name, while the stored field may still hold the
                // spaces.
                return this.nombre == null ? null : nombre.Trim();
            }

            set
            {
                this.nombre = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la colección de objetos <see cref="Subfamilia"/> de la Familia.
        /// </summary>
        /// <value>Colección de objetos <see cref="Subfamilia"/>.</value>
        public virtual IList<Subfamilia> Subfamilias { get; protected set; }

        /// <summary>
        /// Compara la instancia actual con el Objeto pasado como parámetro para determinar si son iguales.
        /// </summary>
        /// <param name="obj">Objeto con el que se compara la instancia actual.</param>
        /// <returns>True si las instancias son iguales.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            var o = obj as Familia;
            // Equality uses only the trimmed name, ignoring case. A null name on this side throws.
            return o != null && this.Nombre.Equals(o.Nombre, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Calcula el código Hash.
        /// </summary>
        /// <returns>Código hash.</returns>
        public override int GetHashCode()
        {
            // The hash uses only the name, ignoring case, in the same way as Equals.
            if (string.IsNullOrEmpty(this.Nombre))
            {
                return string.Empty.GetHashCode();
            }

            return StringComparer.OrdinalIgnoreCase.GetHashCode(this.Nombre);
        }

        /// <summary>
        /// Agrega una nueva sub familia.
        /// </summary>
        /// <param name="descripcion">Dato a agregar.</param>
        /// <returns>La instancia de la subfamilia agregada.</returns>
        public virtual Subfamilia AgregarSubfamilia(string descripcion)
        {
            // Duplicates are checked with an exact, case-sensitive match on the name, unlike the
            // case-insensitive equality of families.
            var subF = this.Subfamilias.FirstOrDefault(s => s.Nombre.Equals(descripcion));

            if (subF != null)
            {
                throw new ArgumentException("La subfamilia " + descripcion + " ya existe.");
            }

            subF = new Subfamilia(this, descripcion);
            this.Subfamilias.Add(subF);

            return subF;
        }

        /// <summary>
        /// Quitar una sub familia.
        /// </summary>
        /// <param name="descripcion">Dato a quitar.</param>
        /// <returns>La subfamilia removida.</returns>
        public virtual Subfamilia QuitarSubfamilia(string descripcion)
        {
            // The same exact, case-sensitive match is used here. A name that differs only in case
            // is reported as not found.
            var subF = this.Subfamilias.FirstOrDefault(s => s.Nombre.Equals(descripcion));

            if (subF == null)
            {
                throw new ArgumentException("La subfamilia " + descripcion + " no es una subfamilia de " + this.Nombre + ".");
            }

            // Hands the object itself to the overload, so the removal goes through IList.Remove
            // and uses the subfamily's own equality.
            this.QuitarSubfamilia(subF);

            return subF;
        }

        /// <summary>
        /// Elimina una <see cref="Subfamilia"/>.
        /// </summary>
        /// <param name="subfamilia">Instancia de subfaamilia a eliminar.</param>
        public virtual void QuitarSubfamilia(Subfamilia subfamilia)
        {
            if (subfamilia == null)
            {
                return;
            }

            this.Subfamilias.Remove(subfamilia);
        }
    }
}
