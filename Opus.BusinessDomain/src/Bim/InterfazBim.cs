/*
 * Carries one record keyed by Oid: an element id, a size string, two key strings and a decimal
 * quantity. Each property is virtual and reads or writes its backing field without checks, so
 * nulls, duplicate keys and negative quantities pass through unchanged.
 */
namespace Opus.BusinessDomain.Bim
{
    public class InterfazBim
    {
        public InterfazBim() { }

        int oid;
        public virtual int Oid
        {
            get { return oid; }
            set { oid = value; }
        }

        int idElemento;
        public virtual int IdElemento
        {
            get { return idElemento; }
            set { idElemento = value; }
        }

        string tamano;
        public virtual string Tamano
        {
            get { return tamano; }
            set { tamano = value; }
        }

        string claveAgrupador;
        public virtual string ClaveAgrupador
        {
            get { return claveAgrupador; }
            set { claveAgrupador = value; }
        }

        string claveMatriz;
        public virtual string ClaveMatriz
        {
            get { return claveMatriz; }
            set { claveMatriz = value; }
        }

        decimal cantidad;
        public virtual decimal Cantidad
        {
            get { return cantidad; }
            set { cantidad = value; }
        }
    }
}
