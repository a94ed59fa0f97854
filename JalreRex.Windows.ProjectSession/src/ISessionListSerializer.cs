/*
 * Contract for reading and writing a ProjectSessionList; Deserialize takes no argument, so each
 * implementation picks its own source.
 */
namespace JalreRex.Windows.ProjectSession
{
    internal interface ISessionListSerializer
    {
        ProjectSessionList Deserialize();

        void Serialize(ProjectSessionList sessionList);
    }
}
