/*
 * Models one securable node of a document type: its id, its parent's id, its type, the application
 * context it opens and the actions it allows. The owning DocumentType is not a data member, so it
 * is lost on serialization. InitializeActions and ObtenerSecurityAction copy it onto the actions.
 * Action lookups match by ActionType and take the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace JalreRex.Commons.Services.Security.Configuration {
    [DataContract]
    class SecurityObject {
        private string _name;
        private int _id;
        private int _idParent;
        private SecurityObjectType _objectType;
        private ApplicationContextType _applicationContext;
        private DocumentType _documentType;

        private List<SecurityAction> _actions;

        [DataMember]
        public String Name {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        public int Id {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public int IdParent {
            get { return _idParent; }
            set { _idParent = value; }
        }

        [DataMember]
        public SecurityObjectType ObjectType {
            get { return _objectType; }
            set { _objectType = value; }
        }

        [DataMember]
        public ApplicationContextType ApplicationContext {
            get { return _applicationContext; }
            set { _applicationContext = value; }
        }

        public DocumentType DocumentType {
            get { return _documentType; }
            set { _documentType = value; }
        }

        [DataMember]
        public List<SecurityAction> Actions {
            get { return _actions; }
            set { _actions = value; }
        }

        /// <summary>
        /// True when the object opens an application context (a module, document or view).
        /// </summary>
        public bool IsApplicationEntryContext {
            get { return _applicationContext != ApplicationContextType.None; }
        }

        public SecurityObject()
        {

        }

        public SecurityObject(int idSecurityObject, SecurityObjectType documentType)
        {

        }

        public SecurityAction ObtenerSecurityAction(ActionType actionType) {

            // Returns null when no action has this type; otherwise the action is given this
            // object's document type before it is returned.
            var action = this.Actions.FirstOrDefault(a => a.Type == actionType);
            if (action != null)
                action.DocumentType = this.DocumentType;
            return action;
        }

        /// <summary>
        /// An action is supported when the object has it and it is enabled; a disabled one reads "N/A".
        /// </summary>
        public bool IsActionSupported(ActionType actionType) {
            return this.Actions.Any(a => a.Type == actionType && a.IsEnabled);
        }

        public void AddNewAction(ActionType type) {
            // There is no check for an existing action of the same type, so a second one is added,
            // and lookups only ever return the first.
            this.Actions.Add(new SecurityAction(type, this));
        }

        internal void InitializeActions() {
            // Run this after DocumentType is set, since each action copies whatever value the
            // object holds at that moment.
            foreach (var a in this.Actions) {
                a.DocumentType = this.DocumentType;
            }
        }
    }
}
