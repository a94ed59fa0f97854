// Stand-in for Microsoft.Practices.Composite (Composite Application Library): hands out one instance of each event type.
namespace Microsoft.Practices.Composite.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }
}
