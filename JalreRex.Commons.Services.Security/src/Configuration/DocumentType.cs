/*
 * Describes a serializable document type that owns a list of security objects and hands out ids
 * for new objects and actions. The Module link is not a data member, so it is not serialized.
 * Objects hold a DocumentType back-reference that is also not serialized, so it is set again on
 * lookup or creation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
namespace JalreRex.Commons.Services.Security.Configuration {
    [DataContract]
    class DocumentType {
        private string _name;
        private List<SecurityObject> _securityObjects;
        private Module _module;

        [DataMember]
        public String Name {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        internal List<SecurityObject> SecurityObjects {
            get { return _securityObjects; }
            set { _securityObjects = value; }
        }

        /// <summary>
        /// The security objects of earlier versions of this document type.
        /// </summary>
        [DataMember]
        internal DocumentTypeVersion Version { get; set; }

        internal Module Module {
            get { return this._module; }
            set { this._module = value; }
        }

        public DocumentType() : base() {

        }

        public DocumentType(string documentTypeName) : base() {
            this._name = documentTypeName;
        }

        /// <summary>
        /// Returns the first object with this id, after pointing its DocumentType back at this
        /// type.
        /// </summary>
        public SecurityObject ObtenerSecurityObject(int securityObjectId) {

            var securityObject = this.SecurityObjects.FirstOrDefault(so => so.Id == securityObjectId);
            securityObject.DocumentType = this;
            return securityObject;
        }

        public SecurityObject AddNewSecurityObject(SecurityObjectType type, SecurityObject parent) {
            var securityObject = new SecurityObject();
            securityObject.ObjectType = type;
            securityObject.ApplicationContext = ApplicationContextType.None;
            securityObject.IdParent = parent.Id;
            // The new id follows the current maximum: with objects 1, 4 and 7 it is 8, and the
            // name becomes the object type's text, a dot, a space and 8. The parent must not be
            // null, since its Id is read.
            securityObject.Id = this.GetNextObjectId();
            securityObject.DocumentType = this;
            securityObject.Name = $"{securityObject.ObjectType}. {securityObject.Id}";

            this.SecurityObjects.Add(securityObject);

            return securityObject;
        }

        internal int GetNextActionId() {
            var ids = new List<int>();
            // Action ids are gathered from every object, so they are unique within the document
            // type; if there are no actions at all, Max throws.
            this.SecurityObjects.ForEach(o => ids.AddRange(o.Actions.Select(a => a.Id)));
            return ids.Max() + 1;
        }

        private int GetNextObjectId() {
            return this.SecurityObjects.Max(o => o.Id) + 1;
        }
    }

}
