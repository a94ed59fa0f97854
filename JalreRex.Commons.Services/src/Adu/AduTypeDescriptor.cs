using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JalreRex.Commons.Data;
using JalreRex.Commons.Services.Adu.Interfaces;

namespace JalreRex.Commons.Services.Adu
{
    /// <summary>
    /// Both GetProperties overloads are overridden, because data binding may call either one. A
    /// field replaces a base property of the same name.
    /// </summary>
    public class AduTypeDescriptor : CustomTypeDescriptor
    {
        private List<PropertyDescriptor> customFields;

        /// <summary>
        /// One property per field, read and written through the record's custom property store.
        /// </summary>
        public AduTypeDescriptor(ICustomTypeDescriptor parent, List<IAduInfo> adus)
            : base(parent)
        {
            var typeInfo = new CustomTypeInfo();
            customFields = adus.Select(adu => (PropertyDescriptor)new CustomPropertyDescriptor(AduService.CreateCustomProperty(typeInfo, adu))).ToList();
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            var properties = base.GetProperties(attributes).Cast<PropertyDescriptor>().Where(property => !customFields.Exists(field => field.Name == property.Name));
            return new PropertyDescriptorCollection(properties.Concat(customFields).ToArray(), true);
        }
    }
}
