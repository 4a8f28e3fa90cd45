namespace XAct
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Extensions to enumerables.
    /// </summary>
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Sorts the items so that every item comes after the items it depends on.
        /// </summary>
        /// <param name="source">The items.</param>
        /// <param name="dependencies">Gives the items an item depends on.</param>
        /// <param name="throwOnCycle">if set to <c>true</c>, throws an <see cref="ArgumentException"/> on a cyclic dependency; else the cycle is broken where it is found.</param>
        public static IEnumerable<T> TopologicalSort<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> dependencies, bool throwOnCycle)
        {
            var sorted = new List<T>();
            //false while an item's dependencies are being visited, true once it is sorted:
            var visited = new Dictionary<T, bool>();

            foreach (T item in source)
            {
                Visit(item, dependencies, throwOnCycle, sorted, visited);
            }
            return sorted;
        }

        private static void Visit<T>(T item, Func<T, IEnumerable<T>> dependencies, bool throwOnCycle, List<T> sorted, Dictionary<T, bool> visited)
        {
            bool isSorted;
            if (visited.TryGetValue(item, out isSorted))
            {
                if (!isSorted && throwOnCycle)
                {
                    throw new ArgumentException("Cyclic dependency found on: " + item);
                }
                return;
            }

            visited[item] = false;
            foreach (T dependency in dependencies(item))
            {
                Visit(dependency, dependencies, throwOnCycle, sorted, visited);
            }
            visited[item] = true;
            sorted.Add(item);
        }
    }
}
