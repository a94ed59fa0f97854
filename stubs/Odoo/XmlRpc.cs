// Part of the Odoo replacement (stands in for an Odoo server): reads XML-RPC method calls and writes
// their responses and faults.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace OdooServer
{
    public static class XmlRpc
    {
        public static object Read(XElement value)
        {
            var content = value.Elements().FirstOrDefault();
            if (content == null)
                return value.Value;
            string text = content.Value.Trim();
            switch (content.Name.LocalName)
            {
                case "i4":
                case "int": return int.Parse(text, CultureInfo.InvariantCulture);
                case "double": return double.Parse(text, CultureInfo.InvariantCulture);
                case "boolean": return text == "1";
                case "string": return content.Value;
                case "nil": return null;
                case "dateTime.iso8601": return DateTime.ParseExact(text, "yyyyMMdd'T'HH':'mm':'ss", CultureInfo.InvariantCulture);
                case "base64": return Convert.FromBase64String(text);
                case "struct": return content.Elements("member").ToDictionary(m => m.Element("name").Value, m => Read(m.Element("value")));
                case "array": return content.Element("data").Elements("value").Select(Read).ToList();
                default: throw new FormatException("Unknown XML-RPC type " + content.Name.LocalName);
            }
        }

        public static XElement Write(object value)
        {
            XElement content;
            switch (value)
            {
                case null: content = new XElement("boolean", "0"); break;
                case bool b: content = new XElement("boolean", b ? "1" : "0"); break;
                case int i: content = new XElement("int", i); break;
                case double d: content = new XElement("double", d.ToString("R", CultureInfo.InvariantCulture)); break;
                case string s: content = new XElement("string", s); break;
                // Odoo's server sends dates as plain strings, not dateTime.iso8601.
                case DateTime t: content = new XElement("dateTime.iso8601", t.ToString("yyyyMMdd'T'HH':'mm':'ss", CultureInfo.InvariantCulture)); break;
                case byte[] bytes: content = new XElement("base64", Convert.ToBase64String(bytes)); break;
                case IDictionary<string, object> st:
                    content = new XElement("struct", st.Select(m => new XElement("member", new XElement("name", m.Key), Write(m.Value))));
                    break;
                case IEnumerable list: content = new XElement("array", new XElement("data", list.Cast<object>().Select(Write))); break;
                default: throw new NotSupportedException(value.GetType().Name);
            }
            return new XElement("value", content);
        }

        public static XDocument Response(object result)
        {
            return new XDocument(new XElement("methodResponse", new XElement("params", new XElement("param", Write(result)))));
        }

        public static XDocument Fault(int code, string message)
        {
            var fault = new Dictionary<string, object> { ["faultCode"] = code, ["faultString"] = message };
            return new XDocument(new XElement("methodResponse", new XElement("fault", Write(fault))));
        }
    }
}
