/*
 * Uses reflection to move a list of objects to and from an XML matrix layout. ConvertToXML builds
 * a root element and a single child, then one node per field holding a "matriz" of "valor"
 * elements whose "id" is the item's list index. UpdatePropertyFromXml reads that same layout back,
 * matching each id to a destination index and writing the converted value onto the named property.
 * The two methods share no state, and a round trip depends on the id attribute and on StringToType
 * supporting the property type.
 */
namespace Opus.BusinessDomain.Recursos.FSR
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;
    using System.Data;
    using System.Globalization;
    using System.Xml;

    public class ConverterToXmlService
    {
        public XmlDocument ConvertToXML(Dictionary<string, string> fieldsDefinition, IList<string> rootDefinition, IList objects)
        {
            // rootDefinition needs at least two entries. In fieldsDefinition, each key is an XML
            // node name and each value is a property name.
            var xmlRoot = new XElement(rootDefinition[0]);
            var xmlManoDeObra = new XElement(rootDefinition[1]);

            foreach (KeyValuePair<string, string> pair in fieldsDefinition)
            {
                // A missing property yields null, and XElement.Add ignores null content, so that
                // field is silently left out.
                XElement campo = CreateDataNodes(objects, pair.Key, pair.Value);
                xmlManoDeObra.Add(campo);
            }

            xmlRoot.Add(xmlManoDeObra);

            var document = new XmlDocument();
            document.Load(xmlRoot.CreateReader());
            return document;
        }

        public void UpdatePropertyFromXml(XElement xmlSource, IList destinyList, IList<IXmlFieldDefinition> fieldsToUpdate)
        {
            // The property is looked up on the first item's type. An empty destination list
            // therefore throws, and all items are assumed to share that type.
            for (int counter = 0; counter < fieldsToUpdate.Count; counter++)
            {
                var propertyDestiny = destinyList[0].GetType().GetProperty(fieldsToUpdate[counter].FieldName);
                if (propertyDestiny != null)
                {
                    // The search starts at the children of xmlSource, so pass the root element
                    // exactly as ConvertToXML built it.
                    var nodesCollection = this.GetNodes(xmlSource, fieldsToUpdate[counter].XmlNodeName);

                    Type destinyType = fieldsToUpdate[counter].TypeOfField;
                    object defaultValue = fieldsToUpdate[counter].DefaultFieldValue;

                    foreach (var node in nodesCollection)
                    {
                        // An empty node gives DefaultFieldValue. An unsupported type or a failed
                        // parse gives null.
                        object newValue = defaultValue;
                        if (!string.IsNullOrEmpty(node.Value))
                        {
                            newValue = this.StringToType(node.Value, destinyType);
                        }

                        // A missing id attribute or a non-integer id throws. Ids outside the list
                        // are skipped; for example, id 5 with three items changes nothing.
                        int numero_trabajador = int.Parse(node.Attribute("id").Value);
                        if (numero_trabajador >= 0 && numero_trabajador < destinyList.Count)
                        {
                            propertyDestiny.SetValue(destinyList[numero_trabajador], newValue, null);
                        }
                    }
                }
            }
        }

        private XElement CreateDataNodes(IList sourceValues, string nodeName, string propertySourceName)
        {
            // An empty source list throws here, because the property is looked up on the first
            // item.
            var propertySource = sourceValues[0].GetType().GetProperty(propertySourceName);
            if (propertySource == null)
            {
                return null;
            }

            XElement matriz = new XElement("matriz");
            for (int counter = 0; counter < sourceValues.Count; counter++)
            {
                var valor = new XElement("valor");

                valor.SetAttributeValue("id", counter);
                // A null property value leaves the valor element empty, so reading it back gives
                // the field's DefaultFieldValue.
                if (propertySource.GetValue(sourceValues[counter], null) != null)
                {
                    valor.SetValue(propertySource.GetValue(sourceValues[counter], null));
                }

                matriz.Add(valor);
            }

            var campoXml = new XElement(nodeName);
            campoXml.Add(matriz);
            return campoXml;
        }

        /// <summary>
        /// Handles only string, decimal, float and int. Any other type, or a parse failure, returns
        /// null. Decimal and float values are parsed with the invariant culture, matching the text the
        /// XML writer produces.
        /// </summary>
        private object StringToType(string value, Type type)
        {
            try
            {
                if (type == typeof(string))
                {
                    return value;
                }
                else if (type == typeof(decimal))
                {
                    return decimal.Parse(value, CultureInfo.InvariantCulture);
                }
                else if (type == typeof(float))
                {
                    return float.Parse(value, CultureInfo.InvariantCulture);
                }
                else if (type == typeof(int))
                {
                    return int.Parse(value);
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private List<XElement> GetNodes(XContainer xElement, string nodeName)
        {
            // The path runs child, then nodeName, then matriz, then every child element, whatever
            // its name.
            var values = from manoDeObra in xElement.Elements()
                         from campo in manoDeObra.Elements(nodeName)
                         from matriz in campo.Elements("matriz")
                         from valores in matriz.Elements()
                         select valores;

            return values.ToList();
        }
    }
}
