/*
 * Keeps a string-keyed dictionary of settings in memory, loaded from and saved as JSON through
 * JsonSerializationService. The file sits in a Jalrerex folder under either the machine-wide or
 * the per-user application data directory. A constructor resolves the base folder, records the
 * file name and loads the dictionary; without a file name it starts empty and Save refuses to run.
 * Callers read and change values through the indexer, AddOrUpdate and GetParameter, with encrypted
 * variants that pass values through EncryptionService, and persist them with Save or SaveToFile.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.IO;
using CatalogoGeneral.Utils;

namespace JalreRex.Commons.Services
{
    public class ParametersManager
    {
        /// <summary>
        /// The live dictionary, shared by reference with callers of GetParameters and
        /// SetParameters; every read, write and save goes through it.
        /// </summary>
        private IDictionary<string, object> parameters;

        private string fileName;

        /// <summary>
        /// Picks the machine-wide or the per-user data folder in GetDefaultPath, so it must be
        /// assigned before BasePath is computed.
        /// </summary>
        private FolderForSettings folderForSettings;

        private string basePath;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParametersManager()
        {
            // folderForSettings still holds its default enum value here, so GetDefaultPath
            // resolves against that value. With an empty file name no file is read, and because
            // fileName is never set again, Save always throws for this instance while SaveToFile
            // still works.
            BasePath = GetDefaultPath();

            ParametersFileName = string.Empty;

            parameters = GetParametersFromFile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParametersManager(string paramsFileName)
            :this(FolderForSettings.CommonAplicationData, paramsFileName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParametersManager(FolderForSettings folderForSettings, string paramsFileName)
        {
            if (string.IsNullOrEmpty(paramsFileName))
            {
                throw new ArgumentNullException(paramsFileName);
            }

            this.folderForSettings = folderForSettings;
            // Order matters here: the folder choice, then the base path, then the file name must
            // all be set before GetParametersFromFile builds the full path and reads it.
            BasePath = GetDefaultPath();

            ParametersFileName = paramsFileName;

            parameters = GetParametersFromFile();
        }

        public string ParametersFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The path is combined on every read, so changing BasePath later redirects Save
                // but does not reload parameters; with an empty file name the result is just
                // BasePath.
                return Path.Combine(BasePath, fileName);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                fileName = value;
            }
        }

        public string BasePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return basePath;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                basePath = value;
            }
        }

        /// <summary>
        /// Both accessors work only on keys already present and throw KeyNotFoundException
        /// otherwise; new keys come in only through AddOrUpdate or GetParameter.
        /// </summary>
        public object this[string paramName]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (string.IsNullOrEmpty(paramName))
                {
                    throw new ArgumentNullException(paramName);
                }

                if (!parameters.ContainsKey(paramName))
                {
                    throw new KeyNotFoundException("El parámetro " + paramName + " no existe");
                }

                return parameters[paramName];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (string.IsNullOrEmpty(paramName))
                {
                    throw new ArgumentNullException(paramName);
                }

                if (!parameters.ContainsKey(paramName))
                {
                    throw new KeyNotFoundException("El parámetro " + paramName + " no existe");
                }

                AddOrUpdate(paramName, value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save()
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new Exception("No se ha definido un nombre de archivo para guardar los parámetros");
            }

            // No known-types list is passed, so only values the serializer can write as object
            // without one can be saved.
            JsonSerializationService.Serialize<IDictionary<string, object>>(this.ParametersFileName, parameters);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveToFile(string paramsFileName)
        {
            if (string.IsNullOrEmpty(paramsFileName))
            {
                throw new ArgumentNullException(paramsFileName);
            }

            // Writes the same dictionary to any path without changing fileName, so a later Save
            // still targets ParametersFileName.
            JsonSerializationService.Serialize<IDictionary<string, object>>(paramsFileName, parameters);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ParameterExists(string paramName)
        {
            return parameters.ContainsKey(paramName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameters(IDictionary<string, object> parametersList)
        {
            // Stores the given dictionary itself, not a copy, so later changes the caller makes to
            // it show up here.
            parameters = parametersList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOrUpdate(string paramName, object value)
        {
            if (parameters.ContainsKey(paramName))
            {
                parameters[paramName] = value;
            }
            else
            {
                parameters.Add(paramName, value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOrUpdateEncrypted(string paramName, string value)
        {
            // The encrypted string is stored like any other value, so Save writes the encrypted
            // form and the plain indexer returns it still encrypted.
            AddOrUpdate(paramName, EncryptionService.Encrypt(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDictionary<string, object> GetParameters()
        {
            return this.parameters;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetParameter(string paramName, object defaultValue)
        {
            object result = defaultValue;

            if (parameters.ContainsKey(paramName))
            {
                result = parameters[paramName];
            }
            else
            {
                // A missing key is stored with its default, so a later Save also writes the
                // default to the file.
                parameters.Add(paramName, defaultValue);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetEncryptedParameter(string paramName, string defaultValue)
        {
            // When the key is missing, defaultValue is stored as given and also passed to Decrypt,
            // so it is treated as already encrypted. A stored value that is not a string makes the
            // cast throw InvalidCastException.
            return EncryptionService.Decrypt((string)GetParameter(paramName, defaultValue));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IDictionary<string, object> GetParametersFromFile()
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return new Dictionary<string, object>();
            }

            // A named file that is absent is an error rather than an empty start, so the
            // constructor throws FileNotFoundException.
            if (!File.Exists(ParametersFileName))
            {
                throw new FileNotFoundException("No se encontró el archivo de parámetros " + ParametersFileName);
            }

            return JsonSerializationService.Deserialize<IDictionary<string, object>>(ParametersFileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDefaultPath()
        {
            if (folderForSettings == FolderForSettings.CommonAplicationData)
            {
                // Any value other than CommonAplicationData, including values the enum does not
                // list, falls through to the per-user LocalApplicationData folder.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Jalrerex");
            }
            else
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Jalrerex");
            }
        }
    }
}
