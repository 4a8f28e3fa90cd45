/*
 * Builds an equality comparer from either a pairwise function or a key extractor. When a pairwise
 * function is given, it alone decides Equals, while GetHashCode uses the key extractor whenever
 * one is set.
 */
namespace XAct.Collections.Comparers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class FuncComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> _comparer;
        private readonly Func<T, object> _keyExtractor;

        public FuncComparer(Func<T, object> keyExtractor) :
            this(keyExtractor, null)
        {
        }

        public FuncComparer(Func<T, T, bool> comparer) :
            this(null, comparer)
        {
        }

        public FuncComparer(Func<T, object> keyExtractor, Func<T, T, bool> comparer)
        {
            _keyExtractor = keyExtractor;
            _comparer = comparer;
        }

        public bool Equals(T x, T y)
        {
            if (_comparer != null)
            {
                return _comparer(x, y);
            }
            object first = _keyExtractor(x);
            // A string key is not an IEnumerable of object, because its elements are chars, so
            // strings take the object.Equals branch.
            if (first is IEnumerable<object>)
            {
                return ((IEnumerable<object>)first).SequenceEqual((IEnumerable<object>)_keyExtractor(y));
            }
            else
            {
                return object.Equals(first, _keyExtractor(y));
            }
        }

        public int GetHashCode(T obj)
        {
            if (_keyExtractor == null)
            {
                //Only the equality function can tell which items are equal, so all items share one hash:
                return 0;
            }
            object key = _keyExtractor(obj);
            if (key is IEnumerable<object>)
            {
                // XORs the element hashes, starting from a boxed 0. For example, hashes 5 then 3
                // give 0^5=5 and then 5^3=6. The same elements in any order produce the same hash.
                return (int)((IEnumerable<object>)key).Aggregate((object)0, (x, y) => x.GetHashCode() ^ y.GetHashCode());
            }
            else
            {
                return key == null ? 0 : key.GetHashCode();
            }
        }
    }
}
