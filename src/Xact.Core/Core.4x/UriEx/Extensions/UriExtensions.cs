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
            if (!string.IsNullOrEmpty(self.Query))
            {
                parameters = self.Query
                    .Substring(1)
                    .Split('&')
                    .ToDictionary(p => p.Split('=')[0], p => p.Split('=')[1]);
            } else
                parameters = new Dictionary<string, string>();

            return parameters;
        }
    }
}
