/*
 * Presents a collection of one item type as an ICollection of another type without copying it:
 * every call goes straight to the wrapped collection, and each item crosses between the two types
 * by a plain cast through object. Add, Contains and Remove reject null and cast the incoming item
 * to the inner type, while enumeration and CopyTo cast the inner items out to the exposed type.
 * The wrapped reference is the only state, so a change made through either side shows in the
 * other.
 */
namespace XAct.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using XAct;
    using System.Runtime.Serialization;



    /// <summary>
    /// Wraps a collection of interface T2, so that it is exposed as 
    /// IEnumerable of T1.
    /// <para>
    /// Generally will be used to wrap a collection of EF Entities, so that the collection
    /// can be exposed to Unit Tests as IEnumerable of EF IEntityInterface
    /// </para>
    /// </summary>
    [CollectionDataContract]
    public class CovariantCollection<TExposedAs, TInnerCollectionItem> : ICollection<TExposedAs>, IHasInnerItemReadOnly, IHasIsReadOnly
    {
        /// <summary>
        /// Stored as given. The constructor does not check it for null, so a null here only fails
        /// on the first member call.
        /// </summary>
        private readonly ICollection<TInnerCollectionItem> _wrappedCollection;

        public CovariantCollection(ICollection<TInnerCollectionItem> collectionToWrap)
        {
            _wrappedCollection = collectionToWrap;
        }

        public void Add(TExposedAs item)
        {
            if (object.Equals(item, null))
            {
                throw new ArgumentNullException("item");
            }
            // Throws InvalidCastException when the item is an exposed-type value that is not also
            // an inner-type instance, such as another class that implements the same interface.
            // Nothing is added in that case.
            TInnerCollectionItem innerItem = ConvertInterfaceTypeBackToInnerCollectionType(item);

            _wrappedCollection.Add(innerItem);
        }

        public void Clear()
        {
            _wrappedCollection.Clear();
        }

        public bool Contains(TExposedAs item)
        {
            if (object.Equals(item, null))
            {
                throw new ArgumentNullException("item");
            }
            TInnerCollectionItem innerItem = ConvertInterfaceTypeBackToInnerCollectionType(item);


            return _wrappedCollection.Contains(innerItem);
        }

        public void CopyTo(TExposedAs[] array, int arrayIndex)
        {
            int nextIndex = arrayIndex;
            // Copying stops quietly once the array is full. For example, with a 2-slot array, an
            // arrayIndex of 1 and 3 inner items, only the first item is written, at index 1.
            foreach (object item in _wrappedCollection)
            {
                if (nextIndex < array.Length)
                {
                    array[nextIndex] = (TExposedAs)item;
                    nextIndex++;
                }
                else
                {
                    break;
                }
            }
        }

        public int Count
        {
            get { return _wrappedCollection.Count; }
        }

        public bool IsReadOnly
        {
            get { return _wrappedCollection.IsReadOnly;}
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool Remove(TExposedAs item)
        {
            if (object.Equals(item, null))
            {
                throw new ArgumentNullException("item");
            }
            TInnerCollectionItem innerItem = ConvertInterfaceTypeBackToInnerCollectionType(item);

            return _wrappedCollection.Remove(innerItem);
        }

        public IEnumerator<TExposedAs> GetEnumerator()
        {
            // Cast is lazy, so an inner item that is not a TExposedAs throws only when the
            // enumeration reaches it.
            return _wrappedCollection.Cast<TExposedAs>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _wrappedCollection.Cast<TExposedAs>().GetEnumerator();
        }

        static TInnerCollectionItem ConvertInterfaceTypeBackToInnerCollectionType(TExposedAs item)
        {
            return (TInnerCollectionItem)(object)item;
        }


        TToInnerItem IHasInnerItemReadOnly.GetInnerItem<TToInnerItem>()
        {
            return _wrappedCollection.ConvertTo<TToInnerItem>();
        }
    }
}
