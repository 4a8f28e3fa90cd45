namespace XAct.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    /// <summary>A Generic Property sorter.
    /// <para> 
    /// Generates an comparer class that can be used by Generic List 
    /// collections to sort on any public property on type T.
    /// </para>
    /// <para>
    /// USAGE: 
    /// <code> 
    ///     GenericComparer&lt;Student&gt; gc =
    ///     new GenericComparer&lt;Student&gt;("Age","Name");
    /// 
    ///     studentList.Sort(gc);
    /// </code> 
    /// </para>
    /// </summary>
    public class GenericComparer<T> : IComparer<T>
    {


        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="propertyNames">list of property names to compare by.</param>
        /// <example>
        /// <code>list.Sort(new GenericComparer&lt;SomeClass&gt;("A","B"));</code>
        /// </example>
        public GenericComparer([NotNull] [ItemNotNull] [SuppressMessage("Microsoft.Design", "CA1025:ReplaceRepetitiveArgumentsWithParamsArray", Justification = "Cannot have member with both optional args, and params.")] params string[] propertyNames) : this(SortDirection.Ascending, propertyNames)
        {

        }


        /// <summary>
        /// The constructor always overwrites this initializer; the one-argument constructor passes
        /// Ascending.
        /// </summary>
        private readonly SortDirection _sortDirection = SortDirection.Ascending;

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="GenericComparer{T}"/> class.
        /// </summary>
        /// <param name="sortDirection">The sort direction.</param>
        /// <param name="propertyNames">The property names.</param>
        /// <example>
        /// 
        ///  <code>
        /// List&lt;SomeClass&gt; list = new List&lt;SomeClass&gt;();
        /// list.Sort(new GenericComparer&lt;SomeClass&gt;(SortDirection.Ascending,"A","B"));
        /// </code>
        /// 
        /// </example>
        public GenericComparer(SortDirection sortDirection, [NotNull] [ItemNotNull] [SuppressMessage("Microsoft.Design", "CA1025:ReplaceRepetitiveArgumentsWithParamsArray", Justification = "Cannot have member with both optional args, and params.")] params string[] propertyNames)
        {
            // Names resolve to PropertyInfo once here, so Compare does no name lookups. An unknown
            // name fails at construction, not during a sort.
            this.Initialize(propertyNames);

            //Store value for later use:
            this._sortDirection = sortDirection;
            
        }

        #region IComparer<T> Members

        /// <summary>
        /// Compares the specified objects
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object of the same type to compare.</param>
        /// <exception cref="ArgumentException">When the properties are not IComparable.</exception>
        /// <returns>Comparison result.</returns>
        /// <seealso cref="IComparer{T}"/>
        /// <seealso cref="GenericComparer{T}"/>
        /// <seealso cref="IComparer.Compare"/>
        public int Compare(T x, T y)
        {
            int result = 0;

            foreach (PropertyInfo propertyInfo in _propertyInfos)
            {
                //Now get the value of that property (each one is turned into a comparable value
                //so that we can use the Compare function provided in the interface).
                IComparable compareToX = (IComparable) propertyInfo.GetValue(x, null);
                // A property type that does not implement IComparable throws InvalidCastException.
                // Null values pass the cast.
                IComparable compareToY = (IComparable) propertyInfo.GetValue(y, null);

                // Comparer.Default puts null before any value and treats two nulls as equal.
                // Descending swaps the arguments instead of negating the result.
                result = this._sortDirection.Equals(SortDirection.Ascending) ? Comparer.Default.Compare(compareToX, compareToY) : Comparer.Default.Compare(compareToY, compareToX);

                // The first differing property decides. With ("Age","Name"), two students aged 20
                // are ordered by Name.
                if (result != 0)
                {
                    return result;
                }
            }
            // With no property names, every pair compares as 0.
            return result;
        }
        #endregion

        void Initialize( [NotNull] params string[] propertyNames)
        {
            //Create new array:
            this._propertyInfos = new Collection<PropertyInfo>();
            //Capture type they pass:
            Type type = typeof (T);
            //Loop through property names:
            foreach (string propertyName in propertyNames)
            {
                // IgnoreCase lets "age" find Age. Only public instance properties are found. Two
                // properties that differ only by case make GetProperty throw
                // AmbiguousMatchException.
                PropertyInfo pi = type.GetProperty(propertyName, BindingFlags.IgnoreCase |                   
                                                                    BindingFlags.Instance |
                                                            BindingFlags.Public);

                if (pi == null)
                {
                    throw new ArgumentException("PropName not found.");
                }

                this._propertyInfos.Add(pi);
            }
        }

        Collection<PropertyInfo> _propertyInfos;    
    }
}
