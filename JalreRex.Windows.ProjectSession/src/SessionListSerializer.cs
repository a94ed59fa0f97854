/*
 * Reads and writes a ProjectSessionList as one XML file, using a DataContractSerializer built once
 * for that type. Serialize creates the folder when needed and overwrites the file whole each time,
 * so the file always holds one complete list.
 */
using System.IO;
using System.Runtime.Serialization;

namespace JalreRex.Windows.ProjectSession
{
    /// <summary>
    /// Keeps a session list in one XML file (DataContract format); a missing file reads as an empty list.
    /// </summary>
    internal class SessionListSerializer : ISessionListSerializer
    {
        private readonly string fileName;
        private readonly DataContractSerializer serializer = new DataContractSerializer(typeof(ProjectSessionList));

        public SessionListSerializer(string fileName)
        {
            this.fileName = fileName;
        }

        public ProjectSessionList Deserialize()
        {
            if (!File.Exists(fileName))
            {
                return new ProjectSessionList();
            }

            using (FileStream stream = File.OpenRead(fileName))
            {
                // Nothing is caught here: a file that is not a serialized ProjectSessionList fails
                // in ReadObject or in the cast.
                return (ProjectSessionList)serializer.ReadObject(stream);
            }
        }

        public void Serialize(ProjectSessionList sessionList)
        {
            // CreateDirectory does nothing when the folder already exists; it lets File.Create
            // succeed on a first save into a new folder.
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            using (FileStream stream = File.Create(fileName))
            {
                serializer.WriteObject(stream, sessionList);
            }
        }
    }
}
