using System.IO;
using System.Reflection;

namespace JalreRex.Presentation
{
    /// <summary>
    /// File names and folders of the presentation files.
    /// </summary>
    public static class FileUtils
    {
        /// <summary>
        /// The folder of the running program.
        /// </summary>
        public static string GetExecutingAssemblyPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// The full name of a file in the folder, with the characters a file name can't hold
        /// replaced by '_'. With unique, a number is added while the name is taken; with
        /// createFolder, a missing folder is created.
        /// </summary>
        public static string GetFileNameSafe(string folder, string name, string extension, bool unique, bool createFolder)
        {
            foreach (char invalid in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(invalid, '_');
            }
            if (createFolder && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            string fileName = Path.Combine(folder, name + extension);
            for (int i = 1; unique && File.Exists(fileName); i++)
            {
                fileName = Path.Combine(folder, name + " (" + i + ")" + extension);
            }
            return fileName;
        }
    }
}
