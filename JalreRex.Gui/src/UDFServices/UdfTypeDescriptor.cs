/*
 * Extends a type's property list with one property per user-defined field, so that consumers
 * reading properties through TypeDescriptor see those fields as ordinary properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JalreRex.Commons.Data;
using JalreRex.Data.Services.UserDefinedFields;

namespace JalreRex.Gui.UDFServices
{
    public class UdfTypeDescriptor : CustomTypeDescriptor
    {
        private List<PropertyDescriptor> customFields;

        /// <summary>
        /// One property per user-defined field, of the type its domain data type names.
        /// </summary>
        public UdfTypeDescriptor(ICustomTypeDescriptor parent, List<IUserDefinedField> udfs)
            : base(parent)
        {
            var typeInfo = new CustomTypeInfo();
            // A domain data type that HeuristicType cannot resolve gives a property of type
            // object.
            customFields = udfs.Select(udf => (PropertyDescriptor)new CustomPropertyDescriptor(typeInfo.CreateCustomProperty(
                udf.FieldName, NHibernate.Type.TypeFactory.HeuristicType(udf.DomainDataType)?.ReturnedClass ?? typeof(object),
                udf.DataObjectType, udf.Caption, udf.Formula, !udf.IsCalculated, null))).ToList();
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        /// <summary>
        /// Base properties whose names clash with a field are dropped, so the field's property
        /// wins. With no fields or no base properties, the base set is returned unchanged. Example:
        /// base Id and Total with fields Total and Extra give Id, the field's Total, and Extra.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection baseProperties = base.GetProperties(attributes);
            var extendedProps = new List<PropertyDescriptor>();
            if (customFields == null || customFields.Count == 0 || baseProperties.Count == 0)
                return baseProperties;

            extendedProps.AddRange(from PropertyDescriptor pd in baseProperties where !customFields.Exists(x => x.Name == pd.Name) select pd);
            extendedProps.AddRange(customFields);

            // The returned collection is read-only.
            return new PropertyDescriptorCollection(extendedProps.ToArray(), true);
        }
    }
}
