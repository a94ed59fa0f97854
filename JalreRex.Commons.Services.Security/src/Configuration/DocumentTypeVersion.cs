using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace JalreRex.Commons.Services.Security.Configuration {
    /// <summary>
    /// The security objects that earlier versions of a document type had and the current one no
    /// longer holds, so that permissions granted on them can still be read.
    /// </summary>
    [DataContract]
    class DocumentTypeVersion {
        [DataMember]
        internal List<SecurityObject> SecurityObjects { get; set; }

        /// <summary>
        /// The earlier security object with this Id, or null when no version had it.
        /// </summary>
        public SecurityObject GetSecurityObject(int securityObjectId) {
            return this.SecurityObjects?.FirstOrDefault(so => so.Id == securityObjectId);
        }
    }
}
