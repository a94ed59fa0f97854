/*
 * Lets a controller be told of data changes by name and send them.
 */
namespace JalreRex.Gui
{
    public interface INotifiableController
    {
        void Notify(bool changedData, string name);
        bool Send();
        string NotifierName { get; }
        void ClearChangedIds();
    }
}
