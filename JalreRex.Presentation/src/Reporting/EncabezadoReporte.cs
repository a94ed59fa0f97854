/*
 * Holds a named report header whose content is a byte array; Oid and Predeterminado carry
 * JsonIgnore, so JSON output keeps only Nombre and Encabezado.
 */
using Newtonsoft.Json;

namespace JalreRex.Presentation.Reporting
{
    public class EncabezadoReporte
    {

        [JsonIgnore]
        public virtual int Oid
        {
            get; set;
        }

        public virtual string Nombre 
        { 
            get; set; 
        }

        [JsonIgnore]
        public virtual bool Predeterminado
        { 
            get; set; 
        }

        public virtual byte[] Encabezado
        { 
            get; set; 
        }

        /// <summary>
        /// Has an empty body here; it is virtual, so subclasses can override it.
        /// </summary>
        protected internal virtual void EvictToCopy()
        {

        }
    }
}
