// Stand-in for CookComputing.XmlRpc (XML-RPC.NET): writes methodCall documents and reads methodResponse values.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace CookComputing.XmlRpc
{
    static class XmlRpcSerializer
    {
        const string DateFormat = "yyyyMMdd'T'HH':'mm':'ss";

        public static XDocument SerializeRequest(string methodName, object[] args)
        {
            return new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XElement("methodCall",
                    new XElement("methodName", methodName),
                    new XElement("params", args.Select(a => new XElement("param", Serialize(a))))));
        }

        static XElement Serialize(object value)
        {
            XElement content;
            switch (value)
            {
                case null: content = new XElement("nil"); break;
                case string s: content = new XElement("string", s); break;
                case int i: content = new XElement("i4", i.ToString(CultureInfo.InvariantCulture)); break;
                case bool b: content = new XElement("boolean", b ? "1" : "0"); break;
                case double d: content = new XElement("double", d.ToString("R", CultureInfo.InvariantCulture)); break;
                case float f: content = new XElement("double", f.ToString("R", CultureInfo.InvariantCulture)); break;
                case DateTime t: content = new XElement("dateTime.iso8601", t.ToString(DateFormat, CultureInfo.InvariantCulture)); break;
                case byte[] bytes: content = new XElement("base64", Convert.ToBase64String(bytes)); break;
                case XmlRpcStruct st:
                    content = new XElement("struct", st.Keys.Cast<object>().Select(k =>
                        new XElement("member", new XElement("name", k.ToString()), Serialize(st[k]))));
                    break;
                case Array array:
                    content = new XElement("array", new XElement("data", array.Cast<object>().Select(Serialize)));
                    break;
                default:
                    // This stub throws NotSupportedException here, where XML-RPC.NET throws its
                    // XmlRpcUnsupportedTypeException.
                    throw new NotSupportedException("XML-RPC cannot send a value of type " + value.GetType());
            }
            return new XElement("value", content);
        }

        public static object DeserializeResponse(XDocument response)
        {
            var root = response.Root;
            var fault = root.Element("fault");
            if (fault != null)
            {
                var st = (XmlRpcStruct)Deserialize(fault.Element("value"));
                throw new XmlRpcFaultException(Convert.ToInt32(st["faultCode"], CultureInfo.InvariantCulture), st["faultString"] as string);
            }
            var value = root.Element("params")?.Element("param")?.Element("value");
            return value == null ? null : Deserialize(value);
        }

        static object Deserialize(XElement value)
        {
            var content = value.Elements().FirstOrDefault();
            if (content == null)
                return value.Value;
            switch (content.Name.LocalName)
            {
                case "i4":
                case "int": return int.Parse(content.Value.Trim(), CultureInfo.InvariantCulture);
                case "double": return double.Parse(content.Value.Trim(), CultureInfo.InvariantCulture);
                case "boolean": return content.Value.Trim() == "1";
                case "string": return content.Value;
                case "dateTime.iso8601": return DateTime.ParseExact(content.Value.Trim(), DateFormat, CultureInfo.InvariantCulture);
                case "base64": return Convert.FromBase64String(content.Value.Trim());
                case "nil": return null;
                case "struct":
                    var st = new XmlRpcStruct();
                    foreach (var member in content.Elements("member"))
                        st[member.Element("name").Value] = Deserialize(member.Element("value"));
                    return st;
                case "array":
                    var items = content.Element("data").Elements("value").Select(Deserialize).ToArray();
                    // Like XML-RPC.NET, an array whose items share one type comes back typed (int[], string[]...).
                    var types = items.Select(i => i?.GetType()).Distinct().ToArray();
                    if (types.Length != 1 || types[0] == null)
                        return items;
                    var typed = Array.CreateInstance(types[0], items.Length);
                    Array.Copy(items, typed, items.Length);
                    return typed;
                default:
                    throw new XmlRpcTypeMismatchException("Unknown XML-RPC type " + content.Name.LocalName);
            }
        }

        public static object ToType(object value, Type type)
        {
            // A value passes only if it already has the return type; XML-RPC.NET also maps a
            // struct onto a declared .NET struct or class.
            if (type == typeof(object) || type.IsInstanceOfType(value) || (value == null && !type.IsValueType))
                return value;
            throw new XmlRpcTypeMismatchException("Response contains " + (value?.GetType().Name ?? "nil") + " where " + type.Name + " was expected");
        }
    }
}
