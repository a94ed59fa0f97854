/*
 * Wraps the type's current description provider so that each descriptor it returns also lists the
 * given user-defined fields as properties. RemoveAduTypeDescriptionProviders in
 * UDFManagerController removes such providers again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JalreRex.Data.Services.UserDefinedFields;

namespace JalreRex.Gui.UDFServices
{
    public class UdfTypeDescriptionProvider : TypeDescriptionProvider
    {
        private List<IUserDefinedField> udfs;
        private Type type;

        /// <summary>
        /// Hands on to the provider the type had, adding the type's user-defined fields.
        /// </summary>
        public UdfTypeDescriptionProvider(Type type, List<IUserDefinedField> udfs)
            : base(TypeDescriptor.GetProvider(type))
        {
            this.type = type;
            this.udfs = udfs;
        }

        /// <summary>
        /// Each call wraps the base descriptor in a new UdfTypeDescriptor over the same field list.
        /// </summary>
        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor defaultTypeDescriptor =
                base.GetTypeDescriptor(objectType, instance);
            return new UdfTypeDescriptor(defaultTypeDescriptor, udfs);
        }
    }
}
