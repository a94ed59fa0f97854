// Stand-in for Microsoft.Practices.Composite (Composite Application Library): the base of the events an aggregator holds.
namespace Microsoft.Practices.Composite.Events
{
    public abstract class EventBase
    {
    }
}
