namespace XAct.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>A Generic list position sorter.
    /// <para> 
    /// Generates an comparer class that can be used by Generic List 
    /// collections to sort lists of lists on any of the inner lists' positions.
    /// </para>
    /// </summary>
    public class GenericSubListComparer<T> : IComparer<T>
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="indexesToSortBy">The indexes to sort by.</param>
        public GenericSubListComparer([NotNull] [ItemNotNull] [SuppressMessage("Microsoft.Design", "CA1025:ReplaceRepetitiveArgumentsWithParamsArray", Justification = "Cannot have member with both optional args, and params.")] params int[] indexesToSortBy) : this(SortDirection.Ascending, indexesToSortBy)
        {

        }



        private readonly SortDirection _sortDirection = SortDirection.Ascending;

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="GenericSubListComparer{T}"/> class.
        /// </summary>
        /// <param name="sortDirection">The sort direction.</param>
        /// <param name="indexesToSortBy">The indexes to sort by.</param>
        public GenericSubListComparer(SortDirection sortDirection, [NotNull] [ItemNotNull] [SuppressMessage("Microsoft.Design", "CA1025:ReplaceRepetitiveArgumentsWithParamsArray", Justification = "Cannot have member with both optional args, and params.")] params int[] indexesToSortBy)
        {
            // The array is stored, not copied. A caller that passes an explicit array and later
            // changes it changes the sort keys.
            this._indexes = indexesToSortBy;

            //Store value for later use:
            this._sortDirection = sortDirection;
        }

        #region IComparer<T> Members

        /// <summary>
        /// Compares the specified objects
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object of the same type to compare.</param>
        /// <exception cref="InvalidCastException">When the items are not lists, or their values are not IComparable.</exception>
        /// <returns>Comparison result.</returns>
        /// <seealso cref="IComparer{T}"/>
        /// <seealso cref="GenericComparer{T}"/>
        /// <seealso cref="IComparer.Compare"/>
        public int Compare(T x, T y)
        {
            int result = 0;
            foreach (int index in this._indexes)
            {
                //Now get the value at that position (each one is turned into a comparable value
                //so that we can use the Compare function provided in the interface).

                IComparable compareToX = (IComparable)((IList)(object)x)[index];
                // Each item must implement non-generic IList, as arrays and List do, or the cast
                // throws InvalidCastException. An index past the end of either list throws.
                IComparable compareToY = (IComparable)((IList)(object)y)[index];


                // Null entries sort first. Descending swaps the arguments instead of negating the
                // result.
                result = this._sortDirection.Equals(SortDirection.Ascending) ? Comparer.Default.Compare(compareToX, compareToY) : Comparer.Default.Compare(compareToY, compareToX);

                if (result != 0)
                {
                    return result;
                }
            }
            // With no indexes, every pair compares as 0, and the first differing index decides
            // otherwise.
            return result;
        }
        #endregion



        private readonly int[] _indexes;
    }
}
