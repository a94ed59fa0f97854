using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace JalreRex.Commons.Services
{
    /// <summary>
    /// Static wrappers over the Windows shell file operation; every call builds a fresh
    /// InteropSHFileOperation and throws a plain Exception when Execute reports failure.
    /// </summary>
    public class SystemService
    {
        /// <summary>
        /// Busca una ventana en el escritorio
        /// </summary>
        /// <param name="strclassName"></param>
        /// <param name="strWindowName"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern int FindWindow(string strclassName, string strWindowName);

        /// <summary>
        /// Elimina los archivos especificados.
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="files"></param>
        /// <param name="noConfirmation"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteFiles(IntPtr hwnd, string[] files, bool noConfirmation)
        {

            InteropSHFileOperation FileOp = new InteropSHFileOperation();
            FileOp.hwnd = hwnd;
            FileOp.wFunc = InteropSHFileOperation.FO_Func.FO_DELETE;
            // Allow-undo is what sends the files to the recycle bin instead of deleting them for
            // good.
            FileOp.fFlags.FOF_ALLOWUNDO = true;
            FileOp.fFlags.FOF_NOCONFIRMATION = noConfirmation;
            // Error dialogs are suppressed here, so a failure only surfaces as the exception
            // below.
            FileOp.fFlags.FOF_NOERRORUI = true;
            // The shell expects a double-null terminated list, so the array goes through
            // StringArrayToMultiString; a null array becomes an empty string.
            FileOp.pFrom = StringArrayToMultiString(files);
            if (!FileOp.Execute())
                throw new Exception("Ocurrió un error al enviar los archivos a la papelera de reciclaje");

        }

        /// <summary>
        /// Copia los archivos original a la carpeta destino.
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="destDir"></param>
        /// <param name="files"></param>
        /// <param name="renameOnColision"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopyFiles(IntPtr hwnd, string destDir, string[] files, bool renameOnColision)
        {

            InteropSHFileOperation FileOp = new InteropSHFileOperation();
            FileOp.hwnd = hwnd;
            FileOp.wFunc = InteropSHFileOperation.FO_Func.FO_COPY;
            // When true, a name already present in the destination gets a new name instead of
            // being overwritten or prompting.
            FileOp.fFlags.FOF_RENAMEONCOLLISION = renameOnColision;
            FileOp.pFrom = StringArrayToMultiString(files);
            // The destination folder is also passed as a double-null terminated list holding one
            // entry.
            FileOp.pTo = StringArrayToMultiString(new string[] { destDir });
            if (!FileOp.Execute())
                throw new Exception(string.Format("Ocurrió un error al copiar los archivos a la carpeta {0}", destDir));

        }

        /// <summary>
        /// Mueve los archivos especificados a una carpeta destino.
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="destDir"></param>
        /// <param name="files"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveFiles(IntPtr hwnd, string destDir, string[] files)
        {
            // A single destination folder with multi false means every source file goes into that
            // one folder.
            MoveFiles(hwnd, new string[] { destDir }, files, false);
        }

        /// <summary>
        /// Mueve los archivos especificados a las carpetas destino o solo renombra los achivos.
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="filesDestino"></param>
        /// <param name="filesSource"></param>
        /// <param name="multi"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveFiles(IntPtr hwnd, string[] filesDestino, string[] filesSource, Boolean multi)
        {
            InteropSHFileOperation FileOp = new InteropSHFileOperation();
            FileOp.hwnd = hwnd;
            FileOp.wFunc = InteropSHFileOperation.FO_Func.FO_MOVE;
            // With multi true, each entry of filesDestino pairs with the entry of filesSource at
            // the same position, so both arrays must be in the same order and of equal length.
            FileOp.fFlags.FOF_MULTIDESTFILES = multi;
            FileOp.pFrom = StringArrayToMultiString(filesSource);
            FileOp.pTo = StringArrayToMultiString(filesDestino);
            if (!FileOp.Execute())
                throw new Exception(string.Format("Ocurrió un error al mover o renombrar los archivos."));

        }

        /// <summary>   
        /// Renombra archivos
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="destNames"></param>
        /// <param name="sourceNames"></param>
        /// <param name="multi"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RenameFile(IntPtr hwnd, string[] destNames, string[] sourceNames, bool multi)
        {
            InteropSHFileOperation FileOp = new InteropSHFileOperation();
            FileOp.hwnd = hwnd; 
            FileOp.wFunc = InteropSHFileOperation.FO_Func.FO_RENAME;
            // Same pairing rule as MoveFiles: with multi true, destNames and sourceNames are
            // matched by position.
            FileOp.fFlags.FOF_MULTIDESTFILES = multi;
            FileOp.pFrom = StringArrayToMultiString(sourceNames);
            FileOp.pTo = StringArrayToMultiString(destNames);
            if (!FileOp.Execute())
                throw new Exception(string.Format("Ocurrió un error al renombar el archivo."));

        }

        /// <summary>
        /// Converts an array of strings to a string containing a sequence of zero-terminated strings,
        /// terminated by an additional zero (double-null terminated) as required by several Win32 API's.
        /// </summary>
        /// <param name="stringArray">String array to convert</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static String StringArrayToMultiString(string[] stringArray)
        {
            // Each entry gets its own '\0' and the whole list one more, e.g. {"a","b"} becomes
            // "a\0b\0\0".
            string multiString = "";
            if (stringArray == null)
                return "";
            for (int i = 0; i < stringArray.Length; i++)
                multiString += stringArray[i] + '\0';
            // This final '\0' marks the end of the list; an empty array yields just "\0".
            multiString += '\0';
            return multiString;
        }
    }
}
