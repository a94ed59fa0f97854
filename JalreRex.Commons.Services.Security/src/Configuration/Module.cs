using System.Runtime.Serialization;

namespace JalreRex.Commons.Services.Security.Configuration {
    /// <summary>
    /// The application module a document type belongs to.
    /// </summary>
    [DataContract]
    class Module {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
