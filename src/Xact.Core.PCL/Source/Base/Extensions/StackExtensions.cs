/*
 * Renders a stack as one double-quoted string of its items, separated by ", ", in enumeration
 * order (top first), with embedded quotes doubled.
 */
namespace XAct
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Extensions to the .NET generic <see cref="Stack{T}" />
    /// </summary>
    public static class StackExtensions
    {
        /// <summary>
        /// Generates the string representation of the stack.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="stack">The stack.</param>
        /// <returns></returns>
        public static string StackToString<T>(this Stack<T> stack)
        {
            IEnumerator itemEnumerator = null;

            int commaLength = ", ".Length;

            var itemsString = new StringBuilder();

            try
            {
                itemEnumerator = stack.GetEnumerator();

                while (itemEnumerator.MoveNext())
                {
                    itemsString.Append(itemEnumerator.Current.ToString() + ", ");
                }
            }finally
            {
                // Disposing in finally releases the enumerator even when an item's ToString
                // throws.
                if (itemEnumerator is IDisposable)
                {
                    (itemEnumerator as IDisposable).Dispose();
                }
            }

            // Quotes are doubled before trimming; ", " holds no quote, so the removal below is
            // unaffected. Example: items a"b then c give "a""b, c".
            itemsString.Replace("\"", "\"\"");
            // An empty stack leaves the builder empty, so removal is skipped and the result is
            // just two quotes.
            if (itemsString.Length >= commaLength)
            {
                itemsString.Remove(itemsString.Length - commaLength, commaLength);
            }

            return "\"" + itemsString + "\"";
        }

    }
}
