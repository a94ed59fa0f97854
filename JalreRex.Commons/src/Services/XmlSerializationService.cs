/*
 * Saves objects to XML and loads them back with DataContractSerializer, using either a file path
 * or a stream. Each public overload builds a serializer for T, optionally with a list of known
 * types, and passes it to a private WriteXML or ReadObject helper that handles the reader or
 * writer. File output is indented and stream output is written as is. MemoryStream input is
 * decoded to text and read through the TextReader path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace JalreRex.Commons.Services
{
    public class XmlSerializationService
    {
        /// <summary>
        /// With a private constructor, the class is used only through its static members.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private XmlSerializationService() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Serialize<T>(string filePath, T obj)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            WriteXML(filePath, obj, serializer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Serialize<T>(Stream writer, T objectToSerialize, List<Type> types)
        {
            // types lists extra known types the serializer may meet in place of declared ones,
            // such as subclasses.
            DataContractSerializer serializer = new DataContractSerializer(typeof(T), types);
            WriteXML(writer, objectToSerialize, serializer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Serialize<T>(string filePath, T obj, List<Type> types)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T), types);
            WriteXML(filePath, obj, serializer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Deserialize<T>(string filePath)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            return ReadObject<T>(filePath, serializer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Deserialize<T>(StringReader reader, List<Type> types)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T), types);
            return ReadObject<T>(reader, serializer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Deserialize<T>(MemoryStream stream, List<Type> types)
        {
            // Only the stream's data is decoded, since ToArray copies exactly the bytes written;
            // the bytes are read as UTF-8.
            return Deserialize<T>(new StringReader(Encoding.UTF8.GetString(stream.ToArray())), types);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Deserialize<T>(string filePath, List<Type> types)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T), types);
            return ReadObject<T>(filePath, serializer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteXML(string filePath, object obj, XmlObjectSerializer serializer)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // Creates or overwrites the file; disposing the writer flushes and closes it.
            using (XmlWriter writer = XmlWriter.Create(filePath, settings))
                serializer.WriteObject(writer, obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteXML(Stream writer, object objectToSerialize, XmlObjectSerializer serializer)
        {
            // Writes without indentation and leaves the stream open for the caller.
            serializer.WriteObject(writer, objectToSerialize);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T ReadObject<T>(string filePath, XmlObjectSerializer serializer)
        {
            T result;
            // FileShare.Read lets other readers open the file meanwhile. XmlReader.Create does not
            // close a passed stream by default, so the file is closed explicitly below.
            var file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            using (XmlReader reader = XmlReader.Create(file))
                result = (T)serializer.ReadObject(reader, true);
            file.Close();
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T ReadObject<T>(TextReader reader, XmlObjectSerializer serializer)
        {
            // Any DTD in the input makes reading throw; the caller's reader is not disposed here.
            return (T)serializer.ReadObject(new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit });
        }
    }
}
