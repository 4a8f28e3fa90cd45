using System;

namespace XAct {
    using System.Collections.Generic;
    using System.Linq;

    [System.Diagnostics.DebuggerStepThrough]
    public static class UriExtensions {
        /// <summary>
        /// Returns the collection of parameters that are part of the Uri.
        /// </summary>
        /// <param name="self">The object instance.</param>
        /// <returns>
        /// The dictionary of Key Values.
        /// </returns>
        public static Dictionary<string, string> Parameters(this Uri self)
        {
            Dictionary<string, string> parameters;
            // Uri.Query is empty when there is no query; otherwise it starts with "?", which
            // Substring(1) removes. A relative Uri throws on Query.
            if (!string.IsNullOrEmpty(self.Query))
            {
                // Each pair splits at its first "=" only, and repeated keys are joined with
                // commas: "?a=1&a=2&b" gives a = "1,2" and b = "". Values are not URL-decoded.
                parameters = self.Query
                    .Substring(1)
                    .Split('&')
                    .Select(p => p.Split(new[] {'='}, 2))
                    .GroupBy(p => p[0])
                    .ToDictionary(g => g.Key, g => string.Join(",", g.Select(p => p.Length > 1 ? p[1] : string.Empty)));
            } else
                parameters = new Dictionary<string, string>();

            return parameters;
        }
    }
}
