/*
 * Keeps a list of ControlPresentation objects in one JSON file through Newtonsoft.Json. The
 * constructor loads the file, Add only changes the in-memory list, and nothing reaches disk until
 * Save rewrites the whole file. Type names are written only where the runtime type differs from
 * the declared one (TypeNameHandling.Auto), so reading and writing share the same settings.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace JalreRex.Presentation
{
    /// <summary>
    /// The presentations kept in one file: read when the manager is built, written by Save.
    /// </summary>
    public class PersistentPresentationManager
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = SuppressItemTypeNameContractResolver.Instance,
            TypeNameHandling = TypeNameHandling.Auto,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            Formatting = Formatting.Indented
        };

        private readonly string fileName;

        public PersistentPresentationManager(string fileName)
        {
            this.fileName = fileName;
            // A missing file, or one whose JSON content is null, starts an empty list. Malformed
            // JSON throws from the constructor.
            Presentations = File.Exists(fileName)
                ? JsonConvert.DeserializeObject<List<ControlPresentation>>(File.ReadAllText(fileName), settings) ?? new List<ControlPresentation>()
                : new List<ControlPresentation>();
        }

        public List<ControlPresentation> Presentations { get; private set; }

        public void Add(ControlPresentation presentation)
        {
            Presentations.Add(presentation);
        }

        public void Save()
        {
            // The whole list is serialized and replaces the file's previous content.
            File.WriteAllText(fileName, JsonConvert.SerializeObject(Presentations, typeof(List<ControlPresentation>), settings));
        }
    }
}
