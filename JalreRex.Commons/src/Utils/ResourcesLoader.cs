using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

namespace JalreRex.Commons.Utils
{
    /// <summary>
    /// Reads the files embedded in an assembly, given the assembly's full name.
    /// </summary>
    public class ResourcesLoader
    {
        private readonly Assembly assembly;

        public ResourcesLoader(string assemblyFullName)
        {
            assembly = Assembly.Load(assemblyFullName);
        }

        /// <summary>
        /// The embedded file whose resource name is <paramref name="name"/> or ends with "." and it; null when there is none.
        /// </summary>
        public Stream GetEmbeddedFile(string name)
        {
            string resource = assembly.GetManifestResourceNames()
                .FirstOrDefault(r => r.Equals(name, StringComparison.OrdinalIgnoreCase) || r.EndsWith("." + name, StringComparison.OrdinalIgnoreCase));
            return resource == null ? null : assembly.GetManifestResourceStream(resource);
        }

        /// <summary>
        /// The embedded image found as <see cref="GetEmbeddedFile"/> finds a file; null when there is none.
        /// </summary>
        public Image GetEmbeddedImage(string name)
        {
            Stream stream = string.IsNullOrEmpty(name) ? null : GetEmbeddedFile(name);
            return stream == null ? null : Image.FromStream(stream);
        }
    }
}
