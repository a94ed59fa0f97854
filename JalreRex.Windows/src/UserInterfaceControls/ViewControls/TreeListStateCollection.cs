/*
 * Holds tree list states in a serializable data contract collection, keyed by each state's Name so
 * they can be found by name.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    [CollectionDataContract]
    internal class TreeListStateCollection : KeyedCollection<string, DxTreeListState>
    {
        protected override string GetKeyForItem(DxTreeListState item)
        {
            return item.Name;
        }
    }
}
