namespace XAct.Collections
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Pre .NET4 replacement for HashSet{T} [Decorator Pattern].
    /// <para>
    /// An HashSet differs from a List{T} in that it 
    /// contains no duplicates, has no indexes, and is query 
    /// time is fast.
    /// </para>
    /// <para>
    /// Internally uses a Dictionary,
    /// so both Add and Contains are blistering fast.
    /// </para>
    /// </summary>
    public class HashSetCollection<T> : ICollection<T>,
                                        IHasIsReadOnly
    {
        /// <summary>
        /// One shared object is stored as every value; only the keys matter.
        /// </summary>
        static readonly object _placeHolder = new object();
        protected Dictionary<T, object> InternalDictionary;

        protected object PlaceHolder { get { return _placeHolder; } }

        public int Count { get { return InternalDictionary.Count; } }

        public bool IsReadOnly { get { return false; } set { throw new System.NotImplementedException(); } }

        public HashSetCollection()
        {
            this.InternalDictionary = new Dictionary<T, object>();
        }

        /// <summary>
        /// The comparer decides which items count as duplicates.
        /// </summary>
        public HashSetCollection(IEqualityComparer<T> comparer)
        {
            this.InternalDictionary = new Dictionary<T, object>(comparer);
        }

        public void Add(T item)
        {
            // Indexer assignment instead of Dictionary.Add, so adding a duplicate overwrites it
            // silently instead of throwing. A null item throws ArgumentNullException.
            this.InternalDictionary[item] = this.PlaceHolder;
        }

        public void Clear()
        {
            this.InternalDictionary.Clear();
        }

        public bool Contains(T item)
        {
            return this.InternalDictionary.ContainsKey(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            // Items come out in dictionary enumeration order, not insertion order.
            this.InternalDictionary.Keys.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            return this.InternalDictionary.Remove(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.InternalDictionary.Keys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.InternalDictionary.Keys.GetEnumerator();
        }
    }

}
