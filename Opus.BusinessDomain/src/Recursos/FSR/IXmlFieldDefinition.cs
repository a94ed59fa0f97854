/*
 * Describes one field mapped to an XML node: its name, node name, CLR type and default value, all
 * settable.
 */
using System;

namespace Opus.BusinessDomain.Recursos.FSR
{
    public interface IXmlFieldDefinition
    {
        string FieldName { get; set; }
        string XmlNodeName { get; set; }
        Type TypeOfField { get; set; }
        object DefaultFieldValue { get; set; }
    }
}
