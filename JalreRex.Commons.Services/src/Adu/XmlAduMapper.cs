/*
 * Edits an NHibernate mapping XML tree in place so custom fields can live in dynamic components
 * named after a table plus "CustomProperties". LoadMappingFile yields a freshly built mapping
 * tree, and the Add methods then create such a component on a class only when it is missing. Each
 * custom field becomes a property element inside the component on the class named
 * "BaseCustomComponent", while the table's own class gets only the empty component.
 * ConvertNodeToString wraps one class node back into a standalone mapping document.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using JalreRex.Commons.Services.Adu.Interfaces;
using System.Reflection;
using System.IO;
using System;
using Jalrerex.Container;
using Jalrerex.Commons.Services.Utility;
using JalreRex.Dao.Mapping13.Descriptores;

namespace JalreRex.Commons.Services.Adu
{
    internal class XmlAduMapper
    {
        /// <summary>
        /// Every element lookup and every created element use this namespace; an element outside it
        /// is not matched by Elements.
        /// </summary>
        static readonly XNamespace NhibernateNs = "urn:nhibernate-mapping-2.2";

        internal static XElement LoadMappingFile(Assembly assembly, string fileName)
        {
            XElement mapping;
            //Hay que volver a buscar el mapeo, porque cada vez que se ejecuta, cambia la lista de metadatos en cada uno
            //debido al pertinente cambio de las tablas.
            //La única forma posible que tenemos de hacer un reset de mapeo es crear el dicho nuevo.
            Mappings maps = new Mappings();
            mapping = maps.getMappingFromEmbedded();
            if (mapping == null)
            {
                // fileName is used only for this message; the mapping itself comes from the
                // embedded source.
                throw new FileNotFoundException($"No pudo ser encontrado el archivo {fileName}");
            }
            return mapping;
        }

        internal static List<XElement> GetClassNodes(XElement mapping)
        {
            return mapping.Elements(NhibernateNs + "class").ToList();
        }

        /// <summary>
        /// The node goes inside a hibernate-mapping root with the NHibernate namespace and an XML
        /// declaration, yielding the text of one class.
        /// </summary>
        internal static string ConvertNodeToString(XElement node)
        {
            return string.Format(@"<?xml version=""1.0"" encoding=""utf-8"" ?>
                        <hibernate-mapping xmlns=""urn:nhibernate-mapping-2.2"">
                        {0}
                        </hibernate-mapping>
                        ", node);
        }

        internal static void AddAduFieldToMapping(string tableInfo, IAduInfo adu, XElement mapping)
        {
            // Single throws unless exactly one class is named "BaseCustomComponent"; a class
            // element without a name attribute throws when Value is read.
            XElement appElement = mapping.Elements(NhibernateNs + "class")
                                    .Single(c => c.Attribute("name").Value == "BaseCustomComponent");

            var customProperties = appElement.Elements(NhibernateNs + "dynamic-component")
                                    .Where(c => c.Attribute("name").Value == tableInfo + "CustomProperties");

            XElement aduElement = CreateAduFieldMapping(adu);
            // The match count decides the branch: for tableInfo "Obra" the component sought is
            // "ObraCustomProperties", and the new property goes into its first match.
            if (customProperties != null && customProperties.Count() > 0)
            {
                customProperties.First().Add(aduElement);
            }
            else
            {
                // The new component is added first and then found again by name, so the property
                // lands inside it.
                appElement.Add(CreateDynamicComponentMapping(tableInfo));
                appElement.Elements(NhibernateNs + "dynamic-component")
                                    .Where(c => c.Attribute("name").Value == tableInfo + "CustomProperties")
                                    .First().Add(aduElement);
            }

            XElement tableElement = mapping.Elements(NhibernateNs + "class")
                                    .Single(c => c.Attribute("name").Value == tableInfo);

            var tableProperties = tableElement.Elements(NhibernateNs + "dynamic-component")
                                    .Where(c => c.Attribute("name").Value == tableInfo + "CustomProperties");

            // The table's class gets the same-named component but no property, so the field itself
            // is declared only under BaseCustomComponent.
            if (tableProperties == null || tableProperties.Count() == 0)
            {
                tableElement.Add(CreateDynamicComponentMapping(tableInfo));
            }
        }

        internal static void AddAduRootFieldToMapping(string tableInfo, XElement mapping)
        {
            XElement appElement = mapping.Elements(NhibernateNs + "class")
                   .Single(c => c.Attribute("name").Value == tableInfo);

            var hasAdusRoot = appElement.Elements(NhibernateNs + "dynamic-component")
                   .Where(c => c.Attribute("name").Value == tableInfo + "CustomProperties")
                   .Any();

            // Returns early when the component already exists, so repeated calls add at most one.
            if (hasAdusRoot) return;

            appElement.Add(CreateDynamicComponentMapping(tableInfo));
        }

        private static XElement GetIdElement(XElement classElement)
        {
            // Single throws unless the class has exactly one id child.
            return classElement.Elements(NhibernateNs + "id").Single();
        }

        private static XElement CreateAduFieldMapping(IAduInfo adu)
        {
            // For FieldName "Peso" this yields name "Peso", column "PesoAdu" and the type from
            // DomainDataType; a null FieldName or DomainDataType makes XAttribute throw
            // ArgumentNullException.
            string column = adu.FieldName + "Adu";

            XElement propMapping = new XElement(XmlAduMapper.NhibernateNs + "property",
                new XAttribute("name", adu.FieldName),
                new XAttribute("column", column),
                new XAttribute("type", adu.DomainDataType));

            return propMapping;
        }

        private static XElement CreateDynamicComponentMapping(string className)
        {
            string fieldName = GetCustomPropertiesCollectionName(className);

            XElement propMapping = new XElement(XmlAduMapper.NhibernateNs + "dynamic-component",
                new XAttribute("name", fieldName));

            return propMapping;
        }

        private static string GetCustomPropertiesCollectionName(IEquatable<string> className)
        {
            // The argument is formatted through its string form, so "Obra" gives
            // "ObraCustomProperties", the name every lookup in this class matches.
            return string.Format(@"{0}CustomProperties", className);
        }
    }
}
