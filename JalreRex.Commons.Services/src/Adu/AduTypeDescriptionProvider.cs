using System;
using System.Collections.Generic;
using System.ComponentModel;
using JalreRex.Commons.Services.Adu.Interfaces;

namespace JalreRex.Commons.Services.Adu
{
    /// <summary>
    /// A TypeDescriptionProvider controls which descriptor is returned for a type or an instance of
    /// it. This one hands on to the provider the type had, adding the type's user-defined fields.
    /// </summary>
    public class AduTypeDescriptionProvider : TypeDescriptionProvider
    {
        private List<IAduInfo> adus;
        private Type type;

        public AduTypeDescriptionProvider(Type type, List<IAduInfo> adus)
            : base(TypeDescriptor.GetProvider(type))
        {
            this.type = type;
            this.adus = adus;
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new AduTypeDescriptor(base.GetTypeDescriptor(objectType, instance), adus);
        }

    }
}
