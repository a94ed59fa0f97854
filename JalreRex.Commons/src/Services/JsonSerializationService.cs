/*
 * Wraps DataContractJsonSerializer to write an object graph as JSON to a file or to a
 * caller-supplied stream, and to read it back as T. Each public overload builds a serializer for
 * typeof(T), sometimes with a list of known types the serializer may meet in place of declared
 * ones. It then hands off to a private WriteJson or ReadObject overload. File overloads open and
 * close their own FileStream, while stream overloads leave opening, positioning and disposal to
 * the caller.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace JalreRex.Commons.Services
{
    public class JsonSerializationService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Serialize<T>(string filePath, T obj)
        {
            DataContractJsonSerializer js = new DataContractJsonSerializer(typeof(T));

            WriteJson(filePath, (T)obj, js);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Serialize<T>(Stream writer, T objectToSerialize, List<System.Type> types)
        {
            // The extra types let values declared as object or a base type inside T be written
            // with their concrete contract; reading them back with Deserialize needs a matching
            // list.
            var js = new DataContractJsonSerializer(typeof(T), types);

            WriteJson(writer, (T)objectToSerialize, js);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Serialize<T>(string filePath, T obj, List<System.Type> types)
        {
            DataContractJsonSerializer js = new DataContractJsonSerializer(typeof(T), types);

            WriteJson(filePath, (T)obj, js);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Deserialize<T>(string filePath)
        {
            DataContractJsonSerializer js = new DataContractJsonSerializer(typeof(T));

            return ReadObject<T>(filePath, js);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Deserialize<T>(MemoryStream stream, List<System.Type> types)
        {
            // Reading starts at the stream's current position, so a MemoryStream that was just
            // written to must be rewound before this call.
            DataContractJsonSerializer js = new DataContractJsonSerializer(typeof(T), types);

            return ReadObject<T>(stream, js);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Deserialize<T>(string filePath, List<System.Type> types)
        {
            DataContractJsonSerializer js = new DataContractJsonSerializer(typeof(T), types);

            return ReadObject<T>(filePath, js);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteJson(string filePath, object obj, XmlObjectSerializer serializer)
        {
            // File.Create truncates an existing file, so earlier content is replaced, not merged;
            // if WriteObject throws, the file can be left partly written.
            using (FileStream st = File.Create(filePath))
            {
                serializer.WriteObject(st, obj);
                st.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteJson(Stream writer, object objectToSerialize, XmlObjectSerializer serializer)
        {
            // The stream is not closed here; it stays open for the caller.
            serializer.WriteObject(writer, objectToSerialize);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T ReadObject<T>(string filePath, XmlObjectSerializer serializer)
        {
            T objResult;

            // FileShare.Read lets other readers open the file at the same time but refuses writers
            // until the using block ends; a missing file makes this constructor throw
            // FileNotFoundException.
            using (var js = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                objResult = (T)serializer.ReadObject(js);
                js.Close();
            }

            return objResult;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T ReadObject<T>(Stream stream, XmlObjectSerializer serializer)
        {
            return (T)serializer.ReadObject(stream);
        }
    }
}
