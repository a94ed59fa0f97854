using System;
using System.Collections.Generic;
using System.ComponentModel;
using JalreRex.Commons.Services.Adu.Interfaces;

namespace JalreRex.Commons.Services.Adu
{
    /// <summary>
    /// Both GetProperties overloads are overridden, because data binding may call either one.
    /// </summary>
    public class AduTypeDescriptor : CustomTypeDescriptor
    {
        private List<PropertyDescriptor> customFields;

        public override PropertyDescriptorCollection GetProperties()
        {
            return default;
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return default;
        }
    }
}
