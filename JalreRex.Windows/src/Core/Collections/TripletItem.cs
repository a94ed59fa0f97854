/*
 * Generic holder for a fixed key and two replaceable values; GetValues pairs the current values
 * into a KeyValuePair with Value1 as its key, leaving out the item's own key.
 */
namespace JalreRex.Windows.Core.Collections
{
    using System.Collections.Generic;
    
    public class TripletItem<TKey, TValue1, TValue2>
    {
        private TKey _key;
        private TValue1 _value1;
        private TValue2 _value2;

        public TripletItem(TKey key, TValue1 value1, TValue2 value2)
        {
            _key = key;
            _value1 = value1;
            _value2 = value2;
        }

        /// <summary>
        /// Key has no setter, so it keeps the value given to the constructor.
        /// </summary>
        public TKey Key
        {
            get { return _key; }
        }

        public TValue1 Value1
        {
            get { return _value1; }
            set { _value1 = value; }
        }

        public TValue2 Value2
        {
            get { return _value2; }
            set { _value2 = value; }
        }

        public KeyValuePair<TValue1, TValue2> GetValues()
        {
            return new KeyValuePair<TValue1, TValue2>(this.Value1, this.Value2);
        }
    }
}
