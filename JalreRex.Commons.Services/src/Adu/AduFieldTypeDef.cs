using System;

namespace JalreRex.Commons.Services.Adu
{
    /// <summary>
    /// Struct used for Adu Fields
    /// </summary>
    public struct AduFieldTypeDef
    {
        /// <summary>
        /// Field Name
        /// </summary>
        public string Name;

        /// <summary>
        /// Field type (int, string, etc)
        /// </summary>
        public Type FieldType;
    }
}
