using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace JalreRex.Commons.Utils
{
    /// <summary>
    /// Turns a serializable object into the bytes stored in a blob column and back (binary formatter).
    /// </summary>
    public static class Seriazer
    {
        public static byte[] SerializeToBytes(object valor)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, valor);
                return stream.ToArray();
            }
        }

        public static T SerializeToClass<T>(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
            {
                return (T) new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
