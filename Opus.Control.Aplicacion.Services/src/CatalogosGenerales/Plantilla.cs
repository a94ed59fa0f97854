/*
 * Generic data-contract wrapper that serializes a list of T items as one object.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Opus.Control.Aplicacion.Services.CatalogosGenerales
{
    [DataContract]
    public class Plantilla<T>
    {
        [DataMember]
        public List<T> Serializables { get; set; }
    }
}
