namespace XAct.Text.RegularExpressions
{
    /// <summary>
    /// Common regular expression patterns, anchored to match a whole string.
    /// </summary>
    public static class CommonRegularExpressionPatterns
    {
        /// <summary>
        /// Patterns to validate input.
        /// </summary>
        public static class Validation
        {
            /// <summary>
            /// An ISO date: yyyy-MM-dd.
            /// </summary>
            public const string DateValidation = @"^[0-9]{4}-(0[1-9]|1[0-2])-(0[1-9]|[12][0-9]|3[01])$";
        }

        /// <summary>
        /// Patterns of code fragments.
        /// </summary>
        public static class CodeAnalysis
        {
            /// <summary>
            /// An integer, optionally signed.
            /// </summary>
            public const string IntFragment = @"^[-+]?[0-9]+$";

            /// <summary>
            /// An unsigned integer.
            /// </summary>
            public const string UIntFragment = @"^[0-9]+$";

            /// <summary>
            /// A C# identifier.
            /// </summary>
            public const string VariableName = @"^@?[_\p{L}][_\p{L}\p{Nd}]*$";
        }
    }
}
