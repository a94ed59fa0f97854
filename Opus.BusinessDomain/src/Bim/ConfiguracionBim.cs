/*
 * Holds a configuration record with an integer Oid, a connection-data string and an integer
 * BorrarConceptos value; each member is virtual and only stores its value.
 */
namespace Opus.BusinessDomain.Bim
{
    public class ConfiguracionBim
    {
        public ConfiguracionBim() { }

        public  virtual int Oid
             { get; set; }

        string datosConexion;
        public virtual string DatosConexion
        {
            get { return datosConexion; }
            set { datosConexion = value; }
        }

        int borrarConceptos;
        public virtual int BorrarConceptos
        {
            get { return borrarConceptos; }
            set { borrarConceptos = value; }
        }
    }
}
