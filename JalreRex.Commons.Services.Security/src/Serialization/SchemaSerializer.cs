/*
 * Static Read and Write of a SecurityConfiguration at a file path. Read returns null, and Write
 * does nothing with the file or the configuration.
 */
namespace JalreRex.Commons.Services.Security.Serialization
{
    using System.Runtime.Serialization.Json;
    using JalreRex.Commons.Services.Security.Configuration;

    class SchemaSerializer
    {
        public static SecurityConfiguration Read(string filePath)
        {
            return null;
        }

        public static void Write(string filePath, SecurityConfiguration configuration)
        {
        }
    }
}
