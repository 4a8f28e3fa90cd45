namespace XAct.Collections
{
    using System;
    using System.Collections;

    /// <summary>
    /// Compares version numbers given as integer arrays,
    /// position by position, on at most the first three positions
    /// that both arrays have.
    /// </summary>
    public class VersionComparer : IComparer
    {
        /// <summary>
        /// Compares the specified objects
        /// </summary>
        /// <param name="x">The first version, as an integer array.</param>
        /// <param name="y">The second version, as an integer array.</param>
        /// <returns>Comparison result.</returns>
        /// <seealso cref="IComparer.Compare"/>
        public int Compare(object x, object y)
        {
            return QuickCompare(x, y);
        }

        static int QuickCompare(object x, object y)
        {
            // A non-int[] argument throws InvalidCastException; a null one throws
            // NullReferenceException at Length.
            int[] v1 = (int[])x;
            int[] v2 = (int[])y;
            int result = 0;

            // Only positions both arrays have are compared, capped at three. {1,2} equals {1,2,5},
            // and {1,2,3,4} equals {1,2,3,9}.
            int length = v1.Length;
            if (v2.Length < length)
            {
                length = v2.Length;
            }
            if (length > 3)
            {
                length = 3;
            }

            for (int i = 0; i < length; i++)
            {
                // Gives exactly -1, 0 or 1.
                result = v1[i] == v2[i] ? 0 : v1[i] < v2[i] ? -1 : 1;
                if (result != 0)
                {
                    return result;
                }
            }
            return result;
        }
    }
}
