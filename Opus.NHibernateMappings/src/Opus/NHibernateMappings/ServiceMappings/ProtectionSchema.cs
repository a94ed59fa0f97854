/*
 * Pairs an entity id with a security schema byte array and a short version, each held in a private
 * field behind a virtual property.
 */
using System;

namespace Opus.NHibernateMappings.ServiceMappings
{
    public class ProtectionSchema
    {
        

        public ProtectionSchema() { }

        public virtual int EntityId
        {
            get { return this._entityId; }
            set { this._entityId = value; }
        }
        /// <summary>
        /// Stores and returns the same array reference, so editing its bytes changes this object's
        /// state.
        /// </summary>
        public virtual byte[] SecuritySchema
        {
            get { return this._securitySchema; }
            set { this._securitySchema = value; }
        }
        public virtual short Version
        {
            get { return this._version; }
            set { this._version = value; }
        }

        private int _entityId;
        private byte[] _securitySchema;
        private short _version;
    }
}
