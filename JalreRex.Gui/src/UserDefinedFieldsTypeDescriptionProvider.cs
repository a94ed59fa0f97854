using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace JalreRex.Gui {
    /// <summary>
    /// Esta clase permite presentar en el componente DynamicGrid los UserDefinedFields disponibles para un objeto DataBusiness
    /// ya el DynamicGrid no comprende la interfaz IDataBusinessUserDefinedFieldSupport.
    /// </summary>
    public sealed class UserDefinedFieldsTypeDescriptionProvider :
    TypeDescriptionProvider {
        /// <summary>
        /// The user-defined field names this provider is meant to expose to the grid.
        /// </summary>
        private readonly IEnumerable<string> names;

        /// <summary>
        /// The parent provider is passed to the base, so lookups not handled here fall back to it.
        /// </summary>
        public UserDefinedFieldsTypeDescriptionProvider(TypeDescriptionProvider parent,IEnumerable<String> names)
            : base(parent) { }

        /// <summary>
        /// Returns null for every type and instance.
        /// </summary>
        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance) {
            return null;
        }
    }
}
