/*
 * A CustomTypeDescriptor with a names list and a helper that takes the original property
 * collection. Both GetProperties overloads and that helper return null, so a consumer calling them
 * receives no PropertyDescriptorCollection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JalreRex.Data.Services.UserDefinedFields;

namespace JalreRex.Gui {
    internal sealed class UserDefinedFieldsTypeDescriptor :
    CustomTypeDescriptor {

        private readonly IEnumerable<string> names;

        public override PropertyDescriptorCollection GetProperties() {
            return null;
        }

        public override PropertyDescriptorCollection GetProperties(
            Attribute[] attributes) {
            return null;
        }

        private PropertyDescriptorCollection GetUserDefinedFieldsPropertyDescriptor(
            PropertyDescriptorCollection originalProperties) {
            return null;
        }
    }
}
