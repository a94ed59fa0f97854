/*
 * Contract for adding, looking up, checking, counting and releasing items by string id.
 */
namespace Jalrerex.Container
{
    public interface IContainer<T>
    {
        void Release(string id);
        T GetItem(string id);
        void AddItem(string id, T item);
        int Count { get; }
        bool Contains(string id);
    }
}
