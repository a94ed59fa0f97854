/*
 * Carries one field mapping for UpdatePropertyFromXml: the property name, XML node name, target
 * type and fallback value.
 */
namespace Opus.BusinessDomain.Recursos.FSR
{
    using System;

    internal class XmlFieldFSRDefinition : IXmlFieldDefinition
    {
        public string FieldName { get; set; }

        public string XmlNodeName { get; set; }

        public Type TypeOfField { get; set; }

        public object DefaultFieldValue { get; set; }
    }
}
