namespace XAct.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// A collection as used by domain centric classes 
    /// within a ServiceLayer, and
    /// containing items that hide the Repository specific 
    /// classes (like EF Third Party Entities, which are 
    /// not guaranteed to support the same serialization 
    /// interfaces) that are encapsulated by domain classes.
    /// <para>
    /// In other words, support:
    /// List{Session} instead of EntityCollection{T}
    /// </para>
    /// </summary>
    /// <remarks>
    /// Note that it behaves more as a 'collection' of domain objects -- 
    /// rather than a &lt;special&gt; collection that is offered 
    /// in some ORMs (with lazy loading behaviour, etc).
    /// <para>
    /// What's worse is that if the items are store in a special collection,
    /// they WILL ALREADY HAVE BEEN loads (and that could be the equivalnet to 
    /// the ENTIRE object graph eagerly loaded!! -- if not disrupted by proxies).
    /// </para>
    /// </remarks>
    /// <typeparam name="TWrappedEntity">The type of the wrapped entitiy.</typeparam>
    /// <typeparam name="TEntityWrapper">The type of the entitiy wrapper.</typeparam>
    /// <typeparam name="TEntityWrapperInterface">The type of the entitiy wrapper interface.</typeparam>
    public class ObjectWrapperCollection<TWrappedEntity, TEntityWrapper, TEntityWrapperInterface> :
        ICollection<TEntityWrapperInterface>, IHasIsReadOnly
        where TWrappedEntity : class
        where TEntityWrapper : class, IHasInnerItemReadOnly, TEntityWrapperInterface
    {
        /// <summary>
        /// Stores raw entities only. Wrappers are built each time items are read, so two reads of
        /// the same entity give different wrapper instances.
        /// </summary>
        private readonly ICollection<TWrappedEntity> _wrappedCollection;

        public ObjectWrapperCollection(ICollection<TWrappedEntity> collectionToWrap)
        {
            _wrappedCollection = collectionToWrap;
        }

        /// <summary>
        /// The message is read once, when this nested class is first used.
        /// </summary>
        protected static class Resources
        {
            // ReSharper disable InconsistentNaming
            public static string ErrMsgItemIsNotOfRightType = XAct.Properties.Resources.ErrMsgItemIsNotOfRightType;
            // ReSharper restore InconsistentNaming
        }

        public void Add(TEntityWrapperInterface item)
        {

            // `as` gives null for a wrong type and also for a null item. For a null item,
            // item.GetType() in the message throws NullReferenceException instead of
            // ArgumentException.
            TEntityWrapper innerItem = item as TEntityWrapper;

            if (innerItem == null)
            {
                throw new ArgumentException(Resources.ErrMsgItemIsNotOfRightType.FormatStringCurrentCulture(item.GetType(),
                                                                                  typeof(TEntityWrapper)));
            }
            // Only the unwrapped entity goes into the inner collection; the wrapper passed in is
            // not kept.
            TWrappedEntity entity = innerItem.GetInnerItem<TWrappedEntity>();

            _wrappedCollection.Add(entity);
        }

        public void Clear()
        {
            _wrappedCollection.Clear();
        }

        public bool Contains(TEntityWrapperInterface item)
        {
            TEntityWrapper innerItem = item as TEntityWrapper;

            if (innerItem == null)
            {
                throw new ArgumentException(Resources.ErrMsgItemIsNotOfRightType.FormatStringCurrentCulture(item.GetType(),
                                                                                                       typeof(TEntityWrapper)));
            }

            TWrappedEntity entity = innerItem.GetInnerItem<TWrappedEntity>();

            // Matching is on the inner entity by the inner collection's equality, so any wrapper
            // around the same entity matches.
            return _wrappedCollection.Contains(entity);
        }

        public void CopyTo(TEntityWrapperInterface[] array, int arrayIndex)
        {
            int nextIndex = arrayIndex;
            // Entities beyond the end of the array are dropped without an error.
            foreach (TWrappedEntity item in _wrappedCollection)
            {
                if (nextIndex < array.Length)
                {
                    array[nextIndex] = BuildEntityWrapper(item);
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
            get { return _wrappedCollection.IsReadOnly; }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool Remove(TEntityWrapperInterface item)
        {
            TEntityWrapper innerItem = item as TEntityWrapper;

            if (innerItem == null)
            {
                throw new ArgumentException(Resources.ErrMsgItemIsNotOfRightType.FormatStringExceptionCulture(item.GetType(),
                                                                                                       typeof(TEntityWrapper)));
            }

            TWrappedEntity entity = innerItem.GetInnerItem<TWrappedEntity>();

            return _wrappedCollection.Remove(entity);
        }

        public IEnumerator<TEntityWrapperInterface> GetEnumerator()
        {

            // Iterator body: nothing runs until enumeration starts, and every pass builds new
            // wrappers.
            foreach (TWrappedEntity entity in _wrappedCollection)
            {
                yield return BuildEntityWrapper(entity);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (TWrappedEntity entity in _wrappedCollection)
            {
                yield return BuildEntityWrapper(entity);

            }
        }

        static TEntityWrapperInterface BuildEntityWrapper(TWrappedEntity wrappedEntity)
        {
            Type type = typeof(TEntityWrapper);
            object[] args = new object[] { wrappedEntity };
            // TEntityWrapper needs a public constructor taking one TWrappedEntity. Without it,
            // Activator throws MissingMethodException when items are read, not when the collection
            // is built.
            return (TEntityWrapperInterface)Activator.CreateInstance(type, args);
        }
    }
}
