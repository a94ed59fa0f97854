using System.Runtime.Serialization;

namespace JalreRex.Commons.Services.Security.Configuration {
    /// <summary>
    /// The permission schema: the document types and, under each, its security objects and actions.
    /// </summary>
    [DataContract]
    class SecurityConfiguration {
        public SecurityConfiguration() {
            this.DocumentTypes = new DocumentTypeCollection();
        }

        [DataMember]
        public DocumentTypeCollection DocumentTypes { get; set; }
    }
}
