using System;

namespace Unit4.CollectionsLib
{
    /// <summary>
    /// Key and value of one Map entry; the key is fixed, the value can be replaced.
    /// </summary>
    public class Pair<K, V>
    {
        private K key;
        private V value;
        public Pair(K key, V value)
        {
            this.key = key;
            this.value = value;
        }
        public K GetKey()
        {
            return key;
        }
        public V GetValue()
        {
            return value;
        }
        public void SetValue(V value)
        {
            this.value = value;
        }
    }
}
