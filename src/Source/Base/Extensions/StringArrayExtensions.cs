namespace XAct
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using XAct.Resources;

    /// <summary>
    /// Extensions to string arrays.
    /// </summary>
    public static class StringArrayExtensions
    {

        /// <summary>
        /// Tests that the string array is not null, 
        /// and that all its items are not null, empty or whitespace as well.
        /// </summary>
        /// <param name="argumentArray">The argument array.</param>
        /// <param name="argumentName">Name of the argument.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static void StringArrayNotNullOrEmpty(this string[] argumentArray, string argumentName)
        {
            // Requires at least one item and applies no length cap, since a maxStringLength of 0
            // disables that test.
            IsNotNullOrEmpty(argumentArray, argumentName, 1, 0);
        }

        /// <summary>
        /// Tests that the string array is not null, 
        /// and that all its items are not null, empty or whitespace as well.
        /// </summary>
        /// <param name="argumentArray">The argument array.</param>
        /// <param name="argumentName">Name of the argument.</param>
        /// <param name="minArrayLength">The minimum array length.</param>
        /// <param name="maxStringLength">Maximum length of the string. 0 means ignore length test.</param>
        public static void IsNotNullOrEmpty(this string[] argumentArray, string argumentName, int minArrayLength, int maxStringLength)
        {
            //Test whether the passed in list is null:
            argumentArray.ValidateIsNotDefault(argumentName);

            // An array shorter than minArrayLength fails before any item is inspected; a
            // minArrayLength of 0 lets an empty array pass.
            if (argumentArray.Length < minArrayLength)
            {
                throw new ArgumentException("Argument_can_not_be_empty".FormatStringExceptionCulture(argumentName, Culture.CurrentExceptionCulture));
            }
            foreach(var arg in argumentArray)
            {
                // Null items are treated as empty and every item is trimmed, so whitespace-only
                // items fail as well.
                var test = (arg ?? string.Empty).Trim();

                if(string.IsNullOrEmpty(test))
                {
                    throw new ArgumentException("Argument_can_not_have_empty_items".FormatStringExceptionCulture(argumentName));
                }
                // The limit applies to the trimmed text: with maxStringLength 3, "  abc  " passes
                // and "abcd" throws.
                if(test.Length>maxStringLength && maxStringLength>0)
                {
                    throw new ArgumentOutOfRangeException(argumentName, "One_of_array_item_reach_its_max_length {0}".FormatStringExceptionCulture(maxStringLength));
                }
            }
        }

    
        /// <summary>
        /// Tolerant joining of a string array.
        /// </summary>
        /// <param name="stringArray">A string array (could be empty).</param>
        /// <param name="separator">The separator.</param>
        /// <returns></returns>
        public static string JoinSafely(this string[] stringArray, string separator)
        {
            if (stringArray == null)
            {
                return string.Empty;
            }
            // A null separator falls back to a comma; an empty separator is kept and joins items
            // with nothing between them.
            if (separator == null)
            {
                separator = ",";
            }
            // string.Join writes null elements as empty strings, so { "a", null, "b" } with ","
            // gives "a,,b".
            return string.Join(separator, stringArray);
        }
      
        /// <summary>
        /// Tolerant joining of a string array.
        /// </summary>
        /// <param name="strings">A string array (could be empty).</param>
        /// <param name="separator">The separator.</param>
        /// <returns></returns>
        public static string JoinSafely(this IEnumerable<string> strings, string separator)
        {
            // A null sequence is passed on as a null array, which the overload above turns into an
            // empty string.
            return (strings == null ? null : strings.ToArray()).JoinSafely(separator);
        }
      
    }
}
