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
            IEnumerator rowEnumerator = null;

            int commaLength = ", ".Length;

            var colSpecsString = new StringBuilder();

            try
            {
                rowEnumerator = stack.GetEnumerator();

                while (rowEnumerator.MoveNext())
                {
                    colSpecsString.Append(rowEnumerator.Current.ToString() + ", ");
                }
            }finally
            {
                if (rowEnumerator is IDisposable)
                {
                    (rowEnumerator as IDisposable).Dispose();
                }
            }

            colSpecsString.Replace("\"", "\"\"");
            if (colSpecsString.Length >= commaLength)
            {
                colSpecsString.Remove(colSpecsString.Length - commaLength, commaLength);
            }

            return "\"" + colSpecsString + "\"";
        }

    }
}
