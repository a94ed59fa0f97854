namespace Opus.BusinessDomain.Recursos
{
    /// <summary>
    /// Equality and hashing use Oid only, so two unsaved references with the same Oid of zero are
    /// equal.
    /// </summary>
    public class ReferenciaDeIndices
    {
        public ReferenciaDeIndices() { }

        public ReferenciaDeIndices(string nombre, string paginaDeDescarga)
            : this()
        {
            this.Nombre = nombre;
            this.PaginaDeDescarga = paginaDeDescarga;
        }

        /// <summary>
        /// Identificador de la referencia.
        /// </summary>
        public virtual int Oid { get; set; }
        /// <summary>
        /// Nombre de la referencia.
        /// </summary>
        public virtual string Nombre { get; set; }
        /// <summary>
        /// Direccion del sitio web para consultar el indice de referencia.
        /// </summary>
        public virtual string PaginaDeDescarga { get; set; }

        public override string ToString()
        {
            return Nombre;
        }
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(obj, this)) return true;
            // Exact type match is required, so a subclass instance is never equal to a base
            // instance.
            if (GetType() != obj.GetType()) return false;

            var item = obj as ReferenciaDeIndices;
            return item == null ? false : item.Oid.Equals(this.Oid);
        }
        /// <summary>
        /// Matches Equals by hashing Oid alone; changing Oid while stored in a hash set loses the
        /// item.
        /// </summary>
        public override int GetHashCode()
        {
            return Oid.GetHashCode();
        }
    }
}
