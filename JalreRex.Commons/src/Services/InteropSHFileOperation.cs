using System;
using System.IO;
using System.Linq;

namespace JalreRex.Commons.Services
{
    /// <summary>
    /// The shell's file operation (delete, copy, move, rename) over lists of paths given as
    /// double-null terminated strings, carried out with System.IO so that it runs off Windows too.
    /// </summary>
    public class InteropSHFileOperation
    {
        public enum FO_Func : uint
        {
            FO_MOVE = 0x0001,
            FO_COPY = 0x0002,
            FO_DELETE = 0x0003,
            FO_RENAME = 0x0004
        }

        public class FILEOP_FLAGS
        {
            public bool FOF_MULTIDESTFILES;
            public bool FOF_NOCONFIRMATION;
            public bool FOF_RENAMEONCOLLISION;
            public bool FOF_ALLOWUNDO;
            public bool FOF_NOERRORUI;
        }

        public IntPtr hwnd;
        public FO_Func wFunc;
        public string pFrom;
        public string pTo;
        public FILEOP_FLAGS fFlags = new FILEOP_FLAGS();

        /// <summary>
        /// Runs the operation; false when any path fails.
        /// </summary>
        public bool Execute()
        {
            string[] sources = Split(pFrom);
            string[] targets = Split(pTo);
            try
            {
                for (int i = 0; i < sources.Length; i++)
                {
                    string source = sources[i];
                    if (wFunc == FO_Func.FO_DELETE)
                    {
                        if (Directory.Exists(source)) Directory.Delete(source, true);
                        else File.Delete(source);
                        continue;
                    }

                    // With several destinations each source goes to the path at its position;
                    // otherwise the one destination is the folder that receives them all.
                    string target = fFlags.FOF_MULTIDESTFILES || wFunc == FO_Func.FO_RENAME
                        ? targets[i]
                        : Path.Combine(targets[0], Path.GetFileName(source));
                    if (fFlags.FOF_RENAMEONCOLLISION)
                    {
                        string name = Path.GetFileNameWithoutExtension(target), extension = Path.GetExtension(target), folder = Path.GetDirectoryName(target);
                        for (int n = 2; File.Exists(target) || Directory.Exists(target); n++)
                            target = Path.Combine(folder, name + " (" + n + ")" + extension);
                    }

                    if (wFunc == FO_Func.FO_COPY) Copy(source, target);
                    else if (Directory.Exists(source)) Directory.Move(source, target);
                    else File.Move(source, target);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void Copy(string source, string target)
        {
            if (!Directory.Exists(source))
            {
                File.Copy(source, target, true);
                return;
            }
            Directory.CreateDirectory(target);
            foreach (string entry in Directory.GetFileSystemEntries(source))
                Copy(entry, Path.Combine(target, Path.GetFileName(entry)));
        }

        private static string[] Split(string multiString)
        {
            return (multiString ?? string.Empty).Split('\0').Where(s => s.Length > 0).ToArray();
        }
    }
}
