/*
 * A stored FSR category with a name, a description, a workbook kept as raw bytes and a default
 * flag; its text form is the name alone.
 */
namespace Opus.BusinessDomain.Recursos.FSR
{
    public class CategoriaFasar : IDomainObject
    {
        public virtual int Oid { get; set; }

        public virtual string Nombre { get; set; }

        public virtual string Descripcion { get; set; }

        public virtual byte[] LibroFasar { get; set; }

        public virtual bool Predeterminado { get; set; }

        public override string ToString()
        {
            return Nombre;
        }
    }
}
