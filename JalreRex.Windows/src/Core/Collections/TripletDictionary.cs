/*
 * Wraps a Dictionary so that each key maps to a TripletItem holding the key and both values.
 * Entries enter only through Add, which builds the item and, like Dictionary.Add, throws on a
 * duplicate key. Replacing an entry therefore takes Remove followed by Add.
 */
namespace JalreRex.Windows.Core.Collections
{
    using System.Collections.Generic;

    /// <summary>
    /// Diccionario que guarda dos valores por clave.
    /// </summary>
    public class TripletDictionary<TKey, TValue1, TValue2>
    {
        private readonly Dictionary<TKey, TripletItem<TKey, TValue1, TValue2>> items = new Dictionary<TKey, TripletItem<TKey, TValue1, TValue2>>();

        /// <summary>
        /// El elemento de la clave, o null si no existe.
        /// </summary>
        public TripletItem<TKey, TValue1, TValue2> this[TKey key]
        {
            get
            {
                TripletItem<TKey, TValue1, TValue2> item;
                // TryGetValue avoids the KeyNotFoundException the inner dictionary's indexer would
                // throw for a missing key.
                return items.TryGetValue(key, out item) ? item : null;
            }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public void Add(TKey key, TValue1 value1, TValue2 value2)
        {
            // The key is stored both as the dictionary key and inside the item, so an item read
            // through the indexer carries its own key.
            items.Add(key, new TripletItem<TKey, TValue1, TValue2>(key, value1, value2));
        }

        public bool ContainsKey(TKey key)
        {
            return items.ContainsKey(key);
        }

        public bool Remove(TKey key)
        {
            return items.Remove(key);
        }
    }
}
