/*
 * A data contract carrying a flag and a list of ISobrecosto. KnownType lets the serializer handle
 * Sobrecosto objects stored in that interface-typed list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Opus.BusinessDomain.Presupuesto.Sobrecostos
{
    [DataContract]
    [KnownType(typeof(Sobrecosto))]
    public class PieDePreciosSerializable
    {
        public PieDePreciosSerializable()
        {

        }

        [DataMember]
        public bool AplicarEnMonedaDeObra { get; set; }

        [DataMember]
        public List<ISobrecosto> Sobrecostos { get; set; }
    }
}
