using System;
using System.Collections.Generic;
using System.ComponentModel;
using JalreRex.Commons.Services.Adu.Interfaces;

namespace JalreRex.Commons.Services.Adu
{
    /// <summary>
    /// A TypeDescriptionProvider controls which descriptor is returned for a type or an instance of
    /// it.
    /// </summary>
    public class AduTypeDescriptionProvider : TypeDescriptionProvider
    {
        private List<IAduInfo> adus;
        private Type type;

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return default;
        }

    }
}
