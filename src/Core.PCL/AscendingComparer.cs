namespace XAct.Collections
{
    using System;
    using System.Collections;

    /// <summary>
    /// Sorts any collection in a ascending (generic ComparerTo) manner.
    /// <para>
    /// Unforunately, need to explictly state the type being sorted.
    /// </para>
    /// <code>
    /// list.Sort(new AscendingComparer&lt;TimeLog&gt;())
    /// </code>
    /// </summary>
    public class AscendingComparer<T>:IComparer
    {
        /// <summary>
        /// Compares the specified objects
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object of the same type to compare.</param>
        /// <exception cref="InvalidCastException">When the objects are not IComparable.</exception>
        /// <returns>Comparison result.</returns>
        /// <seealso cref="GenericComparer{T}"/>
        /// <seealso cref="IComparer.Compare"/>
        public int Compare(object x, object y)
        {
            return QuickCompare(x, y);
        }
        
        static int QuickCompare(object x, object y)
        {
            // The cast to T throws InvalidCastException when an argument is not a T, and the cast
            // to IComparable throws when T does not implement it. A null x fails with
            // NullReferenceException at CompareTo.
            T tX = (T)x;
            IComparable comparable = (IComparable)tX;
            T tY = (T)y;
            IComparable comparableY = (IComparable)tY;
            // The sign comes from x's own CompareTo, so x's type decides how mixed values compare.
            return comparable.CompareTo(comparableY);
        }
    }
}
